// A plain stand-in for the BriveVik ActiveX control (CLSID 672237EB-2F31-4B24-9A0E-11D18BCC6BC5), a Windows
// COM video renderer that cannot be had here. It keeps what it is told and plays nothing: OpenFile reads the
// file's length with TagLibSharp, and MovePos reports the position at once to the sinks advised on its
// connection point for _DBriveVikEvents.
namespace Stubs
{
  public class BriveVikStandIn : GalnoZo._DBriveVik, System.Runtime.InteropServices.ComTypes.IConnectionPointContainer, System.Runtime.InteropServices.ComTypes.IConnectionPoint
  {
    private System.Collections.Generic.Dictionary<int, object> sinks = new System.Collections.Generic.Dictionary<int, object>();
    private int lastCookie;
    private string path = "";
    private int totalSecond;

    public short Position { get; private set; }
    public short Volume { get; private set; }
    public short Speed { get; private set; }
    public bool Paused { get; private set; }
    public bool IsFullScreen { get; private set; }
    public int AboutBoxCalls { get; private set; }

    public void AboutBox()
    {
      AboutBoxCalls++;
    }

    /// <summary>
    /// The interface's calls return no error to their caller, so a file that TagLib cannot read only
    /// leaves no file open.
    /// </summary>
    public void OpenFile(string FileName)
    {
      try
      {
        using (TagLib.File file = TagLib.File.Create(FileName))
          totalSecond = (int)file.Properties.Duration.TotalSeconds;
        path = FileName;
      }
      catch (System.Exception)
      {
        ExitFile();
      }
    }

    public void ExitFile()
    {
      path = "";
      totalSecond = 0;
      Position = 0;
    }

    public void MovePos(short nPos)
    {
      Position = nPos;
      foreach (object sink in sinks.Values)
        ((GalnoZo._DBriveVikEvents)sink).GetVideoPos((uint)nPos);
    }

    public void SetAudioValue(short nValue)
    {
      Volume = nValue;
    }

    public short GetCurrAudioValue()
    {
      return Volume;
    }

    public int GetTotalSecond()
    {
      return totalSecond;
    }

    public string GetVideoDocFilePath()
    {
      return path;
    }

    public void FullScreen()
    {
      IsFullScreen = true;
    }

    public void PlaySpeed(short nSpeed)
    {
      Speed = nSpeed;
    }

    public void Pause()
    {
      Paused = true;
    }

    public void Resume()
    {
      Paused = false;
    }

    public void FindConnectionPoint(ref System.Guid riid, out System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP)
    {
      if (riid != typeof(GalnoZo._DBriveVikEvents).GUID)
        throw new System.Runtime.InteropServices.COMException("No connection point for " + riid, unchecked((int)0x80040200));
      ppCP = this;
    }

    public void Advise(object pUnkSink, out int pdwCookie)
    {
      pdwCookie = ++lastCookie;
      sinks.Add(pdwCookie, pUnkSink);
    }

    public void Unadvise(int dwCookie)
    {
      sinks.Remove(dwCookie);
    }

    public void EnumConnectionPoints(out System.Runtime.InteropServices.ComTypes.IEnumConnectionPoints ppEnum)
    {
      throw new System.NotImplementedException();
    }

    public void GetConnectionInterface(out System.Guid pIID)
    {
      throw new System.NotImplementedException();
    }

    public void GetConnectionPointContainer(out System.Runtime.InteropServices.ComTypes.IConnectionPointContainer ppCPC)
    {
      throw new System.NotImplementedException();
    }

    public void EnumConnections(out System.Runtime.InteropServices.ComTypes.IEnumConnections ppEnum)
    {
      throw new System.NotImplementedException();
    }
  }
}
