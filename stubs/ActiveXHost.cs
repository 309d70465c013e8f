// Stands in for the part that AxHost and the COM runtime play on Windows and Mono does not: putting the
// created ActiveX object into an AxBriveVik and connecting its event sink, and creating the event provider
// named by the ComEventInterfaceAttribute on _DBriveVikEvents_Event.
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

    /// <summary>
    /// What the COM runtime does for GetVideoPos subscribed on the COM object itself.
    /// </summary>
    public static GalnoZo._DBriveVikEvents_Event CreateEventProvider(BriveVikStandIn ocx)
    {
      System.Runtime.InteropServices.ComEventInterfaceAttribute attribute = (System.Runtime.InteropServices.ComEventInterfaceAttribute)System.Attribute.GetCustomAttribute(typeof(GalnoZo._DBriveVikEvents_Event), typeof(System.Runtime.InteropServices.ComEventInterfaceAttribute));
      return (GalnoZo._DBriveVikEvents_Event)System.Activator.CreateInstance(attribute.EventProvider, Members, null, new object[] { ocx }, null);
    }
  }
}
