/*
 * Checks the event provider that CreateEventProvider builds, driving it directly with ocx.MovePos
 * and no AxBriveVik. The tests check three things: a handler added on the provider receives
 * reported positions; removing one of two handlers stops only that one; and Dispose stops every
 * handler left.
 */
namespace GalnoZo.Tests
{
  public class EventProviderTests
  {
    private Stubs.BriveVikStandIn ocx = new Stubs.BriveVikStandIn();
    /// <summary>
    /// Each list's Add method serves as a GetVideoPos handler and records every position it
    /// receives.
    /// </summary>
    private System.Collections.Generic.List<uint> first = new System.Collections.Generic.List<uint>();
    private System.Collections.Generic.List<uint> second = new System.Collections.Generic.List<uint>();

    [Xunit.Fact]
    public void HandlerAddedOnTheProviderReceivesReportedPositions()
    {
      GalnoZo._DBriveVikEvents_Event events = Stubs.ActiveXHost.CreateEventProvider(ocx);
      events.GetVideoPos += first.Add;
      ocx.MovePos(7);
      Xunit.Assert.Equal(new uint[] { 7 }, first);
    }

    [Xunit.Fact]
    public void RemovingOneOfTwoHandlersUnadvisesOnlyItsSink()
    {
      GalnoZo._DBriveVikEvents_Event events = Stubs.ActiveXHost.CreateEventProvider(ocx);
      events.GetVideoPos += first.Add;
      events.GetVideoPos += second.Add;
      // A new first.Add delegate equals the one added earlier, since delegates compare by target
      // and method, so this removes it.
      events.GetVideoPos -= first.Add;
      ocx.MovePos(9);
      Xunit.Assert.Empty(first);
      Xunit.Assert.Equal(new uint[] { 9 }, second);
    }

    [Xunit.Fact]
    public void DisposeUnadvisesEverySinkLeft()
    {
      GalnoZo._DBriveVikEvents_Event events = Stubs.ActiveXHost.CreateEventProvider(ocx);
      events.GetVideoPos += first.Add;
      events.GetVideoPos += second.Add;
      ((System.IDisposable)events).Dispose();
      // After Dispose, neither list may receive this report.
      ocx.MovePos(3);
      Xunit.Assert.Empty(first);
      Xunit.Assert.Empty(second);
    }
  }
}
