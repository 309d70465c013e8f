/*
 * Bridges a COM connection point to .NET subscriptions for the GetVideoPos event. The constructor
 * keeps the source object as a connection-point container, and the first subscription finds the
 * connection point for the events interface GUID. Each handler gets its own sink helper, advised
 * separately, whose cookie is kept in a list shared under a lock on this object. Removing the last
 * handler unadvises and releases the connection point, and Dispose unadvises any sinks still
 * registered.
 */
namespace GalnoZo {
	using System.Collections;
	using System.Runtime.InteropServices;
	
	internal sealed partial class _DBriveVikEvents_EventProvider : _DBriveVikEvents_Event, System.IDisposable {
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
			m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint
			m_ConnectionPoint;

		/// <summary>
		/// Starts a fresh, empty helper list alongside the connection point it finds, and is called
		/// from add whenever no connection point is held.
		/// </summary>
		private void Init() {
			System.Guid eventsGuid = typeof(_DBriveVikEvents).GUID;

			m_ConnectionPointContainer.FindConnectionPoint(
				ref eventsGuid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_GetVideoPos(
			_DBriveVikEvents_GetVideoPosEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				// Null before the first subscription and again after the last handler is removed,
				// so subscribing later reconnects.
				if (m_ConnectionPoint == null) {
					Init();
				}
				_DBriveVikEvents_SinkHelper eventSinkHelper = 
					new _DBriveVikEvents_SinkHelper();
				// Advise fills the helper's cookie, which remove and Finalize later pass to
				// Unadvise for this one sink.
				m_ConnectionPoint.Advise(eventSinkHelper, out eventSinkHelper.m_dwCookie);
				eventSinkHelper.m_GetVideoPosDelegate = eventHandler;
				m_aEventSinkHelpers.Add(eventSinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_GetVideoPos(
			_DBriveVikEvents_GetVideoPosEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_aEventSinkHelpers != null) {
					int numEventSinkHelpers = m_aEventSinkHelpers.Count;
					// Only the first helper whose delegate equals the handler is removed, so a
					// handler added twice needs two removals.
					for (int index = 0; index < numEventSinkHelpers; index++) {
						_DBriveVikEvents_SinkHelper eventSinkHelper = 
							(_DBriveVikEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (eventSinkHelper.m_GetVideoPosDelegate != null &&
							eventSinkHelper.m_GetVideoPosDelegate.Equals(eventHandler)) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							// The count was read before RemoveAt, so 1 means the list is now
							// empty.
							if (numEventSinkHelpers == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		event _DBriveVikEvents_GetVideoPosEventHandler _DBriveVikEvents_Event.GetVideoPos {
			add {
				add_GetVideoPos(value);
			}
			remove {
				remove_GetVideoPos(value);
			}
		}

		/// <summary>
		/// The cast throws if the object is not a connection-point container.
		/// </summary>
		public _DBriveVikEvents_EventProvider(object container) {
			m_ConnectionPointContainer = 
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
				container;
		}

		public void Finalize() {
			System.Threading.Monitor.Enter(this);
			// Exceptions from Unadvise or the release are caught and ignored, so this cleanup does
			// not throw.
			try {
				if (m_ConnectionPoint != null) {
					foreach (_DBriveVikEvents_SinkHelper eventSinkHelper in m_aEventSinkHelpers) {
						m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			} catch (System.Exception) {
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void Dispose() {
			this.Finalize();
			// Cleanup has already run, so the runtime is told to skip finalizing this object.
			System.GC.SuppressFinalize(this);
		}
	}
}
