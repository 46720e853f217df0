// The engine's scenes, built in code in place of the engine's scene files: the objects that the
// scripts find by name, with the components they get from them, and the inspector's field values.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every object gets the exact name a script finds it by, and roots are added without a parent, so
/// Host prints them under their bare names.
/// </summary>
public static class Scenes {

	/// <summary>
	/// "disclaimer" builds the single disclaimer object; any other name builds the whole main
	/// scene.
	/// </summary>
	public static void Build(string name) {
		if (name == "disclaimer") {
			// RemoveDisclaimer sits on the same object as the text, so the removeDisclaimer
			// command finds it while the disclaimer is shown.
			add("Disclaimer", null, typeof(Text), typeof(RemoveDisclaimer)).GetComponent<Text>().text = "Disclaimer";
			return;
		}

		// The PlanechaseLogic fields set below take the place of the references the inspector
		// would hold.
		PlanechaseLogic logic = add("PlanechaseLogic", null).AddComponent<PlanechaseLogic>();
		foreach (string s in new[] { "Spieler", "Würfeln", "Münze" }) { add(s, null, typeof(AudioSource)); }
		add("MünzeErgebnis", null, typeof(Text), typeof(Animator));
		add("WürfelErgebnis", null, typeof(Text));
		add("PlaneContainer", null, typeof(Animator), typeof(AudioSource));
		// Plane and its borders share a resting scale of 0.8 and an offset of 44 upward; the tests
		// expect 0.8 again after the enlarged view.
		GameObject plane = add("Plane", null, typeof(Image), typeof(Shadow));
		GameObject borders = add("PlaneBorders", null);
		foreach (GameObject go in new[] { plane, borders }) {
			go.transform.localScale = new Vector3(0.8f, 0.8f, 1);
			go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 44f);
		}
		add("Wandern", null, typeof(Image));
		add("WandernBig", null);
		add("BlackPlaneBG", null);
		add("LastPlaneImage", null, typeof(Image));
		add("LastPlaneText", null, typeof(Text)).GetComponent<Text>().text = "Last Plane";
		// The four counter-mode images, ModularPoisonImage to ModularErfahrungImage, all start
		// disabled.
		foreach (string s in new[] { "Poison", "Energy", "Toggle", "Erfahrung" }) { add("Modular" + s + "Image", null, typeof(Image)).GetComponent<Image>().enabled = false; }
		add("ModularText", null, typeof(Text));

		logic.canvas1 = add("Canvas1", null);
		logic.canvas2 = add("Canvas2", null);
		logic.Canvas6ARC = add("Canvas6ARC", null);
		// Each game layout has its own players.
		foreach (GameObject canvas in new[] { logic.canvas1, logic.canvas2, logic.Canvas6ARC }) {
			// Five players, Spieler0 to Spieler4, in each of the three layouts, 15 in all; their
			// children repeat the same names, so only the canvas in the path tells them apart.
			for (int i = 0; i < 5; i++) {
				GameObject player = add("Spieler" + i, canvas);
				add("Spieler" + i + "HP", player, typeof(Text));
				// Poison starts as the text "0", while energy and experience start with both image
				// and text disabled.
				add("Spieler" + i + "Poison", player, typeof(Text)).GetComponent<Text>().text = "0";
				foreach (string s in new[] { "Energy", "Erfahrung" }) {
					add("Spieler" + i + s + "Image", player, typeof(Image)).GetComponent<Image>().enabled = false;
					add("Spieler" + i + s, player, typeof(Text)).GetComponent<Text>().enabled = false;
				}
			}
		}
		// The phone menu starts folded, as enableMenue 0 takes it to be.
		foreach (string s in new[] { "Gift", "EnergieMode", "Erfahrung", "Toggle", "PlanarDeckCanvas2" }) { add(s, logic.canvas2).transform.localScale = new Vector3(0f, 0f, 0f); }

		logic.canvas3 = add("Canvas3", null);
		// The deck editor opens on the first card, so its sprite is loaded up front.
		add("UsagePlane", logic.canvas3, typeof(Image)).GetComponent<Image>().sprite = Resources.Load<Sprite>("p1");
		// StartLifeHP is made here and again under Canvas5ARCSettings: two objects with one name
		// and different paths.
		foreach (string s in new[] { "useAll_", "useNone_", "useSome_", "used", "XvonY", "useSome", "AutoWalkOptionText", "StartLifeHP", "PlayARCText" }) { add(s, logic.canvas3, typeof(Text)); }
		add("usageYes", logic.canvas3);
		add("usageNo", logic.canvas3);
		// PlayARC carries the Button that Host checks before switchToARC may run.
		add("PlayARC", logic.canvas3, typeof(Button));
		add("PlayARCImage", logic.canvas3, typeof(Image));

