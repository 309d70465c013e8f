namespace GalnoZo.Tests
{
  public class AxBriveVikTests
  {
    [Xunit.Fact]
    public void CallsBeforeTheActiveXObjectExistsThrowInvalidActiveXState()
    {
      AxGalnoZo.AxBriveVik player = new AxGalnoZo.AxBriveVik();
      Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => player.OpenFile("movie.avi"));
      Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => player.GetTotalSecond());
    }
  }
}
