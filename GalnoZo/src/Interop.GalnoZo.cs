/*
 * Declares managed access to a COM control with commands named for file playback (open, seek,
 * volume, speed, full screen, pause, resume) and a source interface through which the control
 * reports a position. Calls on BriveVikClass have no managed body: the runtime forwards each one
 * through IDispatch by its DispId. Notifications travel the other way. The control calls
 * GetVideoPos on a sink object, the sink passes the value to a .NET delegate, and .NET code
 * subscribes through the GetVideoPos event of _DBriveVikEvents_Event.
 */
namespace GalnoZo
{
    /// <summary>
    /// Outgoing interface that the control calls into. It is IDispatch-based, so the control
    /// reaches GetVideoPos by dispatch ID 1, and that ID must stay in step with the control rather
    /// than the method name.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("A98C8702-A2A9-4DAB-B47F-A4604166FED3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DBriveVikEvents
    {
        /// <summary>
        /// nPos arrives as an unsigned 32-bit value, in the range 0 to 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void GetVideoPos(uint nPos);
    }

    /// <summary>
    /// Implements the event interface in managed code so a COM source can call it. ClassInterface
    /// None means COM sees no interface here except _DBriveVikEvents, and FHidden keeps the class
    /// out of type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DBriveVikEvents_SinkHelper : _DBriveVikEvents
    {
        /// <summary>
        /// Single target for incoming notifications. A multicast delegate can still chain several
        /// handlers, and null means no handler is attached.
        /// </summary>
        public _DBriveVikEvents_GetVideoPosEventHandler m_GetVideoPosDelegate;

        /// <summary>
        /// Starts at 0 and is public. Nothing in this class reads it or changes it after
        /// construction.
        /// </summary>
        public int m_dwCookie;

        public void GetVideoPos(uint nPos)
        {
            // With a null delegate the call does nothing, so the control can fire before any
            // handler is attached without an error.
            if (this.m_GetVideoPosDelegate != null)
            {
                // Handlers run synchronously inside the control's call, so a slow handler delays
                // the control until it returns.
                this.m_GetVideoPosDelegate(nPos);
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create sinks. Both fields
        /// start empty until that code sets them.
        /// </summary>
        internal _DBriveVikEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_GetVideoPosDelegate = null;
        }
    }

    // Event interface _DBriveVikEvents_Event
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_DBriveVikEvents), typeof(_DBriveVikEvents_EventProvider))]
    public interface _DBriveVikEvents_Event
    {
        /// <summary>
        /// The runtime routes adding or removing a handler to the provider type named in
        /// ComEventInterfaceAttribute. That attribute is what links this .NET event to the COM
        /// source interface _DBriveVikEvents.
        /// </summary>
        event _DBriveVikEvents_GetVideoPosEventHandler GetVideoPos;
    }

    /// <summary>
    /// Command interface of the control, reached only through IDispatch::Invoke. Each DispId below
    /// must equal the control's own dispatch ID for that member, and ID 4 is not used.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("5A4D5445-AB62-4514-B4AA-4D561A6199D1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DBriveVik
    {
        /// <summary>
        /// -552 is the standard dispatch ID for showing a control's About box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(- 552)]
        void AboutBox();

        /// <summary>
        /// The file name is marshaled to the control as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OpenFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void ExitFile();

        /// <summary>
        /// nPos is a signed 16-bit value, -32768 to 32767, while the position event reports an
        /// unsigned 32-bit value. A reported position of 40000 therefore does not fit here: casting
        /// it to short gives -25536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void MovePos(short nPos);

        /// <summary>
        /// Takes a short, the same type that GetCurrAudioValue returns, so a value read from the
        /// control can be passed back without conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetAudioValue(short nValue);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        short GetCurrAudioValue();

        /// <summary>
        /// Returns a signed 32-bit count, which is wider than the short accepted by MovePos.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        int GetTotalSecond();

        /// <summary>
        /// The control returns a BSTR, and the runtime converts it to a .NET string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetVideoDocFilePath();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void FullScreen();

        /// <summary>
        /// nSpeed is limited to the signed 16-bit range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void PlaySpeed(short nSpeed);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Pause();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void Resume();
    }

    /// <summary>
    /// Coclass interface that joins the commands and the event, so one reference gives both method
    /// calls and event subscription.
    /// </summary>
    public interface BriveVik : _DBriveVik, _DBriveVikEvents_Event
    {
    }

    /// <summary>
    /// Creatable COM class flagged as a control. Constructing it with new activates the COM class
    /// registered under this Guid. ComSourceInterfaces lists the event source by its full managed
    /// name; names are separated by \0 and the list ends with a second \0.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("672237EB-2F31-4B24-9A0E-11D18BCC6BC5")]
    [System.Runtime.InteropServices.TypeLibType(
        System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterface(
        System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(
        "GalnoZo._DBriveVikEvents" + "\0" + "\0")]
    public class BriveVikClass : _DBriveVik, BriveVik, _DBriveVikEvents_Event
    {
        /// <summary>
        /// The event accessors are extern, so the runtime performs add and remove through its COM
        /// event support for the source interface listed above.
        /// </summary>
        public virtual extern event _DBriveVikEvents_GetVideoPosEventHandler GetVideoPos;
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-552)]
        public extern virtual void AboutBox();
        /// <summary>
        /// These DispIds repeat those of _DBriveVik. If one differed, the call would reach a
        /// different member of the control or fail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public extern virtual void OpenFile(
            [System.Runtime.InteropServices.MarshalAsAttribute(
                System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public extern virtual void ExitFile();
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public extern virtual void MovePos(short nPos);
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public extern virtual void SetAudioValue(short nValue);
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public extern virtual short GetCurrAudioValue();
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public extern virtual int GetTotalSecond();
        /// <summary>
        /// Returned as a BSTR, matching the interface declaration, so both paths yield the same
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(
            System.Runtime.InteropServices.UnmanagedType.BStr)]
        public extern virtual string GetVideoDocFilePath();
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public extern virtual void FullScreen();
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public extern virtual void PlaySpeed(short nSpeed);
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        public extern virtual void Pause();
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public extern virtual void Resume();
    }
}
