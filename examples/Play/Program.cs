/*
 * Drives an AxBriveVik through open, volume, seek, speed, pause, resume, full screen, about box
 * and exit, and prints what each call leaves behind. Some results are read back through the
 * wrapper's getters and others from the BriveVikStandIn object's recorded properties. Attach has
 * to run before the first call, because until then the wrapper has no object to forward to.
 */
namespace Play
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      if (args.Length != 1)
      {
        System.Console.WriteLine("usage: Play <video file>");
        // Exit code 2 means there was not exactly one argument.
        return 2;
      }
      Stubs.BriveVikStandIn ocx = new Stubs.BriveVikStandIn();
      AxGalnoZo.AxBriveVik player = new AxGalnoZo.AxBriveVik();
      Stubs.ActiveXHost.Attach(player, ocx);
      // The message says whether the event's sender is the wrapper itself.
      player.GetVideoPos += (sender, e) => System.Console.WriteLine("GetVideoPos: " + e.nPos + (sender == player ? ", from the control" : ", not from the control"));
      player.OpenFile(args[0]);
      System.Console.WriteLine("OpenFile: " + player.GetVideoDocFilePath() + ", " + player.GetTotalSecond() + " s");
      player.SetAudioValue(50);
      System.Console.WriteLine("SetAudioValue 50: GetCurrAudioValue " + player.GetCurrAudioValue());
      System.Console.WriteLine("MovePos " + player.GetTotalSecond() / 2);
      // For a 125-second file this seeks to 62, because the division is integer. The GetVideoPos
      // line is printed during this call.
      player.MovePos((short)(player.GetTotalSecond() / 2));
      player.PlaySpeed(2);
      System.Console.WriteLine("PlaySpeed 2: speed " + ocx.Speed);
      player.Pause();
      System.Console.WriteLine("Pause: paused " + ocx.Paused);
      player.Resume();
      System.Console.WriteLine("Resume: paused " + ocx.Paused);
      player.FullScreen();
      System.Console.WriteLine("FullScreen: full screen " + ocx.IsFullScreen);
      player.ShowAboutBox();
      System.Console.WriteLine("ShowAboutBox: about box shown " + ocx.AboutBoxCalls + " time(s)");
      // After this, the path reads as empty and the total as 0 s.
      player.ExitFile();
      System.Console.WriteLine("ExitFile: path \"" + player.GetVideoDocFilePath() + "\", " + player.GetTotalSecond() + " s");
      return 0;
    }
  }
}
