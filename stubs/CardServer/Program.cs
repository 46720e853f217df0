// Usage: CardServer [port] [folder]
using System;
using Microsoft.Extensions.Hosting;

// Lays placeholder cards, then serves them until shutdown.
int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
string root = args.Length > 1 ? args[1] : "cards";
Microsoft.AspNetCore.Builder.WebApplication app = CardServer.Start(root, port);
Console.WriteLine("Serving " + System.IO.Path.GetFullPath(root) + " on http://127.0.0.1:" + port + " (any host name)");
app.WaitForShutdown();
