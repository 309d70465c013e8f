// Stands in for the part that AxHost plays on Windows and Mono's does not: putting the created ActiveX
// object into an AxBriveVik and connecting its event sink.
namespace Stubs
{
  public static class ActiveXHost
  {
    private const System.Reflection.BindingFlags Members = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

    /// <summary>
    /// What AxHost does when it creates the control, and what its ConnectionPointCookie does in
    /// CreateSink.
    /// </summary>
    public static void Attach(AxGalnoZo.AxBriveVik control, BriveVikStandIn ocx)
    {
      typeof(System.Windows.Forms.AxHost).GetField("instance", Members).SetValue(control, ocx);
      typeof(AxGalnoZo.AxBriveVik).GetMethod("AttachInterfaces", Members).Invoke(control, null);
      typeof(AxGalnoZo.AxBriveVik).GetMethod("CreateSink", Members).Invoke(control, null);
      System.Guid events = typeof(GalnoZo._DBriveVikEvents).GUID;
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
      ocx.FindConnectionPoint(ref events, out connectionPoint);
      int cookie;
      connectionPoint.Advise(new AxGalnoZo.AxBriveVikEventMulticaster(control), out cookie);
    }
  }
}
