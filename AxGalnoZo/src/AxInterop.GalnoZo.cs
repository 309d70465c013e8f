/*
 * Hosts a COM ActiveX control in Windows Forms and exposes its methods and one event to .NET code.
 * AxBriveVik passes the control's class id to AxHost and obtains the control's interface in
 * AttachInterfaces. It forwards each public call to that interface and throws
 * InvalidActiveXStateException while the interface is not set. Events travel the other way:
 * CreateSink connects an AxBriveVikEventMulticaster to the control's event source. The multicaster
 * wraps each GetVideoPos callback's position in an argument object and asks the host to raise its
 * own GetVideoPos event to .NET subscribers.
 */
namespace AxGalnoZo
{
  [System.ComponentModel.DesignTimeVisible(true)]
  [System.Windows.Forms.AxHost.ClsidAttribute("{672237eb-2f31-4b24-9a0e-11d18bcc6bc5}")]
  [System.ComponentModel.DefaultEvent("GetVideoPos")]
  public class AxBriveVik : System.Windows.Forms.AxHost
  {
    /// <summary>
    /// Stays null until AttachInterfaces succeeds, and every forwarding method checks it before
    /// calling through.
    /// </summary>
    private GalnoZo._DBriveVik ocx;
    private AxBriveVikEventMulticaster eventMulticaster;
    /// <summary>
    /// Connection to the control's event source, kept so DetachSink can disconnect it.
    /// </summary>
    private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
    /// <summary>
    /// The base constructor gets the same class id as the ClsidAttribute, and AxHost creates the
    /// COM control from it.
    /// </summary>
    public AxBriveVik()
        : base("672237eb-2f31-4b24-9a0e-11d18bcc6bc5")
    {
      // Routes AxHost's about-box request to the AboutBox method below, which calls into the
      // control.
      this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
    }

    public event _DBriveVikEvents_GetVideoPosEventHandler GetVideoPos;

    public virtual void AboutBox()
    {
      // Calls made before the control is created, or after its interface cast failed, end here
      // rather than with a null reference.
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(AboutBox), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.AboutBox();
    }

    public virtual void OpenFile(string fileName)
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(OpenFile), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.OpenFile(fileName);
    }

    public virtual void ExitFile()
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(ExitFile), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.ExitFile();
    }

    /// <summary>
    /// The short value is passed on unchanged; no range is checked on this side, so any limits are
    /// the control's own.
    /// </summary>
    public virtual void MovePos(short nPos)
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(MovePos), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.MovePos(nPos);
    }

    public virtual void SetAudioValue(short nValue)
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(SetAudioValue), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.SetAudioValue(nValue);
    }

    public virtual short GetCurrAudioValue()
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(GetCurrAudioValue), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      return ocx.GetCurrAudioValue();
    }

    public virtual int GetTotalSecond()
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(GetTotalSecond), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      return ocx.GetTotalSecond();
    }

    public virtual string GetVideoDocFilePath()
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(GetVideoDocFilePath), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      return ocx.GetVideoDocFilePath();
    }

    public virtual void FullScreen()
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(FullScreen), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.FullScreen();
    }

    public virtual void PlaySpeed(short nSpeed)
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(PlaySpeed), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.PlaySpeed(nSpeed);
    }

    public virtual void Pause()
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(Pause), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.Pause();
    }

    public virtual void Resume()
    {
      if (this.ocx == null)
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException(nameof(Resume), System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.Resume();
    }

    /// <summary>
    /// Runs after AttachInterfaces has set ocx. If the connection cannot be made, the exception is
    /// caught: no GetVideoPos events will arrive, but control creation continues.
    /// </summary>
    protected override void CreateSink()
    {
      try
      {
        eventMulticaster = new AxBriveVikEventMulticaster(this);
        cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(GalnoZo._DBriveVikEvents));
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// If CreateSink failed, cookie may be null. The resulting exception is caught as well, so
    /// detaching never throws.
    /// </summary>
    protected override void DetachSink()
    {
      try
      {
        cookie.Disconnect();
      }
      catch (System.Exception)
      {
      }
    }

    protected override void AttachInterfaces()
    {
      try
      {
        // If the object from GetOcx does not support _DBriveVik, the cast throws, the exception is
        // caught, and ocx stays null.
        ocx = (GalnoZo._DBriveVik)GetOcx();
      }
      catch (System.Exception)
      {
      }
    }

    internal void RaiseOnGetVideoPos(object sender, _DBriveVikEvents_GetVideoPosEvent e)
    {
      // With no subscribers the position is dropped.
      if (GetVideoPos != null)
        GetVideoPos(sender, e);
    }
  }
  
  
  
  /// <summary>
  /// Carries the position reported by the control, unchanged, to GetVideoPos handlers.
  /// </summary>
  public class _DBriveVikEvents_GetVideoPosEvent
  {
    public uint nPos;

    public _DBriveVikEvents_GetVideoPosEvent(uint nPos)
    {
      this.nPos = nPos;
    }
  }

  /// <summary>
  /// With ClassInterfaceType.None, COM sees only the _DBriveVikEvents interface. The connection
  /// point in CreateSink is requested for that interface.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class AxBriveVikEventMulticaster : GalnoZo._DBriveVikEvents
  {
    private AxBriveVik parent;

    public AxBriveVikEventMulticaster(AxBriveVik parent)
    {
      this.parent = parent;
    }

    /// <summary>
    /// Invoked by the control through the connection point; a reported position of 42 reaches
    /// handlers as e.nPos == 42.
    /// </summary>
    public virtual void GetVideoPos(uint nPos)
    {
      _DBriveVikEvents_GetVideoPosEvent e = new _DBriveVikEvents_GetVideoPosEvent(nPos);
      // The control, not this multicaster, is passed as sender, so handlers receive the
      // AxBriveVik.
      parent.RaiseOnGetVideoPos(parent, e);
    }
  }
  
  
  public delegate void _DBriveVikEvents_GetVideoPosEventHandler(object sender, _DBriveVikEvents_GetVideoPosEvent e);
}
