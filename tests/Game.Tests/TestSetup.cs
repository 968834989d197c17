using System;
using System.IO;
using System.Runtime.CompilerServices;

// Before any test: the program's files go to a folder of this run, and the stand-in servers take
// free ports.
static class TestSetup
{
	[ModuleInitializer]
	internal static void Init()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
		Server.Servers.WebPort = Server.Servers.InfoPort = Server.Servers.GamePort = 0;
	}
}
