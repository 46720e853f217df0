/*
 * Tests of the scheme packs: download, failed download, the Pro-only pack, removal and play. Each
 * test starts a game through Game's helpers, routes its downloads to a card server on the loopback
 * address by setting the process-wide default proxy, and checks on-screen texts and images and the
 * files in the pack folders. The server, its card folder and a PlanechaseLogic holding the
 * expected card lists are static, so every test in the class shares them.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Game;

// The packs come from the card server stand-in on this machine, reached through http_proxy's setting.
public class SchemeTests {

	static readonly string cards = Directory.CreateTempSubdirectory().FullName;
	/// <summary>
	/// Static initializers run in textual order, so the port is chosen before the server line below
	/// uses it.
	/// </summary>
	static readonly int port = freePort();
	/// <summary>
	/// Kept in a field so the server started here stays referenced for as long as the class is
	/// loaded.
	/// </summary>
	static readonly object server = CardServer.Start(cards, port);
	/// <summary>
	/// Used only for its lists of card file names, such as ArchenemyCards, which the tests compare
	/// with the files on disk.
	/// </summary>
	static readonly PlanechaseLogic tables = new PlanechaseLogic();

	static int freePort() {
		// Port 0 lets the system pick a free port; stopping the listener frees it again, so the
		// same call also yields a port nothing listens on.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int p = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return p;
	}

	static void useProxy(int p) {
		// DefaultProxy applies to every HttpClient without a proxy of its own, so the game's
		// requests reach the local server whatever host they name.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + p);
	}

	static string[] files(string folder) {
		// Bare file names, and an empty array when the folder doesn't exist, so a deleted pack
		// counts as empty.
		return Directory.Exists(Folder(folder)) ? Directory.GetFiles(Folder(folder)).Select(Path.GetFileName).ToArray() : new string[0];
	}

	static void download() {
		useProxy(port);
		Run("goToDLC");
		Run("downloadDLC");
		Run("closeDLC");
	}

	[Fact]
	public void BasePackDownloadsAndEnablesSchemePlay() {
		Start();
		Run("goToPlanarDeck");
		// Scheme play stays off until the base pack is installed.
		Assert.False(Image("PlayARCImage").enabled);
		useProxy(port);
		Run("goToDLC");
		Assert.Equal("(34 MB) Download:", Text("ARCDownloadText").text);
		Run("downloadDLC");
		Assert.True(Image("ARCInstalled").enabled);
		Assert.Equal("", Text("ARCDownloadText").text);
		// Both sides are sorted so the order the files were written in doesn't matter.
		Assert.Equal(tables.ArchenemyCards.OrderBy(s => s), files("ARC").OrderBy(s => s));
		// One card is checked to its exact byte length.
		Assert.Equal(840963, new FileInfo(Path.Combine(Folder("ARC"), "imprison-this-insolent-wretch.jpg")).Length);
		Run("closeDLC");
		Assert.True(Image("PlayARCImage").enabled);
		// Run returns what Host printed, so the switch shows as Canvas1 turning hidden.
		Assert.Contains("Canvas1: hidden", Run("switchToARC"));
	}

	[Fact]
	public void CardOfTheWrongSizeOrNoServerGivesTheErrorAndIsNotWritten() {
		Start();
		// The server's copy of one card is overwritten with 10 bytes, so the game receives a card
		// of the wrong size.
		File.WriteAllBytes(Path.Combine(cards, "apps/PLCARC/ARC/all-in-good-time.jpg"), new byte[10]);
		try {
			useProxy(port);
			Run("goToDLC");
			Run("downloadDLC");
			Assert.Equal("Error: Not all cards downloaded. \nTry again later.", Text("DownloadingText").text);
			// Of the base pack's 50 cards the other 49 are still written; only the bad one is left
			// out.
			Assert.Equal(49, files("ARC").Length);
			Assert.DoesNotContain("all-in-good-time.jpg", files("ARC"));
			// A partly downloaded pack still offers Deinstall.
			Assert.Equal("Deinstall", Text("ARCDeinstallText").text);
		} finally { CardServer.Lay(cards); }

		Start();
		// A fresh free port has no server behind it, so every request fails to connect.
		useProxy(freePort());
		Run("goToDLC");
		Run("downloadDLC");
		Assert.StartsWith("Error:", Text("DownloadingText").text);
		Assert.Empty(files("ARC"));
	}

	[Fact]
	public void SecondPackIsOnlyForPro() {
		Start();
		useProxy(port);
		Run("goToDLC");
		Assert.EndsWith("( Only available on Pro )</size>", Text("ArchenemyNB").text);
		// The button is hidden or disabled, so Host refuses the press and the script's method is
		// never called.
		Assert.Contains("ARCNBDownload can't be pressed now", Run("downloadArchenemyNB"));
		Assert.Empty(files("ARCNB"));

		Logic.isPro = true;
		// The screen is opened again so it is redrawn with Pro on.
		Run("goToDLC");
		Assert.Equal("Archenemy: Nicol Bolas", Text("ArchenemyNB").text);
		Assert.False(Text("BuyProText").enabled);
		Run("downloadArchenemyNB");
		Assert.Equal(20, files("ARCNB").Length);
		Assert.True(Image("ARCNBInstalled").enabled);
	}

	[Fact]
	public void DeinstallDeletesThePackAndGoesBackToPlanes() {
		Start();
		download();
		Run("goToPlanarDeck");
		Run("switchToARC");
		Run("closeARCSettings");
		Run("goToDLC");
		Run("deinstall ARC");
		Assert.Equal("50 cards deleted.\nDeinstallation of ARC complete.", Text("DownloadingText").text);
		Assert.Empty(files("ARC"));
		// Removing the pack also turns scheme mode off in the saved settings.
		Assert.Equal(0, PlayerPrefs.GetInt("UseArchenemy"));
		Assert.True(Shown("Canvas3"));
		// After removal the Deinstall button can't be pressed, so a second press is refused.
		Assert.Contains("ARCDeinstall can't be pressed now", Run("deinstall ARC"));
	}

	[Fact]
	public void SchemeModeDrawsSchemeCardsForTheChosenPlayer() {
		Start();
		download();
		Run("goToPlanarDeck");
		Run("switchToARC");
		Assert.True(Shown("Canvas5ARCSettings"));
		Run("choosePlayer 2");
		Assert.True(Image("Spieler2ARC").enabled);
		Assert.False(Image("Spieler0ARC").enabled);
		Run("closeARCSettings");
		Assert.True(Shown("Canvas6ARC"));
		Assert.Equal("ARCCardback", Card("Plane"));
		Run("wandern");
		Sprite first = Image("Plane").sprite;
		Assert.Contains(first.texture.name + ".jpg", tables.ArchenemyCards);
		// The card that is no longer shown is freed.
		Run("wandern");
		Assert.True(first == null && first.texture == null);

		// A new game gives the scheme player its own start life.
		Run("reset");
		// The chosen scheme player starts at 40 and the others at 20.
		Assert.Equal("40", Text("Spieler2HP").text);
		Assert.Equal("20", Text("Spieler0HP").text);
		Run("openARCSettings");
		Run("changeStartLifeARC -10");
		// 40 lowered by 10 gives 30.
		Assert.Equal("30", Text("StartLifeARCHP").text);
		// Leaving scheme mode brings back the deck editor and sets UseArchenemy back to 0.
		Run("switchToPLC");
		Assert.True(Shown("Canvas3"));
		Assert.False(Shown("Canvas6ARC"));
		Assert.Equal(0, PlayerPrefs.GetInt("UseArchenemy"));
	}

	[Fact]
	public void ProDrawsFromEverySchemeFolder() {
		Open();
		// The replacement still builds every scene through Scenes.Build and turns Pro on right
		// after main is built, before any command reaches its scripts.
		Engine.buildScene = name => { Scenes.Build(name); if (name == "main") { Logic.isPro = true; } };
		Run("removeDisclaimer");
		useProxy(port);
		Run("goToPlanarDeck");
		Run("goToDLC");
		Run("downloadArchenemyNB");
		Run("closeDLC");
		Directory.CreateDirectory(Folder("ARCCUSTOM"));
		// A one-byte card in ARCCUSTOM; the loop below accepts only it or a card of the second
		// pack.
		File.WriteAllBytes(Path.Combine(Folder("ARCCUSTOM"), "my-scheme.jpg"), new byte[1]);
		Run("switchToARC");
		Run("closeARCSettings");
		string card = "";
		// At most 300 walks, so a draw that never reaches the custom card ends the test instead of
		// looping forever.
		for (int i = 0; i < 300 && card != "my-scheme"; i++) {
			Run("wandern");
			card = Image("Plane").sprite.texture.name;
			Assert.True(card == "my-scheme" || tables.ArchenemyNBCards.Contains(card + ".jpg"));
		}
		Assert.Equal("my-scheme", card);
	}
}
