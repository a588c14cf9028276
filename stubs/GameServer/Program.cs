// Stands in for the game's server: `dotnet run --project stubs/GameServer -- PORT` serves the game's protocol on
// http://127.0.0.1:PORT/Tank/sh.logic1 until the process is killed.
using System;
using System.Threading;

var server = GameServer.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
Console.WriteLine("game server stand-in at " + server.Url);
Thread.Sleep(Timeout.Infinite);
