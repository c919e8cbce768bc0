// Stand-in for the game server: starts it on 127.0.0.1 and runs until Enter or Ctrl+C.
using System;
using System.IO;
using System.Text.Json;

namespace GameServer
{
	public static class Program
	{
		/// <summary>
		/// Port from the first argument, else from the game's setting Resources/ServerConfig.txt;
		/// the second moves the server's clock (Server.clockShift, as [-][d.]hh:mm).
		/// </summary>
		public static int Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : ConfigPort();

			Server server = new Server();
			if (args.Length > 1)
				server.clockShift = TimeSpan.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture);
			int bound = server.Start(port);
			Console.WriteLine("GameServer listening on 127.0.0.1:{0}, its clock at {1:yyyy-MM-dd HH:mm}", bound, server.now);

			using (var quit = new System.Threading.ManualResetEventSlim())
			{
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
				if (!Console.IsInputRedirected)
					new System.Threading.Thread(() => { Console.ReadLine(); quit.Set(); }) { IsBackground = true }.Start();
				quit.Wait();
			}
			server.Stop();
			return 0;
		}

		static int ConfigPort()
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "ServerConfig.txt");
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
				return doc.RootElement.GetProperty("port").GetInt32();
		}
	}
}
