/*
 * Tests of the planes table: disclaimer and swipe tip, life, die and coin, counter modes, the two
 * layouts, enlarged views, the deck editor, planes with their own effects, the back key and the
 * store link. Each test starts a game with Game.Start, passing name and value pairs named like the
 * PlayerPrefs keys the tests also read and set directly, such as p5used, then sends commands with
 * Run and reads texts, images, scales and cards back by object name. Results left to chance are
 * repeated with RollUntil or a bounded loop until the wanted one appears.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class TableTests {

	[Fact]
	public void DisclaimerLeadsToMainAndSwipeTipIsDismissed() {
		// Open returns the first print, in which every object is new, so the disclaimer is listed
		// as shown.
		Assert.Contains("Disclaimer: shown", Open());
		Assert.Contains("Disclaimer: gone", Run("removeDisclaimer"));
		Assert.Equal("main", SceneManager.GetActiveScene().name);
		Assert.Contains("SwipeTip: gone", Run("removeSwipeTip"));
		Assert.False(Shown("SwipeTip"));
	}

	[Fact]
	public void StartSetsLifeKeepsHiddenPlayersHiddenAndDrawsAPlane() {
		Start(("Player3disabled", 1));
		Assert.Equal("20", Text("Spieler0HP").text);
		// With Player3disabled set, player 3 starts shrunk to scale 0 while the others keep 1.
		Assert.Equal(0f, Scale("Spieler3"));
		Assert.Equal(1f, Scale("Spieler2"));
		// Without the phone preference the game starts on the card back rather than a plane.
		Assert.Equal("PLCCardback", Card("Plane"));
		// Every card is in use on a first run.
		Assert.Equal(1, PlayerPrefs.GetInt("ph8used"));

		Start(("PreferSmartphone", 1));
		// With it a real plane is drawn at once: "p" or "ph" followed by a number.
		Assert.Matches("^ph?[0-9]+$", Card("Plane"));
	}

	[Fact]
	public void LifeGoesUpAndDownPerPlayer() {
		Start();
		Run("incrHealth 1");
		Run("incrHealth 1");
		Run("decrHealth 4");
		// Player 1 raised twice from 20 gives 22, player 4 lowered once gives 19, and player 0 is
		// untouched.
		Assert.Equal("22", Text("Spieler1HP").text);
		Assert.Equal("19", Text("Spieler4HP").text);
		Assert.Equal("20", Text("Spieler0HP").text);
	}

	[Fact]
	public void DieWalksOnASixOnlyWithAutoWalk() {
		Start();
		// RollUntil repeats rolls until the die's text matches; without auto walk a 6 only says
		// "(walk)" and the card back stays.
		RollUntil(s => s.StartsWith("Result: 6"));
		Assert.Equal("Result: 6\r\n<size=35>(walk)</size>", Text("WürfelErgebnis").text);
		Assert.Equal("PLCCardback", Card("Plane"));

		Start(("autowalk", 1));
		// A walk clears the result.
		RollUntil(s => s == "");
		Assert.NotEqual("PLCCardback", Card("Plane"));
	}

	[Fact]
	public void DieRollingOneOnP9FillsThreePlanes() {
		Start(("p9used", 1));
		Run("wandern");
		RollUntil(s => s.StartsWith("Result: 1"));
		// A 1 on p9 is marked "(effect)" and fills all three effect planes with p9;
		// customEffectDone then hides the panel.
		Assert.Equal("Result: 1\r\n<size=35>(effect)</size>", Text("WürfelErgebnis").text);
		Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal("p9", Card("CustomEffectPlane" + i)));
		Run("customEffectDone");
		Assert.False(Shown("CustomEffectP9"));
	}

	[Fact]
	public void WalkingDrawsEachPlaneAsOftenAsItIsUsedAndGoesBackOneStep() {
		// Four draws in all, the first plane plus three walks, against four copies in use (three
		// of p5, one of p7), so each copy must be drawn exactly once.
		Start(("PreferSmartphone", 1), ("p5used", 3), ("p7used", 1));
		List<string> drawn = new List<string> { Card("Plane") };
		for (int i = 0; i < 3; i++) {
			Run("wandern");
			drawn.Add(Card("Plane"));
		}
		Assert.Equal(3, drawn.Count(s => s == "p5"));
		Assert.Equal(1, drawn.Count(s => s == "p7"));

		// previousPlane returns to the plane before the current one and dims LastPlaneImage; a
		// second press stays there, as only one step back is kept.
		Run("previousPlane");
		Assert.Equal(drawn[2], Card("Plane"));
		Assert.True(Image("LastPlaneImage").color.a < 1f);
		Run("previousPlane");
		Assert.Equal(drawn[2], Card("Plane"));
	}

	[Fact]
	public void WalkingWithNoCardInUseKeepsThePlane() {
		Start(("PreferSmartphone", 1));
		string plane = Card("Plane");
		Run("goToPlanarDeck");
		// With no card in use there is nothing to draw, so the walk leaves the plane as it was.
		Run("useNone");
		Run("hidePlanarDeck");
		Run("wandern");
		Assert.Equal(plane, Card("Plane"));
	}

	[Fact]
	public void CoinShowsHeadsOrTailsAndClearsTheDie() {
		Start();
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 100 && seen.Count < 2; i++) {
			// The die is rolled first in each round so the coin can be seen clearing its result;
			// at most 100 rounds until both faces have shown.
			Run("würfeln");
			Run("münzeWerfen");
			seen.Add(Text("MünzeErgebnis").text);
			Assert.Equal("", Text("WürfelErgebnis").text);
		}
		Assert.Equal(new[] { "Heads!", "Tails!" }, seen.OrderBy(s => s));
	}

	[Fact]
	public void CounterModesCountPerPlayerAndToggleHidesPlayers() {
		Start();
		// In poison mode, choosing a player adds one poison to that player.
		Run("poison");
		Assert.Equal("Target:", Text("ModularText").text);
		Run("choosePlayer 1");
		Assert.Equal("1", Text("Spieler1Poison").text);

		Run("energyMode");
		// Switching to energy mode turns the poison mode's image off.
		Assert.False(Image("ModularPoisonImage").enabled);
		Run("choosePlayer 0");
		Run("choosePlayer 0");
		// Two taps give 2 energy and show the counter; two decreases bring it to 0, which hides
		// both its text and its image.
		Assert.Equal("2", Text("Spieler0Energy").text);
		Assert.True(Text("Spieler0Energy").enabled);
		Run("decreaseEnergy 0");
		Run("decreaseEnergy 0");
		Assert.Equal("0", Text("Spieler0Energy").text);
		Assert.False(Text("Spieler0Energy").enabled);
		Assert.False(Image("Spieler0EnergyImage").enabled);

		Run("erfahrungMode");
		Run("choosePlayer 4");
		Assert.Equal("1", Text("Spieler4Erfahrung").text);

		Run("toggleMode");
		Run("choosePlayer 3");
		// Toggle mode hides a player by scaling it to 0; poison aimed at a hidden player is
		// ignored, and a second toggle tap shows the player again.
		Assert.Equal(0f, Scale("Spieler3"));
		Run("poison");
		Run("choosePlayer 3");
		Assert.Equal("0", Text("Spieler3Poison").text);
		Run("toggleMode");
		Run("choosePlayer 3");
		Assert.Equal(1f, Scale("Spieler3"));

		// The same tap twice switches the mode off.
		Run("toggleMode");
		// ModularText is emptied once no mode is active.
		Assert.Equal("", Text("ModularText").text);
	}

	[Fact]
	public void LayoutSwitchClearsModesAndThePhoneMenuFolds() {
		Start(("Player3disabled", 1));
		Run("incrHealth 1");
		Run("poison");
		Run("changeModus");
		// Switching to the phone layout shows Canvas2, hides Canvas1 and leaves poison mode.
		Assert.True(Shown("Canvas2"));
		Assert.False(Shown("Canvas1"));
		// The phone layout's own players show the same life and hidden players.
		Assert.Equal("21", Text("Spieler1HP").text);
		Assert.Equal(0f, Scale("Spieler3"));
		Assert.False(Image("ModularPoisonImage").enabled);
		// The phone menu starts folded at scale 0; menue unfolds it to 1 and a second menue folds
		// it again.
		Assert.Equal(0f, Scale("Gift"));
		Run("menue");
		Assert.Equal(1f, Scale("Gift"));
		Run("menue");
		Assert.Equal(0f, Scale("PlanarDeckCanvas2"));

		// The layout is kept for the next game.
		Run("reset");
		// After a new game the phone layout is still chosen and its menu is folded again.
		Assert.True(Shown("Canvas2"));
		Assert.Equal(0f, Scale("Toggle"));
		Run("changeModus");
		Assert.True(Shown("Canvas1"));
	}

	[Fact]
	public void PlaneAndSchemeViewsEnlargeAndShrink() {
		Start();
		Run("toggleBigPlane");
		Assert.True(Shown("BlackPlaneBG"));
		// The enlarged plane is scaled to 1.1 with its shadow off over the black background;
		// shrinking returns it to 0.8 and moves WandernBig to x 2000.
		Assert.Equal(1.1f, Scale("Plane"));
		Assert.False(GameObject.Find("Plane").GetComponent<UnityEngine.UI.Shadow>().enabled);
		Run("toggleBigPlane");
		Assert.False(Shown("BlackPlaneBG"));
		Assert.Equal(0.8f, Scale("Plane"));
		Assert.Equal(2000f, GameObject.Find("WandernBig").GetComponent<RectTransform>().anchoredPosition.x);

		Run("toggleBigPlaneARC");
		// In the scheme view the plane moves to y -60 and SchemeBig to x 0.
		Assert.Equal(-60f, GameObject.Find("Plane").GetComponent<RectTransform>().anchoredPosition.y);
		Assert.Equal(0f, Game.Logic.schemeBig.GetComponent<RectTransform>().anchoredPosition.x);
	}

	[Fact]
	public void DeckEditorBrowsesAllCardsWithWrapAround() {
		Start();
		Run("goToPlanarDeck");
		// 86 cards in one ring: p1 to p78, then ph1 to ph8 (78 + 8). One step back from p1 wraps
		// to ph8, the 86th; nine steps back pass ph8 down to ph1 and land on p78, and one step
		// forward from there gives ph1.
		Assert.Equal("1 / 86", Text("XvonY").text);
		Run("traverseUsedPlanes -1");
		Assert.Equal("ph8", Card("UsagePlane"));
		Assert.StartsWith("86 / 86", Text("XvonY").text);
		Run("traverseUsedPlanes 1");
		Assert.Equal("p1", Card("UsagePlane"));
		for (int i = 0; i < 9; i++) { Run("traverseUsedPlanes -1"); }
		Assert.Equal("p78", Card("UsagePlane"));
		Run("traverseUsedPlanes 1");
		Assert.Equal("ph1", Card("UsagePlane"));
		Run("hidePlanarDeck");
		Assert.False(Shown("Canvas3"));
	}

	[Fact]
	public void DeckEditorSetsCountsAutoWalkAndStartLife() {
		Start();
		Run("goToPlanarDeck");
		// The editor opens with useAll_ marked; useNone moves the mark to useNone_.
		Assert.True(Text("useAll_").enabled);
		Run("useNone");
		Assert.True(Text("useNone_").enabled);
		Run("usageMinus");
		// usageMinus lowers p1 to 0, "Not Used"; usageToggle then brings back one copy and two
		// usagePlus make 3.
		Assert.Equal(0, PlayerPrefs.GetInt("p1used"));
		Assert.Equal("Not Used", Text("used").text);
		Run("usageToggle");
		Run("usagePlus");
		Run("usagePlus");
		Assert.Equal("3x Used", Text("used").text);
		// After that change useSome shows "1" with its mark on; useAll then keeps p1's three
		// copies and empties that text.
		Assert.Equal("1", Text("useSome").text);
		Assert.True(Text("useSome_").enabled);
		Run("useAll");
		Assert.Equal(3, PlayerPrefs.GetInt("p1used"));
		Assert.Equal("", Text("useSome").text);
		// Toggling a card off and on leaves one copy.
		Run("usageToggle");
		Run("usageToggle");
		Assert.Equal("1x Used", Text("used").text);

		Run("ToggleAutoWalkOption");
		// Turning auto walk on shows its text at full alpha and saves autowalk as 1.
		Assert.Equal(1f, Text("AutoWalkOptionText").color.a);
		Assert.Equal(1, PlayerPrefs.GetInt("autowalk"));
		Run("changeStartLife -3");
		// 20 lowered by 3 gives 17.
		Assert.Equal("17", Text("StartLifeHP").text);
	}

	[Fact]
	public void P1AndP45ShowTheirCounters() {
		Start(("p1used", 1));
		Run("wandern");
		// p1 brings up pressure counters: +1, +1, -1 leaves 1.
		Assert.Equal("Pressure Counters", Text("CustomCounterText").text);
		Run("addCustomCounter 1");
		Run("addCustomCounter 1");
		Run("addCustomCounter -1");
		Assert.Equal("1", Text("CustomCounterErgebnis").text);

		PlayerPrefs.SetInt("p1used", 0);
		PlayerPrefs.SetInt("p45used", 1);
		Run("wandern");
		Assert.Equal("Scroll Counters", Text("CustomCounterText").text);
		// p45 uses scroll counters and starts again from 0; p2, a plane without counters, hides
		// the panel.
		Assert.Equal("0", Text("CustomCounterErgebnis").text);
		PlayerPrefs.SetInt("p2used", 1);
		PlayerPrefs.SetInt("p45used", 0);
		Run("wandern");
		Assert.False(Shown("CustomCounter"));
	}

	[Fact]
	public void LeavingPh1OffersFivePlanesToChooseFrom() {
		Start(("ph1used", 1));
		Run("wandern");
		Assert.Equal("ph1", Card("Plane"));
		PlayerPrefs.SetInt("ph1used", 0);
		for (int i = 2; i <= 4; i++) { PlayerPrefs.SetInt("p" + i + "used", 1); }
		Run("wandern");
		// Leaving ph1 fills its five slots from p2 to p4, the planes in use; choosing slot 3 puts
		// that plane on the table and hides the panel.
		Assert.All(new[] { 1, 2, 3, 4, 5 }, i => Assert.Matches("^p[2-4]$", Card("CustomEffectPlane" + i)));
		string chosen = Card("CustomEffectPlane3");
		Run("choosePlaneCustomEffectPH1 3");
		Assert.Equal(chosen, Card("Plane"));
		Assert.False(Shown("CustomEffectPH1"));
	}

	[Fact]
	public void LeavingPh4RevealsAnOrdinaryPlane() {
		Start(("ph4used", 1));
		Run("wandern");
		PlayerPrefs.SetInt("ph4used", 0);
		PlayerPrefs.SetInt("p9used", 1);
		PlayerPrefs.SetInt("p3used", 1);
		Run("wandern");
		Assert.True(Shown("CustomEffectPH4"));
		// With p9 and p3 in use, leaving ph4 shows p3 in the panel's single slot.
		Assert.Equal("p3", Card("CustomEffectPlane1"));
	}

	[Fact]
	public void NewGameKeepsTheSettings() {
		Start();
		Run("goToPlanarDeck");
		Run("changeStartLife 5");
		Run("ToggleAutoWalkOption");
		Run("hidePlanarDeck");
		Run("incrHealth 0");
		Run("reset");
		// The start life raised by 5 gives every player 25 after reset, so player 0's extra life
		// is gone while autowalk stays 1.
		Assert.Equal("25", Text("Spieler0HP").text);
		Assert.Equal("25", Text("Spieler4HP").text);
		Assert.Equal(1, PlayerPrefs.GetInt("autowalk"));
	}

	[Fact]
	public void BackKeyClosesTheTopScreenElseMovesTheAppToTheBack() {
		Start();
		Run("goToPlanarDeck");
		Run("openARCSettings");
		Run("goToDLC");
		// Each back closes the top screen in turn: DLC, then scheme settings, then the deck
		// editor; with nothing left open, back calls moveTaskToBack, which shows in Run's output.
		Run("back");
		Assert.False(Shown("Canvas4DLC"));
		Assert.True(Shown("Canvas5ARCSettings"));
		Run("back");
		Assert.False(Shown("Canvas5ARCSettings"));
		Assert.True(Shown("Canvas3"));
		Run("back");
		Assert.False(Shown("Canvas3"));
		Assert.Contains("currentActivity.moveTaskToBack(True)", Run("back"));
	}

	[Fact]
	public void BuyProOpensTheStorePage() {
		Start();
		// The store link is checked in the printed OpenURL line.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.PlanechasePro", Run("buyProLink"));
	}
}
