// Stand-in for the game server's start: runs the server, or writes the data model file.
using System;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// dotnet run --project stubs/GameServer [-- [--port N] [--tutorial-done]]: serves on
	/// http://127.0.0.1:N/ (8740 by default) until stopped; with --tutorial-done the new user has
	/// the tutorial ended (the client goes to side selection and the menus); with --arena the arena
	/// is the event that runs (the challenge event is not on).
	/// dotnet run --project stubs/GameServer -- --write-datamodel PATH: writes the data model file
	/// (src/StreamingAssets/DataModel/DataModel.bin is the one the client ships) and exits.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = Server.DefaultPort;
			bool tutorialDone = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--write-datamodel" && i + 1 < args.Length)
				{
					ClientDataModel model = DataModelBuilder.Build();
					DataModelWriter.WriteFile(model, args[i + 1]);
					Console.WriteLine("GameServer: wrote data model version {0} ({1}) to {2}", DataModelWriter.Version, DataModelWriter.Hash(model), args[i + 1]);
					return 0;
				}
				if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port))
				{
					i++;
					continue;
				}
				if (args[i] == "--tutorial-done")
				{
					tutorialDone = true;
					continue;
				}
				if (args[i] == "--arena")
				{
					DataModelBuilder.runningEventType = SWTDEventType.ARENA;
					continue;
				}
				Console.Error.WriteLine("usage: GameServer [--port N] [--tutorial-done] [--arena] | --write-datamodel PATH");
				return 2;
			}

			using (Server server = Server.Start(port, tutorialDone))
			{
				Console.WriteLine("GameServer: listening on {0}", server.Url);
				ManualResetEvent stop = new ManualResetEvent(false);
				Console.CancelKeyPress += (sender, e) =>
				{
					e.Cancel = true;
					stop.Set();
				};
				AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
				stop.WaitOne();
			}
			return 0;
		}
	}
}