		logic.Canvas4DLC = add("Canvas4DLC", null);
		// The DLC screen, like the scheme settings below, starts inactive, so its buttons can't be
		// pressed until a script shows it.
		logic.Canvas4DLC.SetActive(false);
		// Per pack: Download and Deinstall, each with a button, icon and text, plus an Installed
		// image, 7 objects per pack; the button names are those in Host's table.
		foreach (string pack in new[] { "ARC", "ARCNB" }) {
			foreach (string s in new[] { "Download", "Deinstall" }) {
				add(pack + s, logic.Canvas4DLC, typeof(Button));
				add(pack + s + "Icon", logic.Canvas4DLC, typeof(Image));
				add(pack + s + "Text", logic.Canvas4DLC, typeof(Text));
			}
			add(pack + "Installed", logic.Canvas4DLC, typeof(Image));
		}
		add("DownloadingText", logic.Canvas4DLC, typeof(Text));
		add("BuyProImage", logic.Canvas4DLC, typeof(Image));
		add("BuyProText", logic.Canvas4DLC, typeof(Text)).GetComponent<Text>().text = "Buy Pro";
		// The plain pack title; the tests expect exactly this text once Pro is on.
		add("ArchenemyNB", logic.Canvas4DLC, typeof(Text)).GetComponent<Text>().text = "Archenemy: Nicol Bolas";

		logic.Canvas5ARCSettings = add("Canvas5ARCSettings", null);
		logic.Canvas5ARCSettings.SetActive(false);
		// One image per player, Spieler0ARC to Spieler4ARC.
		for (int i = 0; i < 5; i++) { add("Spieler" + i + "ARC", logic.Canvas5ARCSettings, typeof(Image)); }
		add("StartLifeHP", logic.Canvas5ARCSettings, typeof(Text));
		add("StartLifeARCHP", logic.Canvas5ARCSettings, typeof(Text));

		logic.blackPlaneBGARC = add("BlackPlaneBGARC", logic.Canvas6ARC);
		logic.schemeBig = add("SchemeBig", logic.Canvas6ARC);

		logic.customCounterGO = add("CustomCounter", null, typeof(AudioSource));
		add("CustomCounterText", logic.customCounterGO, typeof(Text));
		add("CustomCounterErgebnis", logic.customCounterGO, typeof(Text));
		// Each effect panel holds as many plane images as that effect fills: three, five and one.
		logic.customEffectP9 = effect("CustomEffectP9", 3);
		logic.customEffectPH1 = effect("CustomEffectPH1", 5);
		logic.customEffectPH4 = effect("CustomEffectPH4", 1);
		// All counter and effect panels start inactive.
		foreach (GameObject panel in new[] { logic.customCounterGO, logic.customEffectP9, logic.customEffectPH1, logic.customEffectPH4 }) { panel.SetActive(false); }

		add("SwipeTip", null, typeof(Image));
		// RemoveSwipeTip sits on its own button object, apart from the tip's image.
		add("SwipeTipButton", null, typeof(RemoveSwipeTip));

		// Card backs get blank named sprites, which the tests read back as "ARCCardback" and
		// "PLCCardback".
		logic.ARCCardback = placeholder("ARCCardback");
		logic.PLCCardback = placeholder("PLCCardback");
	}

	static GameObject add(string name, GameObject parent, params Type[] components) {
		// Each type in components is added at creation; with no parent the object stays a root.
		GameObject go = new GameObject(name, components);
		if (parent != null) { go.transform.SetParent(parent.transform); }
		return go;
	}

	// A panel with the planes that a plane's effect shows.
	static GameObject effect(string name, int planes) {
		// Images are numbered from 1, CustomEffectPlane1 to CustomEffectPlaneN, so tests can
		// address a slot by its number.
		GameObject panel = add(name, null);
		for (int i = 1; i <= planes; i++) { add("CustomEffectPlane" + i, panel, typeof(Image)); }
		return panel;
	}

	// Missing art: a blank sprite under the card back's name.
	static Sprite placeholder(string name) {
		// Texture and sprite both carry the name, so Host's spriteName gives it whichever it
		// reads; the sprite covers the whole 1×1 texture with its pivot in the centre.
		Sprite spr = Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		spr.name = name;
		return spr;
	}
}
