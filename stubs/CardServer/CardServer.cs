// Stand-in for the server that the scheme packs are downloaded from: it lays blank placeholder
// cards of exactly the sizes in the scripts' tables, and serves the folder over HTTP on this machine
// for any host name, so that http_proxy=http://127.0.0.1:PORT points the downloads at it.
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class CardServer {

	public static WebApplication Start(string root, int port) {
		Lay(root);
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Add("http://127.0.0.1:" + port);
		app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.GetFullPath(root)) });
		app.Start();
		return app;
	}

	public static void Lay(string root) {
		PlanechaseLogic tables = new PlanechaseLogic();
		lay(Path.Combine(root, "apps/PLCARC/ARC"), tables.ArchenemyCardsSizes);
		lay(Path.Combine(root, "apps/PLCARC/ARCNB"), tables.ArchenemyNBCardsSizes);
	}

	static void lay(string dir, string[,] sizes) {
		Directory.CreateDirectory(dir);
		for (int i = 0; i < sizes.GetLength(0); i++) {
			using (FileStream card = File.Create(Path.Combine(dir, sizes[i, 0]))) { card.SetLength(long.Parse(sizes[i, 1])); }
		}
	}
}
