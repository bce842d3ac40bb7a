// Stand-in for the game's server (SylaRiaFramework.Server): its settings come from server/binds.txt
// (key=value lines) and its root address is the file:// address of the server folder beside the build,
// or the setting APP_ROOT (environment) when it names another place on this machine.
using System;
using System.Collections.Generic;
using System.IO;

namespace SylaRiaFramework {
	public static class Server {
		static readonly string folder = Path.Combine(AppContext.BaseDirectory, "server");
		static Dictionary<string, string> binds;

		public static string APP_ROOT {
			get { return Environment.GetEnvironmentVariable("APP_ROOT") ?? new Uri(folder).AbsoluteUri; }
		}

		// 設定を読む
		public static bool Init() {
			binds = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(folder, "binds.txt"))) {
				int i = line.IndexOf('=');
				if (i > 0) binds[line.Substring(0, i)] = line.Substring(i + 1);
			}
			return true;
		}

		public static string GetBind(string key) {
			if (binds == null) Init();
			return binds.TryGetValue(key, out string v) ? v : "";
		}
	}
}
