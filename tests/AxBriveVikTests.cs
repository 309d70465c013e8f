/*
 * Checks that AxBriveVik calls reach a BriveVikStandIn attached through ActiveXHost.Attach. It
 * also checks that MovePos comes back as a GetVideoPos event whose sender is the wrapper. xUnit
 * builds a new instance of the class for each test, so every test starts with fresh ocx and player
 * fields. The file test writes a temporary WAV so that OpenFile has a real duration to read.
 */
namespace GalnoZo.Tests
{
  public class AxBriveVikTests
  {
    private Stubs.BriveVikStandIn ocx = new Stubs.BriveVikStandIn();
    private AxGalnoZo.AxBriveVik player = new AxGalnoZo.AxBriveVik();

    [Xunit.Fact]
    public void CallsBeforeTheActiveXObjectExistsThrowInvalidActiveXState()
    {
      // No Attach has run, so the wrapper has no ActiveX object yet.
      Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => player.OpenFile("movie.avi"));
      Xunit.Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => player.GetTotalSecond());
    }

    [Xunit.Fact]
    public void OpenFileKeepsPathAndWholeSecondsUntilExitFile()
    {
      Stubs.ActiveXHost.Attach(player, ocx);
      // A GUID name keeps parallel or earlier runs from sharing a file.
      string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".wav");
      try
      {
        // 28000 samples at 8000 per second last 3.5 s. The int cast in OpenFile drops the
        // fraction, so the expected total is 3.
        WriteSilentWav(path, 8000 * 3 + 4000);
        player.OpenFile(path);
        Xunit.Assert.Equal(path, player.GetVideoDocFilePath());
        Xunit.Assert.Equal(3, player.GetTotalSecond());
        player.ExitFile();
        Xunit.Assert.Equal("", player.GetVideoDocFilePath());
        Xunit.Assert.Equal(0, player.GetTotalSecond());
      }
      finally
      {
        // The finally block removes the file even when an assertion fails.
        System.IO.File.Delete(path);
      }
    }

    [Xunit.Fact]
    public void VolumeSetIsVolumeRead()
    {
      Stubs.ActiveXHost.Attach(player, ocx);
      player.SetAudioValue(40);
      Xunit.Assert.Equal(40, player.GetCurrAudioValue());
    }

    [Xunit.Fact]
    public void MovePosRaisesGetVideoPosWithThePositionAndTheControlAsSender()
    {
      Stubs.ActiveXHost.Attach(player, ocx);
      object sender = null;
      uint position = 0;
      player.GetVideoPos += (s, e) => { sender = s; position = e.nPos; };
      player.MovePos(12);
      Xunit.Assert.Same(player, sender);
      Xunit.Assert.Equal(12u, position);
    }

    [Xunit.Fact]
    public void PositionReportWithNoSubscriberIsDropped()
    {
      Stubs.ActiveXHost.Attach(player, ocx);
      // Attach advised the event sink, but no handler was added. The test only requires that
      // MovePos completes and the position is still stored.
      player.MovePos(5);
      Xunit.Assert.Equal(5, ocx.Position);
    }

    [Xunit.Fact]
    public void PlaybackCallsReachTheControl()
    {
      Stubs.ActiveXHost.Attach(player, ocx);
      player.PlaySpeed(2);
      player.Pause();
      // This check comes before Resume, because Resume clears Paused.
      Xunit.Assert.True(ocx.Paused);
      player.Resume();
      player.FullScreen();
      Xunit.Assert.Equal(2, ocx.Speed);
      Xunit.Assert.False(ocx.Paused);
      Xunit.Assert.True(ocx.IsFullScreen);
    }

    [Xunit.Fact]
    public void ShowAboutBoxReachesTheControlsAboutBox()
    {
      Stubs.ActiveXHost.Attach(player, ocx);
      player.ShowAboutBox();
      Xunit.Assert.Equal(1, ocx.AboutBoxCalls);
    }

    /// <summary>
    /// 8-bit mono PCM at 8000 Hz, so 8000 samples last one second.
    /// </summary>
    private static void WriteSilentWav(string path, int samples)
    {
      using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Create(path)))
      {
        writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
        // The RIFF size counts everything after itself: 4 bytes of "WAVE", 24 for the fmt chunk
        // and 8 for the data header (36 in all), plus one byte per sample.
        writer.Write(36 + samples);
        writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
        writer.Write(16);
        // Format 1 is PCM, and the next value is one channel.
        writer.Write((short)1);
        writer.Write((short)1);
        writer.Write(8000);
        // The byte rate equals the sample rate because each sample is one byte; block align is
        // also 1.
        writer.Write(8000);
        writer.Write((short)1);
        writer.Write((short)8);
        writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
        writer.Write(samples);
        // The data is all zero bytes, one per sample.
        writer.Write(new byte[samples]);
      }
    }
  }
}
