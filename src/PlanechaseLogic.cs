/*
 * Runs one game screen that tracks life, poison, energy and experience counters for player slots 0
 * to 4, and draws either planes from a weighted random deck or scheme cards from image files on
 * disk. UI controls call the public methods. State is split between private fields (counters, mode
 * flags, the planar deck, the last plane) and PlayerPrefs keys such as "p{n}used", "ph{n}used",
 * "startLife", "UseArchenemy" and "Player{n}disabled", which outlive a scene reload. Start repairs
 * and reads those keys, builds the deck, draws once and then picks which view to show. A plane
 * draw runs wandern, then wanderTo, then the custom counter and effect checks, while scheme mode
 * goes through nextScheme instead. The download section compares two fixed file lists with folders
 * under persistentDataPath, fetches missing files in parallel coroutines and keeps only files
 * whose byte count matches the size table.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.IO;

public class PlanechaseLogic : MonoBehaviour {

	/// <summary>
	/// Selects Pro behaviour: nextScheme draws from every file in three folders instead of the
	/// fixed base list, and checkForArchenemyNB and goToDLC use it to decide whether the second
	/// card set is offered.
	/// </summary>
	public bool isPro;
	/// <summary>
	/// Looked up by name in Start; würfeln activates it on a roll of 6 when autoWalk is off,
	/// instead of walking at once.
	/// </summary>
	private GameObject wanderObj;

	/// <summary>
	/// canvas1, canvas2 and Canvas6ARC are the three game views, and incrHealth, decrHealth and
	/// refreshHP do nothing unless one of them is active. canvas3 is the deck settings panel,
	/// Canvas4DLC the download panel and Canvas5ARCSettings the scheme setup; Update closes them in
	/// the order Canvas4DLC, Canvas5ARCSettings, canvas3 when Escape is pressed.
	/// </summary>
	public GameObject canvas1;
	public GameObject canvas2;
	public GameObject canvas3;
	public GameObject Canvas4DLC;
	public GameObject Canvas5ARCSettings;
	public GameObject Canvas6ARC;

	/// <summary>
	/// Dark backdrops placed behind the enlarged card. blackPlaneBG is looked up again by name in
	/// Start and then deactivated, so from then on only the stored reference reaches it;
	/// blackPlaneBGARC and schemeBig keep the assigned references.
	/// </summary>
	public GameObject blackPlaneBG;
	public GameObject blackPlaneBGARC;
	public GameObject schemeBig;

	/// <summary>
	/// One flag shared by toggleBigPlane and toggleBigPlaneARC; each call flips it and applies the
	/// enlarged or normal layout.
	/// </summary>
	private bool bigplane;

	/// <summary>
	/// Life totals for slots 0 to 4. Start sets them all from "startLife" and, in scheme mode,
	/// gives the slot in "ARCchosen" the value of "startLifeARC". The slot number is also part of
	/// the text object name, e.g. slot 2 writes to "Spieler2HP".
	/// </summary>
	public int player1HP;
	public int player2HP;
	public int player3HP;
	public int player4HP;
	public int player0HP;
	/// <summary>
	/// At most one of modusPoison, modusEnergy, modusToggle and modusErfahrung is true at a time:
	/// each mode method clears the other three before flipping its own, and changeModus clears all
	/// four. choosePlayer reads them to decide what a tap on a player does.
	/// </summary>
	private bool modusPoison;
	/// <summary>
	/// Poison counters start at 0 in Start and are only ever raised, by choosePlayer in poison
	/// mode.
	/// </summary>
	private int player0Poison;
	private int player1Poison;
	private int player2Poison;
	private int player3Poison;
	private int player4Poison;
	private bool modusEnergy;
	/// <summary>
	/// Energy counters are raised by choosePlayer in energy mode and lowered by decreaseEnergy,
	/// which hides the display once a value reaches 0 or less.
	/// </summary>
	private int player0Energy;
	private int player1Energy;
	private int player2Energy;
	private int player3Energy;
	private int player4Energy;
	private bool modusToggle;
	private bool modusErfahrung;
	/// <summary>
	/// Erfahrung counters start at 0 in Start and are only raised, by choosePlayer in Erfahrung
	/// mode.
	/// </summary>
	private int player0Erfahrung;
	private int player1Erfahrung;
	private int player2Erfahrung;
	private int player3Erfahrung;
	private int player4Erfahrung;
	/// <summary>
	/// Together with lookatphen this picks the entry the deck panel shows: lookatphen false means
	/// key "p{lookatWhichUsed}" with a range of 1 to 78, true means "ph{lookatWhichUsed}" with a
	/// range of 1 to 8.
	/// </summary>
	private int lookatWhichUsed;
	private bool lookatphen;
	/// <summary>
	/// Value of the plane-specific counter; wanderTo and choosePlaneCustomEffectPH1 set it back to
	/// 0 on every plane change.
	/// </summary>
	private int customCounter;
	/// <summary>
	/// Resource name of the shown plane, such as "p12" or "ph3", or empty while the card back is
	/// shown. Only wanderTo and choosePlaneCustomEffectPH1 set it to a plane, so nextScheme leaves
	/// it unchanged.
	/// </summary>
	private string currentPlane;
	/// <summary>
	/// Counter panel shown only while the plane is "p1" or "p45" (see checkIfCustomCounter).
	/// </summary>
	public GameObject customCounterGO;
	public GameObject customEffectP9;
	public GameObject customEffectPH1;
	public GameObject customEffectPH4;
	/// <summary>
	/// Five plane names drawn for the "ph1" effect. The plane shown in container
	/// "CustomEffectPlane{j}" is stored at index j - 1, which choosePlaneCustomEffectPH1 reads back
	/// from a container number.
	/// </summary>
	private string[] customEffectPH1planeIDs;

	/// <summary>
	/// File names of the base scheme set. checkForArchenemy looks for each one under
	/// persistentDataPath + "/ARC/", and the non-Pro nextScheme picks from this array by index.
	/// </summary>
	public string[] ArchenemyCards = new string[] {"imprison-this-insolent-wretch.jpg","drench-the-soil-in-their-blood.jpg","your-inescapable-doom.jpg","perhaps-youve-met-my-cohort.jpg","plots-that-span-centuries.jpg","your-will-is-not-your-own.jpg","your-puny-minds-cannot-fathom.jpg","your-fate-is-thrice-sealed.jpg","which-of-you-burns-brightest.jpg","the-very-soil-shall-shake.jpg","tooth-claw-and-tail.jpg","surrender-your-thoughts.jpg","rotted-ones-lay-siege.jpg","roots-of-all-evil.jpg","realms-befitting-my-majesty.jpg","the-pieces-are-coming-together.jpg","only-blood-ends-your-nightmares.jpg","nothing-can-stop-me-now.jpg","nature-shields-its-own.jpg","nature-demands-an-offering.jpg","my-wish-is-your-command.jpg","my-undead-horde-awakens.jpg","my-genius-knows-no-bounds.jpg","my-crushing-masterstroke.jpg","mortal-flesh-is-weak.jpg","may-civilization-collapse.jpg","look-skyward-and-despair.jpg","know-naught-but-fire.jpg","the-iron-guardian-stirs.jpg","introductions-are-in-order.jpg","into-the-earthen-maw.jpg","ignite-the-cloneforge.jpg","i-know-all-i-see-all.jpg","i-delight-in-your-convulsions.jpg","i-call-on-the-ancient-magics.jpg","i-bask-in-your-silent-awe.jpg","feed-the-machine.jpg","the-fate-of-the-flammable.jpg","evil-comes-to-fruition.jpg","every-last-vestige-shall-rot.jpg","every-hope-shall-vanish.jpg","embrace-my-diabolical-vision.jpg","a-display-of-my-dark-power.jpg","the-dead-shall-serve.jpg","dance-pathetic-marionette.jpg","choose-your-champion.jpg","behold-the-power-of-destruction.jpg","approach-my-molten-realm.jpg","all-shall-smolder-in-my-wake.jpg","all-in-good-time.jpg"};
	/// <summary>
	/// Each row pairs a file name with its expected byte count, stored as a string.
	/// getSizeToDownload parses the count, and downloadImg writes a file only if the received byte
	/// count equals it exactly.
	/// </summary>
	public string[,] ArchenemyCardsSizes = new string[,] { { "imprison-this-insolent-wretch.jpg", "840963" }, { "drench-the-soil-in-their-blood.jpg", "862253" }, { "your-inescapable-doom.jpg", "868470" }, { "perhaps-youve-met-my-cohort.jpg", "683774" }, { "plots-that-span-centuries.jpg", "767861" }, { "your-will-is-not-your-own.jpg", "712281" }, { "your-puny-minds-cannot-fathom.jpg", "741547" }, { "your-fate-is-thrice-sealed.jpg", "655677" }, { "which-of-you-burns-brightest.jpg", "660212" }, { "the-very-soil-shall-shake.jpg", "676817" }, { "tooth-claw-and-tail.jpg", "660344" }, { "surrender-your-thoughts.jpg", "663791" }, { "rotted-ones-lay-siege.jpg", "658246" }, { "roots-of-all-evil.jpg", "691954" }, { "realms-befitting-my-majesty.jpg", "723409" }, { "the-pieces-are-coming-together.jpg", "749342" }, { "only-blood-ends-your-nightmares.jpg", "711382" }, { "nothing-can-stop-me-now.jpg", "783048" }, { "nature-shields-its-own.jpg", "722206" }, { "nature-demands-an-offering.jpg", "683133" }, { "my-wish-is-your-command.jpg", "712259" }, { "my-undead-horde-awakens.jpg", "712659" }, { "my-genius-knows-no-bounds.jpg", "639377" }, { "my-crushing-masterstroke.jpg", "735280" }, { "mortal-flesh-is-weak.jpg", "655895" }, { "may-civilization-collapse.jpg", "666287" }, { "look-skyward-and-despair.jpg", "614414" }, { "know-naught-but-fire.jpg", "625168" }, { "the-iron-guardian-stirs.jpg", "683004" }, { "introductions-are-in-order.jpg", "672645" }, { "into-the-earthen-maw.jpg", "757288" }, { "ignite-the-cloneforge.jpg", "708115" }, { "i-know-all-i-see-all.jpg", "718956" }, { "i-delight-in-your-convulsions.jpg", "697499" }, { "i-call-on-the-ancient-magics.jpg", "689274" }, { "i-bask-in-your-silent-awe.jpg", "697775" }, { "feed-the-machine.jpg", "735811" }, { "the-fate-of-the-flammable.jpg", "751536" }, { "evil-comes-to-fruition.jpg", "686145" }, { "every-last-vestige-shall-rot.jpg", "738781" }, { "every-hope-shall-vanish.jpg", "593622" }, { "embrace-my-diabolical-vision.jpg", "703788" }, { "a-display-of-my-dark-power.jpg", "702074" }, { "the-dead-shall-serve.jpg", "744729" }, { "dance-pathetic-marionette.jpg", "678391" }, { "choose-your-champion.jpg", "672997" }, { "behold-the-power-of-destruction.jpg", "715108" }, { "approach-my-molten-realm.jpg", "643008" }, { "all-shall-smolder-in-my-wake.jpg", "677406" }, { "all-in-good-time.jpg", "684397" } };
	/// <summary>
	/// File names of the second scheme set, which checkForArchenemyNB looks for under
	/// persistentDataPath + "/ARCNB/".
	/// </summary>
	public string[] ArchenemyNBCards = new string[] {"a-reckoning-approaches.jpg","because-i-have-willed-it.jpg","behold-my-grandeur.jpg","bow-to-my-command.jpg","choose-your-demise.jpg","delight-in-the-hunt.jpg","every-dream-a-nightmare.jpg","for-each-of-you-a-gift.jpg","know-evil.jpg","make-yourself-useful.jpg","my-forces-are-innumerable.jpg","my-laughter-echoes.jpg","no-one-will-hear-your-cries.jpg","pay-tribute-to-me.jpg","power-without-equal.jpg","the-mighty-will-fall.jpg","there-is-no-refuge.jpg","this-world-belongs-to-me.jpg","what-s-yours-is-now-mine.jpg","when-will-you-learn.jpg"};
	/// <summary>
	/// Byte counts for the second set, read by getSizeToDownloadNB and compared exactly in
	/// downloadImgNB.
	/// </summary>
	public string[,] ArchenemyNBCardsSizes = new string[,] { { "a-reckoning-approaches.jpg", "99400" }, { "because-i-have-willed-it.jpg", "95392" }, { "behold-my-grandeur.jpg", "99850" }, { "bow-to-my-command.jpg", "112471" }, { "choose-your-demise.jpg", "95968" }, { "delight-in-the-hunt.jpg", "97495" }, { "every-dream-a-nightmare.jpg", "114632" }, { "for-each-of-you-a-gift.jpg", "116754" }, { "know-evil.jpg", "110477" }, { "make-yourself-useful.jpg", "113393" }, { "my-forces-are-innumerable.jpg", "108286" }, { "my-laughter-echoes.jpg", "101350" }, { "no-one-will-hear-your-cries.jpg", "91899" }, { "pay-tribute-to-me.jpg", "112407" }, { "power-without-equal.jpg", "87578" }, { "the-mighty-will-fall.jpg", "99691" }, { "there-is-no-refuge.jpg", "112411" }, { "this-world-belongs-to-me.jpg", "85947" }, { "what-s-yours-is-now-mine.jpg", "102314" }, { "when-will-you-learn.jpg", "104094" } };

	/// <summary>
	/// Card backs put on the "Plane" image when a mode starts, or when it is re-entered after a
	/// mode switch, before any card is drawn.
	/// </summary>
	public Sprite ARCCardback;
	public Sprite PLCCardback;

	/// <summary>
	/// Reset to false when a download batch starts. Any coroutine that gets a wrong byte count sets
	/// it to true. From then on, every coroutine of that batch that finishes writes the error text,
	/// and both sets' coroutines share this one flag.
	/// </summary>
	private bool downloadError;

	/// <summary>
	/// Draw pile of plane names. Each name appears as many times as its "used" count, a draw
	/// removes one copy, and resetPlanarDeck rebuilds the whole pile, so any earlier removals are
	/// undone.
	/// </summary>
	private ArrayList planarDeck;
	/// <summary>
	/// Copy of the "autowalk" preference, kept in step by ToggleAutoWalkOption.
	/// </summary>
	private bool autoWalk;
	/// <summary>
	/// Set by switchToARC and switchToPLC. Whichever of hidePlanarDeck or closeARCSettings runs
	/// next clears it and puts that mode's card back on the "Plane" image.
	/// </summary>
	private bool resetToCardBack;
	/// <summary>
	/// One step of history: wandern stores the plane being left here, and previousPlane uses it
	/// once and then clears it.
	/// </summary>
	private string previousPlaneName;
	/// <summary>
	/// Names still missing on disk, rebuilt from scratch by every checkForArchenemy or
	/// checkForArchenemyNB call; the download methods and deinstall read these lists.
	/// </summary>
	private ArrayList ArchenemyCardsToLoad;
	private ArrayList ArchenemyNBCardsToLoad;
	/// <summary>
	/// Sprite built at runtime for the current scheme card; nextScheme destroys it and its texture
	/// when it replaces them.
	/// </summary>
	private Sprite schemeSprite;

	// Use this for initialization
	void Start () {
		// Start runs when the scene loads, and again after reset reloads it. It repairs stored
		// settings before anything reads them, builds the deck and draws once, then picks the view
		// and writes every HP text. Turning off the sleep timeout keeps the screen lit during
		// play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// A saved scheme mode is dropped if neither card set is complete on disk, since each check
		// returns true only when every file of its list exists.
		if (PlayerPrefs.GetInt("UseArchenemy") == 1) {
			if(!checkForArchenemy() && !checkForArchenemyNB()){ PlayerPrefs.SetInt("UseArchenemy", 0); }
		}

		// GameObject.Find only returns active objects, so "Wandern" and "BlackPlaneBG" must be
		// active when the scene loads. The reference is kept because after SetActive(false) a
		// later Find could no longer reach the object.
		wanderObj = GameObject.Find ("Wandern");
		blackPlaneBG = GameObject.Find ("BlackPlaneBG");
		blackPlaneBG.SetActive (false);
		blackPlaneBGARC.SetActive (false);

		bigplane = false;

		if (PlayerPrefs.GetInt ("autowalk") == 1) { autoWalk = true; } else { autoWalk = false; }

		// If every p and ph usage count is 0 the deck would be empty, so useAll sets each count to
		// 1 before the deck is built.
		bool nothingUsed = true;
		for (int i = 1; i <= 78; i++)
		{
			if(PlayerPrefs.GetInt("p" + i + "used") >= 1) { nothingUsed = false; }
		}
		for (int i = 1; i <= 8; i++)
		{
			if(PlayerPrefs.GetInt("ph" + i + "used") >= 1) { nothingUsed = false; }
		}
		if(nothingUsed){ useAll(); }

		// The deck is built after the usage repair, so the wandern call below has at least one
		// card to draw in plane mode.
		resetPlanarDeck ();
		currentPlane = string.Empty;
		previousPlaneName = string.Empty;

		// Both panels start hidden; checkIfCustomCounter inside wanderTo shows the counter panel
		// again if the drawn plane needs it.
		customCounterGO.SetActive (false);
		customEffectP9.SetActive (false);

		// In plane mode this draws and shows a first plane. In scheme mode wandern calls
		// nextScheme instead and returns.
		wandern ();

		// GetInt returns 0 for a missing key, so 0 counts as unset and becomes 20. A start life of
		// 0 therefore cannot be kept; the same rule gives "startLifeARC" a default of 40.
		if (PlayerPrefs.GetInt ("startLife") == 0) {
			PlayerPrefs.SetInt("startLife", 20);
		}
		player0HP = PlayerPrefs.GetInt ("startLife");
		player1HP = PlayerPrefs.GetInt ("startLife");
		player2HP = PlayerPrefs.GetInt ("startLife");
		player3HP = PlayerPrefs.GetInt ("startLife");
		player4HP = PlayerPrefs.GetInt ("startLife");

		if (PlayerPrefs.GetInt ("UseArchenemy") == 1) {
			if (PlayerPrefs.GetInt ("startLifeARC") == 0) { PlayerPrefs.SetInt ("startLifeARC", 40); }
			// "ARCchosen" is also 0 when unset, so without a choice slot 0 gets the scheme life;
			// values outside 0 to 4 change no slot.
			if (PlayerPrefs.GetInt ("ARCchosen") == 0) { player0HP = PlayerPrefs.GetInt ("startLifeARC"); }
			if (PlayerPrefs.GetInt ("ARCchosen") == 1) { player1HP = PlayerPrefs.GetInt ("startLifeARC"); }
			if (PlayerPrefs.GetInt ("ARCchosen") == 2) { player2HP = PlayerPrefs.GetInt ("startLifeARC"); }
			if (PlayerPrefs.GetInt ("ARCchosen") == 3) { player3HP = PlayerPrefs.GetInt ("startLifeARC"); }
			if (PlayerPrefs.GetInt ("ARCchosen") == 4) { player4HP = PlayerPrefs.GetInt ("startLifeARC"); }
		}

		modusPoison = false;
		player0Poison = 0;
		player1Poison = 0;
		player2Poison = 0;
		player3Poison = 0;
		player4Poison = 0;

		modusEnergy = false;
		player0Energy = 0;
		player1Energy = 0;
		player2Energy = 0;
		player3Energy = 0;
		player4Energy = 0;

		modusToggle = false;

		modusErfahrung = false;
		player0Erfahrung = 0;
		player1Erfahrung = 0;
		player2Erfahrung = 0;
		player3Erfahrung = 0;
		player4Erfahrung = 0;

		// The large walk control and the large scheme image are parked far off-screen; the
		// big-card toggles move them to (0, 0) and back.
		GameObject.Find("WandernBig").GetComponent<RectTransform>().anchoredPosition = new Vector2 (2000f, 2000f);
		schemeBig.GetComponent<RectTransform>().anchoredPosition = new Vector2 (2000f, 2000f);
		canvas3.SetActive (false);

		lookatWhichUsed = 1;
		lookatphen = false;
		customCounter = 0;
		resetToCardBack = false;

		// In the alternate view, the optional buttons are hidden by scaling them to zero instead
		// of deactivating them, so menue can still find them by name later to show them again.
		if (PlayerPrefs.GetInt ("PreferSmartphone") == 1) {
			canvas1.SetActive (false);
			canvas2.SetActive (true);
			Canvas6ARC.SetActive (false);

			if(PlayerPrefs.GetInt("enableMenue") == 0){
				GameObject.Find("Gift").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				GameObject.Find("EnergieMode").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				GameObject.Find("Erfahrung").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				GameObject.Find("Toggle").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				GameObject.Find("PlanarDeckCanvas2").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
			}else{
				GameObject.Find("Gift").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				GameObject.Find("EnergieMode").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				GameObject.Find("Erfahrung").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				GameObject.Find("Toggle").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				GameObject.Find("PlanarDeckCanvas2").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			}
		} else {
			canvas2.SetActive (false);

			if(PlayerPrefs.GetInt("UseArchenemy") != 1){
				// canvas1 is activated before "Plane" is looked up, because Find only reaches
				// objects in an active hierarchy.
				canvas1.SetActive (true);
				Canvas6ARC.SetActive (false);
				// The plane drawn by wandern above is covered by the card back and currentPlane is
				// cleared, so play starts face down. The drawn card stays out of planarDeck until
				// the next rebuild.
				GameObject.Find ("Plane").GetComponent<Image> ().sprite = PLCCardback;
				currentPlane = string.Empty;
			}else{
				Canvas6ARC.SetActive (true);
				canvas1.SetActive (false);
				// In scheme mode the card back also covers the scheme that nextScheme showed
				// during wandern.
				GameObject.Find ("Plane").GetComponent<Image> ().sprite = ARCCardback;
			}
		}

		// Disabled slots are scaled to zero, not deactivated, so choosePlayer in toggle mode can
		// still find them and restore scale 1.
		if (PlayerPrefs.GetInt ("Player0disabled") == 1) { GameObject.Find ("Spieler0").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler0").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player1disabled") == 1) { GameObject.Find ("Spieler1").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler1").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player2disabled") == 1) { GameObject.Find ("Spieler2").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler2").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player3disabled") == 1) { GameObject.Find ("Spieler3").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler3").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player4disabled") == 1) { GameObject.Find ("Spieler4").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler4").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }

		// Each increment is paired with a decrement, so every HP value ends unchanged while both
		// calls write it into its text object. At this point one of the three game views is always
		// active, so the early return in these methods does not fire.
		incrHealth (0);
		decrHealth (0);
		incrHealth (1);
		decrHealth (1);
		incrHealth (2);
		decrHealth (2);
		incrHealth (3);
		decrHealth (3);
		incrHealth (4);
		decrHealth (4);
	}

	void Update () {
		// Escape closes the topmost panel in the order DLC, scheme settings, deck settings. With
		// none open it calls the Android activity's moveTaskToBack, so this branch needs the
		// Android player.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Canvas4DLC.activeSelf) {
				closeDLC ();
			} else if (Canvas5ARCSettings.activeSelf) {
				closeARCSettings ();
			} else if (canvas3.activeSelf) {
				hidePlanarDeck ();
			} else {
				AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
				activity.Call<bool> ("moveTaskToBack", true);
			}
		}
	}

	/*
	 *  =============== GENERAL METHODS ======================
	 */


	// ================= MAIN MENUE ==========================
	public void würfeln(){
	
		// Rolls one six-faced die. A 1 plays the effect animation and sound and runs the p9 check,
		// a 6 walks or offers the walk, and every roll clears the coin result.
		GameObject.Find ("Würfeln").GetComponent<AudioSource> ().Play ();

		// Integer Random.Range excludes its upper bound, so res is 1 to 6 with equal chance.
		int res = UnityEngine.Random.Range(1, 7);
		string s = string.Empty;

		if (res == 1) { s = "\r\n<size=35>(effect)</size>"; }
		if (res == 6) { s = "\r\n<size=35>(walk)</size>"; }

		GameObject.Find ("WürfelErgebnis").GetComponent<Text> ().text = "Result: " + res + s;
		if(res == 1) { GameObject.Find ("PlaneContainer").GetComponent<Animator> ().SetTrigger ("Wub");
			           GameObject.Find ("PlaneContainer").GetComponent<AudioSource> ().Play ();
			           // checkIfCustomActivatedEffect only acts when currentPlane is "p9"; on
			           // other planes a 1 just plays the animation and sound.
			           checkIfCustomActivatedEffect(); }

		// With autoWalk off, a 6 only activates wanderObj, and the plane stays until wandern is
		// called some other way.
		if (res == 6) { if(autoWalk){ wandern(); }else{ wanderObj.SetActive( true ); } }

		GameObject.Find ("MünzeErgebnis").GetComponent<Text> ().text = string.Empty;

	}

	/// <summary>
	/// Draws a random plane from planarDeck and shows it through wanderTo, after storing the
	/// current plane as previousPlaneName.
	/// </summary>
	public void wandern(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();

		// Scheme mode draws a scheme card and leaves the plane history and the deck untouched.
		if (PlayerPrefs.GetInt ("UseArchenemy") == 1) { nextScheme (); return; }

		// With every usage count at 0 the rebuilt deck would be empty and indexing it would throw,
		// so the call becomes a no-op in that case.
		bool anyPlaneUsed = false;

		for (int i = 1; i <= 78; i++) {
			if(PlayerPrefs.GetInt("p" + i + "used") >= 1){ anyPlaneUsed = true; }
		}
		for (int i = 1; i <= 8; i++) {
			if(PlayerPrefs.GetInt("ph" + i + "used") >= 1){ anyPlaneUsed = true; }
		}

		if (!anyPlaneUsed) { return; }

		// The plane being left is stored before the new one is drawn. With no history yet (first
		// draw, or currentPlane empty) the last-plane control is shown faded.
		previousPlaneName = currentPlane;

		if (previousPlaneName.Length == 0) {
			GameObject.Find ("LastPlaneImage").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.196078431372549f);
			GameObject.Find ("LastPlaneText").GetComponent<Text> ().color = new Color (0.196078431372549f, 0.196078431372549f, 0.196078431372549f, 0.196078431372549f);
		} else {
			GameObject.Find ("LastPlaneImage").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("LastPlaneText").GetComponent<Text> ().color = new Color (0.196078431372549f, 0.196078431372549f, 0.196078431372549f, 1f);
		}

		string s = string.Empty;

		// Drawing is weighted by copies. With p3 used twice and ph1 once, the deck holds p3, p3,
		// ph1, so p3 comes up with chance 2/3. Once all copies are drawn the deck is rebuilt in
		// full.
		if(planarDeck.Count == 0){ resetPlanarDeck(); }

		int randomPlane = UnityEngine.Random.Range(0, planarDeck.Count);
		s = (string)planarDeck[randomPlane];

		// ArrayList.Remove takes out the first equal string; all copies of a name are equal, so
		// removing any one has the same effect.
		planarDeck.Remove (s);

		wanderTo (s);
	}

	/// <summary>
	/// Shows the plane whose sprite is loaded from Resources under name s, clears the coin and die
	/// texts, runs the phenomenon check and then records s as the current plane. previousPlane also
	/// calls this, in which case no card is taken from planarDeck.
	/// </summary>
	public void  wanderTo(string s){

		Sprite spr = Resources.Load<Sprite> (s);
		GameObject.Find ("Plane").GetComponent<Image>().sprite = spr;

		GameObject.Find ("MünzeErgebnis").GetComponent<Text> ().text = string.Empty;
		GameObject.Find ("WürfelErgebnis").GetComponent<Text> ().text = string.Empty;

		// checkIfCustomPhenomenonEffect reads currentPlane, which at this point still names the
		// plane shown before this call; the order of this step and the assignment below decides
		// which plane's effect opens.
		checkIfCustomPhenomenonEffect ();

		currentPlane = s;
		// The counter is zeroed before checkIfCustomCounter, whose addCustomCounter(0) call writes
		// that 0 into the display for p1 or p45.
		customCounter = 0;
		checkIfCustomCounter ();
	}

	public void münzeWerfen(){
		GameObject.Find ("Münze").GetComponent<AudioSource> ().Play ();
		// Range(0, 2) yields 0 or 1, so heads and tails each come up half the time; the die text
		// is cleared so only one result shows.
		if (UnityEngine.Random.Range(0, 2) == 1) { GameObject.Find ("MünzeErgebnis").GetComponent<Text> ().text = "Heads!"; }
		else { GameObject.Find ("MünzeErgebnis").GetComponent<Text> ().text = "Tails!"; }
		GameObject.Find ("MünzeErgebnis").GetComponent<Animator> ().SetTrigger ("Wub");
		GameObject.Find ("WürfelErgebnis").GetComponent<Text> ().text = string.Empty;
	}

	/// <summary>
	/// Switches between the alternate view (canvas2) and the standard view, and saves the choice in
	/// "PreferSmartphone" for the next Start. Entering canvas2 clears all four tap modes and their
	/// markers. Leaving it shows canvas1 or Canvas6ARC depending on "UseArchenemy". refreshHP then
	/// writes the HP values into the newly shown view.
	/// </summary>
	public void changeModus(){

		if(!canvas2.activeSelf){
			canvas2.SetActive (true);
			canvas1.SetActive (false);
			Canvas6ARC.SetActive (false);
			PlayerPrefs.SetInt("PreferSmartphone", 1);

			modusPoison = false;
			modusEnergy = false;
			modusToggle = false;
			modusErfahrung = false;
			GameObject.Find ("ModularPoisonImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularEnergyImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularToggleImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularErfahrungImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;
		}else{
			canvas2.SetActive (false);
			PlayerPrefs.SetInt("PreferSmartphone", 0);

			if(PlayerPrefs.GetInt("UseArchenemy") != 1){
				canvas1.SetActive (true);
			}else{
				Canvas6ARC.SetActive (true);
			}
		}

		refreshHP ();
	}
		
	/// <summary>
	/// Each mode method (this one, energyMode, erfahrungMode, toggleMode) first turns off the other
	/// three modes with their markers, then flips its own. Pressing the same button twice therefore
	/// returns to no mode, and "Target:" shows while a mode waits for a player tap.
	/// </summary>
	public void poison(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		if(modusEnergy){ modusEnergy = false; GameObject.Find ("ModularEnergyImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusToggle){ modusToggle = false; GameObject.Find ("ModularToggleImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusErfahrung){ modusErfahrung = false; GameObject.Find ("ModularErfahrungImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}

		if (!modusPoison) {
			modusPoison = true;
			GameObject.Find ("ModularPoisonImage").GetComponent<Image> ().enabled = true;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = "Target:";
		} else {
			modusPoison = false;
			GameObject.Find ("ModularPoisonImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;
		}
	}

	/// <summary>
	/// Same pattern as poison, for the energy mode.
	/// </summary>
	public void energyMode(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		if(modusPoison){ modusPoison = false; GameObject.Find ("ModularPoisonImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusToggle){ modusToggle = false; GameObject.Find ("ModularToggleImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusErfahrung){ modusErfahrung = false; GameObject.Find ("ModularErfahrungImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}

		if (!modusEnergy) {
			modusEnergy = true;
			GameObject.Find ("ModularEnergyImage").GetComponent<Image> ().enabled = true;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = "Target:";
		} else {
			modusEnergy = false;
			GameObject.Find ("ModularEnergyImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;
		}
	}

	/// <summary>
	/// Same pattern as poison, for the Erfahrung mode.
	/// </summary>
	public void erfahrungMode(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		if(modusEnergy){ modusEnergy = false; GameObject.Find ("ModularEnergyImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusPoison){ modusPoison = false; GameObject.Find ("ModularPoisonImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusToggle){ modusToggle = false; GameObject.Find ("ModularToggleImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}

		if (!modusErfahrung) {
			modusErfahrung = true;
			GameObject.Find ("ModularErfahrungImage").GetComponent<Image> ().enabled = true;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = "Target:";
		} else {
			modusErfahrung = false;
			GameObject.Find ("ModularErfahrungImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;
		}
	}

	/// <summary>
	/// Same pattern as poison, for the mode that enables or disables player slots.
	/// </summary>
	public void toggleMode(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		if(modusEnergy){ modusEnergy = false; GameObject.Find ("ModularEnergyImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusPoison){ modusPoison = false; GameObject.Find ("ModularPoisonImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}
		if(modusErfahrung){ modusErfahrung = false; GameObject.Find ("ModularErfahrungImage").GetComponent<Image> ().enabled = false; GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;}

		if (!modusToggle) {
			modusToggle = true;
			GameObject.Find ("ModularToggleImage").GetComponent<Image> ().enabled = true;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = "Target:";
		} else {
			modusToggle = false;
			GameObject.Find ("ModularToggleImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ModularText").GetComponent<Text> ().text = string.Empty;
		}
	}

	/// <summary>
	/// Applies the active tap mode to slot id and returns after the first mode that is set. With no
	/// mode set and the scheme settings open, the tap chooses the scheme player instead. Ids
	/// outside 0 to 4 match no case, but a mode still plays its sound.
	/// </summary>
	public void choosePlayer(int id){

		// Taps on disabled slots are ignored, except in toggle mode, which is the only way a
		// disabled slot is switched back on.
		if (!modusToggle) {
			if (id == 0 && PlayerPrefs.GetInt ("Player0disabled") == 1) { return; }
			if (id == 1 && PlayerPrefs.GetInt ("Player1disabled") == 1) { return; }
			if (id == 2 && PlayerPrefs.GetInt ("Player2disabled") == 1) { return; }
			if (id == 3 && PlayerPrefs.GetInt ("Player3disabled") == 1) { return; }
			if (id == 4 && PlayerPrefs.GetInt ("Player4disabled") == 1) { return; }
		}

		if (modusPoison) {
			GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
			switch (id) {
			case 0:
				// Poison counts only go up, and their text is always visible, so no image or text
				// is enabled here.
				player0Poison++;
				GameObject.Find ("Spieler0Poison").GetComponent<Text> ().text = player0Poison.ToString();
				break;

			case 1:
				player1Poison++;
				GameObject.Find ("Spieler1Poison").GetComponent<Text> ().text = player1Poison.ToString();
				break;
                                                 
			case 2:                              
				player2Poison++;                 
				GameObject.Find ("Spieler2Poison").GetComponent<Text> ().text = player2Poison.ToString();
				break;                           
                                                 
			case 3:                              
				player3Poison++;                 
				GameObject.Find ("Spieler3Poison").GetComponent<Text> ().text = player3Poison.ToString();
				break;                           
                                                 
			case 4:                              
				player4Poison++;                 
				GameObject.Find ("Spieler4Poison").GetComponent<Text> ().text = player4Poison.ToString();
				break;
			}
			return;
		}
			
		if (modusEnergy) {
			GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
			switch (id) {
			case 0:
				// Energy and Erfahrung displays start hidden and are enabled on the first
				// increment; decreaseEnergy hides energy again at 0 or below.
				player0Energy++;
				GameObject.Find ("Spieler0EnergyImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler0Energy").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Spieler0Energy").GetComponent<Text> ().text = player0Energy.ToString();
				break;

			case 1:
				player1Energy++;
				GameObject.Find ("Spieler1EnergyImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler1Energy").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Spieler1Energy").GetComponent<Text> ().text = player1Energy.ToString();
				break;
                                                 
			case 2:                              
				player2Energy++;
				GameObject.Find ("Spieler2EnergyImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler2Energy").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Spieler2Energy").GetComponent<Text> ().text = player2Energy.ToString();
				break;                           
                                                 
			case 3:                              
				player3Energy++;
				GameObject.Find ("Spieler3EnergyImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler3Energy").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Spieler3Energy").GetComponent<Text> ().text = player3Energy.ToString();
				break;                           
                                                 
			case 4:                              
				player4Energy++;
				GameObject.Find ("Spieler4EnergyImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler4Energy").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Spieler4Energy").GetComponent<Text> ().text = player4Energy.ToString();
				break;
			}
			return;
		}

		if (modusToggle) {
			GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
			switch (id) {
			case 0:
				// Toggle mode flips the stored disabled flag and matches the scale: 1 shows the
				// slot, 0 hides it while keeping it active.
				if (PlayerPrefs.GetInt ("Player0disabled") == 1) { 
					PlayerPrefs.SetInt ("Player0disabled", 0);
					GameObject.Find ("Spieler0").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				} else {
					PlayerPrefs.SetInt ("Player0disabled", 1);
					GameObject.Find ("Spieler0").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				}
				break;

			case 1:
				if (PlayerPrefs.GetInt ("Player1disabled") == 1) { 
					PlayerPrefs.SetInt ("Player1disabled", 0);
					GameObject.Find ("Spieler1").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				} else {
					PlayerPrefs.SetInt ("Player1disabled", 1);
					GameObject.Find ("Spieler1").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				}
				break;

			case 2:                              
				if (PlayerPrefs.GetInt ("Player2disabled") == 1) { 
					PlayerPrefs.SetInt ("Player2disabled", 0);
					GameObject.Find ("Spieler2").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				} else {
					PlayerPrefs.SetInt ("Player2disabled", 1);
					GameObject.Find ("Spieler2").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				}
				break;                           
                                                 
			case 3:                              
				if (PlayerPrefs.GetInt ("Player3disabled") == 1) { 
					PlayerPrefs.SetInt ("Player3disabled", 0);
					GameObject.Find ("Spieler3").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				} else {
					PlayerPrefs.SetInt ("Player3disabled", 1);
					GameObject.Find ("Spieler3").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				}
				break;                           
                                                 
			case 4:                              
				if (PlayerPrefs.GetInt ("Player4disabled") == 1) { 
					PlayerPrefs.SetInt ("Player4disabled", 0);
					GameObject.Find ("Spieler4").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				} else {
					PlayerPrefs.SetInt ("Player4disabled", 1);
					GameObject.Find ("Spieler4").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				}
				break;
			}
			return;
		}

		if (modusErfahrung) {
			GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
			switch (id) {
			case 0:
				player0Erfahrung++;
				GameObject.Find ("Spieler0ErfahrungImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler0Erfahrung").GetComponent<Text> ().enabled = true;
				GameObject.Find ("Spieler0Erfahrung").GetComponent<Text> ().text = player0Erfahrung.ToString();
				break;

			case 1:
				player1Erfahrung++;
				GameObject.Find ("Spieler1ErfahrungImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler1Erfahrung").GetComponent<Text> ().enabled = true;				
				GameObject.Find ("Spieler1Erfahrung").GetComponent<Text> ().text = player1Erfahrung.ToString();
				break;
                                                 
			case 2:                              
				player2Erfahrung++;
				GameObject.Find ("Spieler2ErfahrungImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler2Erfahrung").GetComponent<Text> ().enabled = true;				
				GameObject.Find ("Spieler2Erfahrung").GetComponent<Text> ().text = player2Erfahrung.ToString();
				break;                           
                                                 
			case 3:                              
				player3Erfahrung++;
				GameObject.Find ("Spieler3ErfahrungImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler3Erfahrung").GetComponent<Text> ().enabled = true;				
				GameObject.Find ("Spieler3Erfahrung").GetComponent<Text> ().text = player3Erfahrung.ToString();
				break;                           
                                                 
			case 4:                              
				player4Erfahrung++;
				GameObject.Find ("Spieler4ErfahrungImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("Spieler4Erfahrung").GetComponent<Text> ().enabled = true;				
				GameObject.Find ("Spieler4Erfahrung").GetComponent<Text> ().text = player4Erfahrung.ToString();
				break;
			}
			return;
		}

		if (Canvas5ARCSettings.activeSelf) {
			// Choose Player
			PlayerPrefs.SetInt("ARCchosen", id);
			// No mode is active here, so the tap picks which slot gets "startLifeARC". The
			// highlight updates at once, but HP values change only when Start runs again, for
			// example after reset reloads the scene.
			refreshARCSettings();
		}
	}

	/// <summary>
	/// Lowers the energy of one slot. There is no lower bound: from 0 another call gives -1, with
	/// the display staying hidden, and the next energy tap in choosePlayer then shows 0.
	/// </summary>
	public void decreaseEnergy(int playerID){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		switch (playerID) {
		case 0:

			player0Energy--;
			GameObject.Find ("Spieler0Energy").GetComponent<Text> ().text = player0Energy.ToString();

			if(player0Energy <= 0){
				GameObject.Find ("Spieler0Energy").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Spieler0EnergyImage").GetComponent<Image> ().enabled = false;
			}
			break;
			
		case 1:

			player1Energy--;
			GameObject.Find ("Spieler1Energy").GetComponent<Text> ().text = player1Energy.ToString();
			
			if(player1Energy <= 0){
				GameObject.Find ("Spieler1Energy").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Spieler1EnergyImage").GetComponent<Image> ().enabled = false;
			}
			break;
			
		case 2:

			player2Energy--;
			GameObject.Find ("Spieler2Energy").GetComponent<Text> ().text = player2Energy.ToString();
			
			if(player2Energy <= 0){
				GameObject.Find ("Spieler2Energy").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Spieler2EnergyImage").GetComponent<Image> ().enabled = false;
			}
			break;
		
		case 3:

			player3Energy--;
			GameObject.Find ("Spieler3Energy").GetComponent<Text> ().text = player3Energy.ToString();
			
			if(player3Energy <= 0){
				GameObject.Find ("Spieler3Energy").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Spieler3EnergyImage").GetComponent<Image> ().enabled = false;
			}
			break;

		case 4:

			player4Energy--;
			GameObject.Find ("Spieler4Energy").GetComponent<Text> ().text = player4Energy.ToString();
			
			if(player4Energy <= 0){
				GameObject.Find ("Spieler4Energy").GetComponent<Text> ().enabled = false;
				GameObject.Find ("Spieler4EnergyImage").GetComponent<Image> ().enabled = false;
			}
			break;
			
		}
	}

	// ================= LEFT MENUE ==========================
	public void incrHealth(int player){

		// Raises slot player's HP by one and writes it into "Spieler{player}HP". Without an active
		// game view it returns before changing HP; refreshHP checks the same condition. An id
		// outside 0 to 4 changes no HP, but the sound still plays and the result texts are still
		// cleared.
		if (!canvas1.activeSelf && !Canvas6ARC.activeSelf && !canvas2.activeSelf) {
			return;
		}

		switch (player) {

		case 0:
			player0HP++;
			GameObject.Find ("Spieler" + player + "HP").GetComponent<Text> ().text = player0HP.ToString();
			break;

		case 1:
			player1HP++;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player1HP.ToString();
			break;

		case 2:
			player2HP++;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player2HP.ToString();
			break;

		case 3:
			player3HP++;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player3HP.ToString();
			break;

		case 4:
			player4HP++;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player4HP.ToString();
			break;
		}
			
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		// Any HP change clears the coin and die results.
		GameObject.Find ("MünzeErgebnis").GetComponent<Text> ().text = string.Empty;
		GameObject.Find ("WürfelErgebnis").GetComponent<Text> ().text = string.Empty;
	}
	 
	/// <summary>
	/// Mirror of incrHealth that lowers HP by one. There is no lower bound, so values can go
	/// negative.
	/// </summary>
	public void decrHealth(int player){

		if (!canvas1.activeSelf && !Canvas6ARC.activeSelf && !canvas2.activeSelf) {
			return;
		}

		switch (player) {

		case 0:
			player0HP--;
			GameObject.Find ("Spieler" + player + "HP").GetComponent<Text> ().text = player0HP.ToString();
			break;
			
		case 1:
			player1HP--;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player1HP.ToString();
			break;
			
		case 2:
			player2HP--;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player2HP.ToString();
			break;

		case 3:
			player3HP--;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player3HP.ToString();
			break;

		case 4:
			player4HP--;
			GameObject.Find("Spieler" + player + "HP").GetComponent<Text>().text = player4HP.ToString();
			break;
		}

		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("MünzeErgebnis").GetComponent<Text> ().text = string.Empty;
		GameObject.Find ("WürfelErgebnis").GetComponent<Text> ().text = string.Empty;
	}

	// ================= RIGHT MENUE ==========================

	public void reset(){
		// Reloading the active scene runs Start again, which resets every field and counter but
		// keeps all PlayerPrefs values.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	/// <summary>
	/// Flips "enableMenue" and shows or hides five optional buttons by scale, the same way Start
	/// applies the saved value on load.
	/// </summary>
	public void menue(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();

		if (PlayerPrefs.GetInt ("enableMenue") == 1) {
			PlayerPrefs.SetInt ("enableMenue", 0);
			
			GameObject.Find ("Gift").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("EnergieMode").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("Erfahrung").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("Toggle").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("PlanarDeckCanvas2").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
		} else {
			PlayerPrefs.SetInt ("enableMenue", 1);
			
			GameObject.Find ("Gift").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			GameObject.Find ("EnergieMode").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			GameObject.Find ("Erfahrung").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			GameObject.Find ("Toggle").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			GameObject.Find ("PlanarDeckCanvas2").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Enlarged state: backdrop active at (0, 0), card and borders scaled to 1.1 and centred,
	/// shadow off, large walk control moved on-screen. Normal state: scale 0.8 at y = 44, shadow
	/// on, backdrop and walk control moved off-screen.
	/// </summary>
	public void toggleBigPlane(){
		if (!bigplane) {
			blackPlaneBG.SetActive (true);
			blackPlaneBG.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
			bigplane = true;
			GameObject.Find ("Plane").GetComponent<RectTransform> ().localScale = new Vector3 (1.1f, 1.1f, 1);
			GameObject.Find ("Plane").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
			GameObject.Find ("Plane").GetComponent<Shadow> ().enabled = false;
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().localScale = new Vector3 (1.1f, 1.1f, 1);
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
			GameObject.Find ("WandernBig").GetComponent<RectTransform>().anchoredPosition = new Vector2 (0f, 0f);
		} else {
			// The backdrop is moved off-screen before it is deactivated, so the reference set by
			// Start still points at an object placed out of view.
			blackPlaneBG.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (5000, 0);
			blackPlaneBG.SetActive (false);
			bigplane = false;
			GameObject.Find ("Plane").GetComponent<RectTransform> ().localScale = new Vector3 (0.8f, 0.8f, 1);
			GameObject.Find ("Plane").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 44f);
			GameObject.Find ("Plane").GetComponent<Shadow> ().enabled = true;
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().localScale = new Vector3 (0.8f, 0.8f, 1);
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 44f);
			GameObject.Find ("WandernBig").GetComponent<RectTransform>().anchoredPosition = new Vector2 (2000f, 2000f);
		}
	}

	/// <summary>
	/// Same layout switch as toggleBigPlane for scheme mode, but the enlarged card sits at y = -60
	/// and schemeBig is moved instead of "WandernBig"; it shares the bigplane flag with
	/// toggleBigPlane.
	/// </summary>
	public void toggleBigPlaneARC(){
		if (!bigplane) {
			blackPlaneBGARC.SetActive (true);
			blackPlaneBGARC.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
			bigplane = true;
			GameObject.Find ("Plane").GetComponent<RectTransform> ().localScale = new Vector3 (1.1f, 1.1f, 1);
			GameObject.Find ("Plane").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, -60f);
			GameObject.Find ("Plane").GetComponent<Shadow> ().enabled = false;
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().localScale = new Vector3 (1.1f, 1.1f, 1);
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0f, -60f);
			schemeBig.GetComponent<RectTransform>().anchoredPosition = new Vector2 (0, 0);
		} else {
			blackPlaneBGARC.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (5000, 0);
			blackPlaneBGARC.SetActive (false);
			bigplane = false;
			GameObject.Find ("Plane").GetComponent<RectTransform> ().localScale = new Vector3 (0.8f, 0.8f, 1);
			GameObject.Find ("Plane").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 44f);
			GameObject.Find ("Plane").GetComponent<Shadow> ().enabled = true;
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().localScale = new Vector3 (0.8f, 0.8f, 1);
			GameObject.Find ("PlaneBorders").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 44f);
			schemeBig.GetComponent<RectTransform>().anchoredPosition = new Vector2 (2000f, 2000f);
		}
	}

	/// <summary>
	/// Steps through all 86 usage entries as one ring: p1 to p78, then ph1 to ph8, then back to p1.
	/// Only -1 steps backward; any other value steps forward. Forward from p78 gives ph1, forward
	/// from ph8 gives p1, and backward from p1 gives ph8.
	/// </summary>
	public void traverseUsedPlanes(int direction){

		if(direction == (-1)){
			if(lookatWhichUsed == 1){
				if(!lookatphen){
					lookatphen = true;
					lookatWhichUsed = 8;
				}else{
					lookatphen = false;
					lookatWhichUsed = 78;
				}
			}else{
				lookatWhichUsed--;
			}
		}else{
			if(lookatphen && lookatWhichUsed == 8){
				lookatphen = false;
				lookatWhichUsed = 1;
			}else if(!lookatphen && lookatWhichUsed == 78){
				lookatphen = true;
				lookatWhichUsed = 1;
			}else{
				lookatWhichUsed++;
			}
		}

		// The key, for example "ph3", is both the Resources sprite name and the prefix of the
		// PlayerPrefs usage key.
		string s = "p";
		if(lookatphen){ s += "h"; }
		s += lookatWhichUsed;
		
		Sprite spr = Resources.Load<Sprite> (s);
		GameObject.Find ("UsagePlane").GetComponent<Image> ().sprite = spr;

		checkAllNoneSome ();
	}

	/// <summary>
	/// Only counts of 0 become 1, so planes already used more than once keep their count.
	/// </summary>
	public void useAll(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();

		for (int i = 1; i <= 78; i++) {
			if(PlayerPrefs.GetInt("p" + i + "used") == 0){ PlayerPrefs.SetInt("p" + i + "used", 1); }
		}

		for (int i = 1; i <= 8; i++) {
			if(PlayerPrefs.GetInt("ph" + i + "used") == 0){ PlayerPrefs.SetInt("ph" + i + "used", 1); }
		}

		// Start calls this while the deck panel is hidden and its labels cannot be found by name,
		// so the refresh runs only when the panel is open.
		if (canvas3.activeSelf) {
			checkAllNoneSome ();
		}
	}

	/// <summary>
	/// Sets every usage count to 0. planarDeck is not rebuilt here, so the cards already in it stay
	/// in it.
	/// </summary>
	public void useNone(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();

		for (int i = 1; i <= 78; i++) {
			PlayerPrefs.SetInt("p" + i + "used", 0);
		}
		
		for (int i = 1; i <= 8; i++) {
			PlayerPrefs.SetInt("ph" + i + "used", 0);
		}
		
		checkAllNoneSome ();
	}

	/// <summary>
	/// Redraws the deck panel from the stored counts: the all/none/some marker, the shown entry's
	/// count, its position out of 86, how many entries are in use and the auto-walk label.
	/// </summary>
	public void checkAllNoneSome(){
		bool useAll = true;
		bool useNone = true;
		int useSome = 0;

		GameObject.Find ("useAll_").GetComponent<Text> ().enabled = false;
		GameObject.Find ("useNone_").GetComponent<Text> ().enabled = false;
		GameObject.Find ("useSome_").GetComponent<Text> ().enabled = false;

		for (int i = 1; i <= 78; i++) {
			// useSome counts entries with a count of 1 or more, not copies, so a plane used three
			// times adds 1.
			if(PlayerPrefs.GetInt("p" + i + "used") >= 1){ useNone = false; useSome++; }else{ useAll = false; }
		}
		
		for (int i = 1; i <= 8; i++) {
			if(PlayerPrefs.GetInt("ph" + i + "used") >= 1){ useNone = false; useSome++; }else{ useAll = false; }
		}

		if (useAll) { GameObject.Find ("useAll_").GetComponent<Text> ().enabled = true; } else if (useNone) { GameObject.Find ("useNone_").GetComponent<Text> ().enabled = true; } else { GameObject.Find ("useSome_").GetComponent<Text> ().enabled = true; }

		string s = "p";
		if(lookatphen){ s += "h"; }
		s += lookatWhichUsed;
		
		// A count above 1 is shown as is, for example "3x Used".
		if(PlayerPrefs.GetInt(s + "used") >= 1){
			GameObject.Find ("usageYes").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			GameObject.Find ("usageNo").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("used").GetComponent<Text> ().text = PlayerPrefs.GetInt(s + "used") + "x Used";
		}else{
			GameObject.Find ("usageYes").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
			GameObject.Find ("usageNo").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			GameObject.Find ("used").GetComponent<Text> ().text = "Not Used";
		}

		if (!lookatphen) {
			// Phenomena are numbered after the 78 planes, so ph3 shows as 81 / 86.
			GameObject.Find ("XvonY").GetComponent<Text> ().text = lookatWhichUsed + " / 86";
		} else {
			GameObject.Find ("XvonY").GetComponent<Text> ().text = (lookatWhichUsed + 78) + " / 86<size=40>\r\n(phenomena)</size>";
		}

		// The number is left blank when none or all 86 entries are in use, since the marker above
		// already says so.
		if (useSome == 0 || useSome == 86) {
			GameObject.Find ("useSome").GetComponent<Text> ().text = string.Empty; 
		} else {
			GameObject.Find ("useSome").GetComponent<Text> ().text = useSome.ToString();
		}

		Color c = new Color (0.196078431372549f, 0.196078431372549f, 0.196078431372549f);
		// The auto-walk label is drawn at full alpha when on and faded when off.
		if (!autoWalk) { c.a = 0.196078431372549f; }
		GameObject.Find ("AutoWalkOptionText").GetComponent<Text> ().color = c;
	}

	/// <summary>
	/// Switches the shown entry between used and not used: any count of 1 or more becomes 0, and 0
	/// becomes 1, so a count of 3 drops straight to 0. The deck is rebuilt so the next draw follows
	/// the change.
	/// </summary>
	public void usageToggle(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();

		string s = "p";
		if(lookatphen){ s += "h"; }
		s += lookatWhichUsed;
		
		if(PlayerPrefs.GetInt(s + "used") >= 1){
			PlayerPrefs.SetInt(s + "used", 0);
		}else{
			PlayerPrefs.SetInt(s + "used", 1);
		}

		checkAllNoneSome ();
		resetPlanarDeck ();
	}

	/// <summary>
	/// Opens the deck panel over the current view and refreshes its values. The two set checks also
	/// rebuild both missing-file lists.
	/// </summary>
	public void goToPlanarDeck(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		canvas3.SetActive (true);

		GameObject.Find("StartLifeHP").GetComponent<Text> ().text = PlayerPrefs.GetInt ("startLife").ToString();

		checkAllNoneSome();

		// && binds tighter than ||, so the button shows when the base set is complete, or when the
		// second set is complete and isPro is set.
		if (checkForArchenemy() || checkForArchenemyNB() && isPro) {
			GameObject.Find ("PlayARC").GetComponent<Button> ().enabled = true;
			GameObject.Find ("PlayARCImage").GetComponent<Image> ().enabled = true;
			GameObject.Find ("PlayARCText").GetComponent<Text> ().enabled = true;
		} else {
			GameObject.Find ("PlayARC").GetComponent<Button> ().enabled = false;
			GameObject.Find ("PlayARCImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("PlayARCText").GetComponent<Text> ().enabled = false;
		}
	}

	/// <summary>
	/// Closes the deck panel. In the standard view, canvas1 is only activated again and given the
	/// plane card back if a mode switch set resetToCardBack.
	/// </summary>
	public void hidePlanarDeck(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		canvas3.SetActive (false);

		if (PlayerPrefs.GetInt ("PreferSmartphone") == 1) { 
			canvas2.SetActive (true); 
		}else{
			if(resetToCardBack){
				canvas1.SetActive (true); 
				GameObject.Find ("Plane").GetComponent<Image> ().sprite = PLCCardback;
				resetToCardBack = false;
			}
			// The last-plane control is faded again when there is no history to go back to.
			if(previousPlaneName.Length == 0){ 
				GameObject.Find ("LastPlaneImage").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.196078431372549f);
				GameObject.Find ("LastPlaneText").GetComponent<Text> ().color = new Color (0.196078431372549f, 0.196078431372549f, 0.196078431372549f, 0.196078431372549f);
			}
		}
	}

	/// <summary>
	/// Changes the stored start life by direction with no bounds; the new value is used at the next
	/// Start. Going from 1 down to 0 stores 0, which Start then replaces with 20.
	/// </summary>
	public void changeStartLife(int direction){
		PlayerPrefs.SetInt ("startLife", PlayerPrefs.GetInt ("startLife") + direction);
		GameObject.Find("StartLifeHP").GetComponent<Text> ().text = PlayerPrefs.GetInt ("startLife").ToString();
	}

	/// <summary>
	/// Same for the scheme player's start life; a stored 0 becomes 40 at the next Start in scheme
	/// mode.
	/// </summary>
	public void changeStartLifeARC(int direction){
		PlayerPrefs.SetInt ("startLifeARC", PlayerPrefs.GetInt ("startLifeARC") + direction);
		GameObject.Find("StartLifeARCHP").GetComponent<Text> ().text = PlayerPrefs.GetInt ("startLifeARC").ToString();
	}

	/// <summary>
	/// Rebuilds planarDeck from the stored counts, adding each name once per use. For example, a p2
	/// count of 3 adds "p2" three times. If every count is 0 the deck ends up empty.
	/// </summary>
	public void resetPlanarDeck(){
		planarDeck = new ArrayList ();
		for (int i = 1; i <= 78; i++)
		{
			for(int l = 0; l < PlayerPrefs.GetInt("p" + i + "used"); l++){ planarDeck.Add("p" + i); }
		}

		for (int i = 1; i <= 8; i++)
		{
			for(int l = 0; l < PlayerPrefs.GetInt("ph" + i + "used"); l++){ planarDeck.Add("ph" + i); }
		}
	}

	/// <summary>
	/// Adds one use to the shown entry with no upper bound, so each press adds one more copy of
	/// that plane to the rebuilt deck.
	/// </summary>
	public void usagePlus(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		string s = "p";
		if(lookatphen){ s += "h"; }
		s += lookatWhichUsed;
		
		PlayerPrefs.SetInt(s + "used", PlayerPrefs.GetInt(s + "used") + 1);
	
		checkAllNoneSome ();
		resetPlanarDeck ();
	}

	/// <summary>
	/// Removes one use, never going below 0.
	/// </summary>
	public void usageMinus(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		string s = "p";
		if(lookatphen){ s += "h"; }
		s += lookatWhichUsed;

		if(PlayerPrefs.GetInt(s + "used") > 0){
			PlayerPrefs.SetInt(s + "used", PlayerPrefs.GetInt(s + "used") - 1);
		}
		
		checkAllNoneSome ();
		resetPlanarDeck ();
	}

	/// <summary>
	/// Flips autoWalk and stores it; checkAllNoneSome redraws the label at its new alpha.
	/// </summary>
	public void ToggleAutoWalkOption(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();

		if (autoWalk) { autoWalk = false; PlayerPrefs.SetInt("autowalk", 0); } else { autoWalk = true; PlayerPrefs.SetInt("autowalk", 1); }

		checkAllNoneSome();
	}

	/// <summary>
	/// Adds amount (negative values lower it) with no bound. checkIfCustomCounter calls it with 0
	/// just to write the value into the display.
	/// </summary>
	public void addCustomCounter(int amount){
		customCounter = customCounter + amount;
		GameObject.Find ("CustomCounterErgebnis").GetComponent<Text> ().text = customCounter.ToString();
		GameObject.Find ("CustomCounter").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// The panel is hidden first and shown again only for "p1" or "p45", each with its own label,
	/// so any other plane leaves it hidden.
	/// </summary>
	private void checkIfCustomCounter(){
		customCounterGO.SetActive (false);
		if (currentPlane == "p1") {
			customCounterGO.SetActive (true);
			GameObject.Find ("CustomCounterText").GetComponent<Text> ().text = "Pressure Counters";
			addCustomCounter (0);
		}
		if (currentPlane == "p45") {
			customCounterGO.SetActive (true);
			GameObject.Find ("CustomCounterText").GetComponent<Text> ().text = "Scroll Counters";
			addCustomCounter (0);
		}	
	}

	/// <summary>
	/// For "p9", takes three planes from the deck into containers 3, 2 and 1 and opens the panel
	/// until customEffectDone closes it. The cards are not filtered, so phenomena or p9 itself can
	/// appear, and the deck is rebuilt if it empties partway.
	/// </summary>
	private void checkIfCustomActivatedEffect(){
		if (currentPlane == "p9") {
			customEffectP9.SetActive (true);
			string s = string.Empty;
			
			for (int i = 3; i > 0; i--) {
				if(planarDeck.Count == 0){ resetPlanarDeck(); }
				int randomPlane = UnityEngine.Random.Range(0, planarDeck.Count);
				s = (string)planarDeck[randomPlane];
				
				planarDeck.Remove (s);
				
				Sprite spr = Resources.Load<Sprite> (s);
				GameObject.Find ("CustomEffectPlane" + i).GetComponent<Image>().sprite = spr;
			}
		}
	}

	private void checkIfCustomPhenomenonEffect(){		
		// Both effect panels start hidden, so only the branch that matches below shows one.
		customEffectPH1.SetActive (false);
		customEffectPH4.SetActive (false);

		// This phenomenon pulls planes from the deck until it gets one that is neither a
		// phenomenon nor p9. Rejected cards are removed from the deck as well. If the deck
		// empties, it is rebuilt. If every card that is in use is a phenomenon or p9, the rebuilt
		// deck empties too, and the effect ends with nothing revealed.
		if (currentPlane == "ph4") {
			customEffectPH4.SetActive (true);
			string s = string.Empty;
			bool done = false;
			bool rebuilt = false;
			while(!done){
				if(planarDeck.Count == 0){ if(rebuilt){ customEffectPH4.SetActive (false); return; } resetPlanarDeck(); rebuilt = true; }
				int randomPlane = UnityEngine.Random.Range(0, planarDeck.Count);
				s = (string)planarDeck[randomPlane];
					
				planarDeck.Remove (s);
				// Rejected draws are not put back, so a ph4 effect can use up much of the deck
				// before it finds an ordinary plane.
				if(!s.StartsWith("ph") && s != "p9" ){ done = true; }
			}
				
			Sprite spr = Resources.Load<Sprite> (s);
			GameObject.Find ("CustomEffectPlane1").GetComponent<Image> ().sprite = spr;
		}
		// For "ph1", shows five ordinary planes in containers 5 down to 1 and records their names
		// so choosePlaneCustomEffectPH1 can switch to the chosen one. Unlike ph4, p9 is accepted
		// here; only names starting with "ph" are skipped.
		if (currentPlane == "ph1") {
			customEffectPH1.SetActive (true);
			string s = string.Empty;

			customEffectPH1planeIDs = new string[5];
			int j = 5;
			// Like the ph4 loop, this one only ends once five ordinary planes have been found, or
			// when a rebuilt deck empties without one, as it does if it holds no ordinary planes.
			int jAtRebuild = -1;
			while (j > 0) {		
				// jAtRebuild holds j at the last rebuild. If the deck empties again with j
				// unchanged, no plane was accepted from the whole rebuilt deck and the effect
				// ends; if j has dropped, for example from 3 to 2, another rebuild is allowed.
				if(planarDeck.Count == 0){ if(j == jAtRebuild){ customEffectPH1.SetActive (false); return; } resetPlanarDeck(); jAtRebuild = j; }
				int randomPlane = UnityEngine.Random.Range(0, planarDeck.Count);
				s = (string)planarDeck[randomPlane];
				
				planarDeck.Remove (s);
				if(!s.StartsWith("ph")){
					Sprite spr = Resources.Load<Sprite> (s);
					GameObject.Find ("CustomEffectPlane" + j).GetComponent<Image> ().sprite = spr;
					j--;
					customEffectPH1planeIDs [j] = s;
				}
			}
		}
	}

	public void customEffectDone(){
		// Only closes the p9 panel; the ph1 panel closes itself in choosePlaneCustomEffectPH1.
		customEffectP9.SetActive (false);
	}

	public void choosePlaneCustomEffectPH1(int containerID){
		// Container numbers are 1 to 5, and container j's plane is stored at index j - 1.
		string s = customEffectPH1planeIDs[containerID - 1];
		Sprite spr = Resources.Load<Sprite> (s);
		// This swaps the shown plane directly, without going through wanderTo(). As a result,
		// previousPlaneName is not refreshed here. The counter is reset and its panel set for the
		// chosen plane.
		GameObject.Find ("Plane").GetComponent<Image>().sprite = spr;
		GameObject.Find ("MünzeErgebnis").GetComponent<Text> ().text = string.Empty;
		GameObject.Find ("WürfelErgebnis").GetComponent<Text> ().text = string.Empty;

		currentPlane = s;
		customCounter = 0;
		checkIfCustomCounter ();
		customEffectPH1.SetActive (false);
	}

	public void downloadDLC(){
		// The check also refills ArchenemyCardsToLoad from disk, and downloadArchenemy reads that
		// list, so only missing files are requested.
		if (!checkForArchenemy()) {	
			downloadArchenemy();		
		}
	}

	/// <summary>
	/// Downloads one base card and waits for the request to finish. The file is written only if the
	/// received byte count equals the table entry; otherwise the batch is marked as failed.
	/// </summary>
	IEnumerator downloadImg(string url)
	{
		WWW www = new WWW("http://downloads.example/apps/PLCARC/ARC/" + url);
		yield return www;
		
		string dir = Application.persistentDataPath + "/ARC/";
		int sizeToDownload = getSizeToDownload (url);
		// A name missing from the table gives -1, which no download length can equal, so such a
		// file is never written.
		if (www.bytesDownloaded == sizeToDownload) {
			File.WriteAllBytes(dir + "/" + url, www.bytes);
			// The count shown is the list as last rebuilt; the checkForArchenemy call at the end
			// of this coroutine rebuilds it from the files now on disk.
			GameObject.Find ("DownloadingText").GetComponent<Text> ().text = "Downloading ... ( " + ArchenemyCardsToLoad.Count + " cards remaining)";

		} else {
			downloadError = true;
		}

		Debug.Log (url + ": " + www.bytesDownloaded + "/" + sizeToDownload);

		if (downloadError) {
			GameObject.Find("DownloadingText").GetComponent<Text>().text = "Error: Not all cards downloaded. \nTry again later.";
		}

		// Once every file exists, this check switches the download panel to its installed state
		// and clears the progress text, as long as that panel is open.
		checkForArchenemy();
	}

	/// <summary>
	/// Linear search of the size table by exact file name; returns the parsed byte count, or -1 if
	/// the name is not listed.
	/// </summary>
	public int getSizeToDownload(string cardname){
		int result = -1;
		for (int i = 0; i < ArchenemyCardsSizes.GetLength(0); i++) {
			string cardnamei = ArchenemyCardsSizes[i,0];
			if(cardnamei.Equals(cardname)){
				return int.Parse(ArchenemyCardsSizes[i,1]);
			}
		}
		return result;
	}

	/// <summary>
	/// Rebuilds ArchenemyCardsToLoad with every base file not found under ARC/ and returns true
	/// only when none are missing. UI controls are touched only while the download panel is active,
	/// because its objects are looked up by name.
	/// </summary>
	private bool checkForArchenemy(){
		string dir = Application.persistentDataPath + "/ARC/";
		ArchenemyCardsToLoad = new ArrayList ();
		// Creating the folder first means a later GetFiles on it does not fail for a missing
		// folder.
		Directory.CreateDirectory (dir);
		foreach (string cardname in ArchenemyCards) {
			if(!File.Exists(dir + cardname)){
				ArchenemyCardsToLoad.Add(cardname);
			}
		}
		
		if(ArchenemyCardsToLoad.Count == 0){
			// Archenemy installed

			if (Canvas4DLC.activeSelf) {
				GameObject.Find("ARCDownload").GetComponent<Button> ().enabled = false;
				GameObject.Find("ARCDownloadIcon").GetComponent<Image> ().enabled = false;
				GameObject.Find("ARCInstalled").GetComponent<Image> ().enabled = true;
				GameObject.Find("ARCDownloadText").GetComponent<Text> ().text = string.Empty;
				GameObject.Find("DownloadingText").GetComponent<Text> ().text = string.Empty;
			}

			return true;
		}else{
			// no Archenemy installed or partially
		
			if (Canvas4DLC.activeSelf) {
				GameObject.Find("ARCDownload").GetComponent<Button> ().enabled = true;
				GameObject.Find("ARCDownloadIcon").GetComponent<Image> ().enabled = true;
				GameObject.Find("ARCInstalled").GetComponent<Image> ().enabled = false;
				GameObject.Find("ARCDownloadText").GetComponent<Text> ().text = "(34 MB) Download:";
			}

			// Three states: all files present (installed), some present (download and deinstall
			// both offered), or none present (only download offered).
			if(ArchenemyCardsToLoad.Count < ArchenemyCards.Length){
				// at least one card installed
				if (Canvas4DLC.activeSelf) {
					GameObject.Find("ARCDeinstall").GetComponent<Button> ().enabled = true;
					GameObject.Find("ARCDeinstallText").GetComponent<Text> ().text = "Deinstall";
					GameObject.Find("ARCDeinstallIcon").GetComponent<Image> ().enabled = true;
				}
			}else{
				// no card installed
				if (Canvas4DLC.activeSelf) {
					GameObject.Find("ARCDeinstall").GetComponent<Button> ().enabled = false;
					GameObject.Find("ARCDeinstallText").GetComponent<Text> ().text = string.Empty;
					GameObject.Find("ARCDeinstallIcon").GetComponent<Image> ().enabled = false;
				}
			}
			
			return false;
		}
	}

	/// <summary>
	/// Starts one coroutine per missing file, all at once, so the requests run in parallel and
	/// finish in any order.
	/// </summary>
	public void downloadArchenemy(){

		downloadError = false;

		ArrayList downloadList = new ArrayList ();

		// The loop runs over a copy, so the set of files requested is fixed when the call is made,
		// even though the checks replace ArchenemyCardsToLoad as downloads finish.
		foreach (string imgName in ArchenemyCardsToLoad) {
			downloadList.Add (imgName);
		}

		GameObject.Find ("DownloadingText").GetComponent<Text> ().text = "Downloading ... ( " + ArchenemyCardsToLoad.Count + " cards remaining)";

		foreach (string imgName in downloadList) {
			StartCoroutine (downloadImg (imgName));
		}
	}

	/// <summary>
	/// The panel is activated before the checks because they only update its controls while it is
	/// active.
	/// </summary>
	public void goToDLC(){
		Canvas4DLC.SetActive (true);
		checkForArchenemy ();
		checkForArchenemyNB ();

		if (isPro) {
			GameObject.Find ("BuyProImage").GetComponent<Image> ().enabled = false;
			GameObject.Find ("BuyProText").GetComponent<Text> ().enabled = false;
			GameObject.Find ("ArchenemyNB").GetComponent<Text> ().text = "Archenemy: Nicol Bolas";
		}
	}

	/// <summary>
	/// The panel is closed first, so the checks below skip its controls; they update the start
	/// button only if the deck panel is open. Here the button shows when either set is complete.
	/// </summary>
	public void closeDLC(){
		Canvas4DLC.SetActive (false);

		if (canvas3.activeSelf) {
			if (checkForArchenemy() || checkForArchenemyNB()) {
				GameObject.Find ("PlayARC").GetComponent<Button> ().enabled = true;
				GameObject.Find ("PlayARCImage").GetComponent<Image> ().enabled = true;
				GameObject.Find ("PlayARCText").GetComponent<Text> ().enabled = true;
			} else {
				GameObject.Find ("PlayARC").GetComponent<Button> ().enabled = false;
				GameObject.Find ("PlayARCImage").GetComponent<Image> ().enabled = false;
				GameObject.Find ("PlayARCText").GetComponent<Text> ().enabled = false;
			}
		}
	}

	/// <summary>
	/// Enters scheme mode from the deck panel: saves "UseArchenemy", hides the plane views and
	/// opens the scheme settings. HP values stay as they are, because "startLifeARC" is only
	/// applied in Start; resetToCardBack makes closeARCSettings show the scheme card back.
	/// </summary>
	public void switchToARC(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		Canvas5ARCSettings.SetActive (true);
		canvas3.SetActive (false);
		canvas1.SetActive (false);
		PlayerPrefs.SetInt("UseArchenemy", 1);
		refreshHP ();
		resetToCardBack = true;
		refreshARCSettings ();
	}

	/// <summary>
	/// Returns to plane mode and back to the deck panel; resetToCardBack makes hidePlanarDeck show
	/// canvas1 again with the plane card back.
	/// </summary>
	public void switchToPLC(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		Canvas5ARCSettings.SetActive (false);
		Canvas6ARC.SetActive (false);
		canvas3.SetActive (true);
		PlayerPrefs.SetInt("UseArchenemy", 0);
		refreshHP ();
		resetToCardBack = true;
		checkAllNoneSome ();
	}

	/// <summary>
	/// Closes the scheme settings and shows canvas2 or Canvas6ARC according to the saved view
	/// preference; the card back is set only after a mode switch.
	/// </summary>
	public void closeARCSettings(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		Canvas5ARCSettings.SetActive (false);

		if (PlayerPrefs.GetInt ("PreferSmartphone") == 1) { 
			canvas2.SetActive (true); 
		}else{
			Canvas6ARC.SetActive(true);
			if(resetToCardBack){
				GameObject.Find ("Plane").GetComponent<Image> ().sprite = ARCCardback;
				resetToCardBack = false;
			}
		}
	}

	/// <summary>
	/// Opens the scheme settings with the current choice and start lives filled in.
	/// </summary>
	public void openARCSettings(){
		GameObject.Find ("Spieler").GetComponent<AudioSource> ().Play ();
		Canvas5ARCSettings.SetActive (true);
		refreshARCSettings ();
	}

	/* ============== HELPERS ==================== */

	private void refreshHP(){
		// As in incrHealth(), the refresh is skipped while no game canvas is shown.
		if (!canvas1.activeSelf && !Canvas6ARC.activeSelf && !canvas2.activeSelf) {
			// Without an active game view the HP texts are not written at all.
			return;
		}

		// Each increment and decrement pair leaves HP unchanged while writing it into the text
		// objects found in the view that is now active.
		incrHealth (0);
		decrHealth (0);
		incrHealth (1);
		decrHealth (1);
		incrHealth (2);
		decrHealth (2);
		incrHealth (3);
		decrHealth (3);
		incrHealth (4);
		decrHealth (4);

		// The slot scales are applied again from the stored flags, since the newly shown view may
		// still have a different scale for a slot.
		if (PlayerPrefs.GetInt ("Player0disabled") == 1) { GameObject.Find ("Spieler0").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler0").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player1disabled") == 1) { GameObject.Find ("Spieler1").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler1").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player2disabled") == 1) { GameObject.Find ("Spieler2").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler2").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player3disabled") == 1) { GameObject.Find ("Spieler3").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler3").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
		if (PlayerPrefs.GetInt ("Player4disabled") == 1) { GameObject.Find ("Spieler4").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f); } else { GameObject.Find ("Spieler4").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); }
	}

	/// <summary>
	/// Highlights only the slot stored in "ARCchosen" and shows both start lives. A value outside 0
	/// to 4 highlights none. "startLifeARC" reads 0 until Start has stored its default, which it
	/// does only while "UseArchenemy" is 1.
	/// </summary>
	private void refreshARCSettings(){
		GameObject.Find ("Spieler0ARC").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Spieler1ARC").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Spieler2ARC").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Spieler3ARC").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Spieler4ARC").GetComponent<Image> ().enabled = false;

		switch (PlayerPrefs.GetInt ("ARCchosen")) { case 0: GameObject.Find ("Spieler0ARC").GetComponent<Image> ().enabled = true; break;
			                                        case 1: GameObject.Find ("Spieler1ARC").GetComponent<Image> ().enabled = true; break;
			                                        case 2: GameObject.Find ("Spieler2ARC").GetComponent<Image> ().enabled = true; break;
			                                        case 3: GameObject.Find ("Spieler3ARC").GetComponent<Image> ().enabled = true; break;
			                                        case 4: GameObject.Find ("Spieler4ARC").GetComponent<Image> ().enabled = true; break; }

		GameObject.Find("StartLifeHP").GetComponent<Text> ().text = PlayerPrefs.GetInt ("startLife").ToString();
		GameObject.Find("StartLifeARCHP").GetComponent<Text> ().text = PlayerPrefs.GetInt ("startLifeARC").ToString();
	}

	public void nextScheme(){

		string s = string.Empty;

		// The free build picks from the 50 base cards by index and assumes they are all on disk.
		// Range excludes its upper bound, so the index is always within ArchenemyCards. A missing
		// file makes ReadAllBytes throw.
		if (!isPro) {
			int index = UnityEngine.Random.Range(0, ArchenemyCards.Length);
			s = Application.persistentDataPath + "/ARC/" + ArchenemyCards [index];
		} else {
			ArrayList myCards = new ArrayList ();
			// Creating the three folders keeps GetFiles from failing on a folder that does not
			// exist yet.
			Directory.CreateDirectory (Application.persistentDataPath + "/ARC/");
			Directory.CreateDirectory (Application.persistentDataPath + "/ARCNB/");
			Directory.CreateDirectory (Application.persistentDataPath + "/ARCCUSTOM/");

			string[] PLCARC = System.IO.Directory.GetFiles (Application.persistentDataPath + "/ARC/");
			string[] PLCARCNB = System.IO.Directory.GetFiles (Application.persistentDataPath + "/ARCNB/");
			string[] PLCARCCs = System.IO.Directory.GetFiles (Application.persistentDataPath + "/ARCCUSTOM/");

			foreach( string file in PLCARC ) {
				myCards.Add(file);
			}

			foreach( string file in PLCARCNB ) {
				myCards.Add(file);
			}

			foreach( string file in PLCARCCs ) {
				myCards.Add(file);
			}

			// Each file counts once, so a folder's share follows its file count: with 50 base
			// files and 20 in ARCNB, a second-set card comes up with chance 20/70.
			s = (string) myCards[UnityEngine.Random.Range(0, myCards.Count)];
		}

		// LoadImage replaces the 1x1 placeholder texture with the decoded image at its own size;
		// the sprite covers the full texture with a centred pivot.
		byte[] pngBytes = System.IO.File.ReadAllBytes(s);    
		Texture2D tex = new Texture2D(1,1);
		tex.LoadImage(pngBytes);
		tex.name = Path.GetFileNameWithoutExtension (s);
		Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f,0.5f));
		// The last scheme card is no longer shown, so its sprite and texture are freed.
		if (schemeSprite != null) { Destroy (schemeSprite.texture); Destroy (schemeSprite); }
		// The new sprite is kept so that the next call can free it.
		schemeSprite = spr;
		GameObject.Find ("Plane").GetComponent<Image> ().sprite = spr;
	}

	/// <summary>
	/// Shows the stored previous plane once, without taking a card from planarDeck, then clears the
	/// history. Going back does not record the plane being left, so a second press does nothing
	/// until the next wandern.
	/// </summary>
	public void previousPlane(){
		if (previousPlaneName.Length > 0) {
			wanderTo(previousPlaneName);
			previousPlaneName = string.Empty;
			GameObject.Find ("LastPlaneImage").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.196078431372549f);
			GameObject.Find ("LastPlaneText").GetComponent<Text> ().color = new Color (0.196078431372549f, 0.196078431372549f, 0.196078431372549f, 0.196078431372549f);
		}
	}

	public void buyProLink(){
		// Opens the store page for the Pro build in the system's URL handler.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.PlanechasePro");
	}

	/// <summary>
	/// Deletes every file in the named folder under persistentDataPath, for example "ARC" or
	/// "ARCNB", and reports how many were removed. The count text is overwritten on each file, and
	/// the final message at the end replaces it.
	/// </summary>
	public void deinstall(string folder){
		int i = 0;
		foreach( string file in System.IO.Directory.GetFiles (Application.persistentDataPath + "/" + folder + "/") ) {
			System.IO.File.Delete(file);
			i++;
			GameObject.Find("DownloadingText").GetComponent<Text>().text = i + " cards deleted.";
		}

		// The checks rebuild both missing-file lists and refresh the panel's controls to match the
		// folders as they are now.
		checkForArchenemy ();
		checkForArchenemyNB();

		// If neither set is complete any more while scheme mode is on, the game drops back to
		// plane mode; the DLC panel is then turned off and on again.
		if (ArchenemyCardsToLoad.Count > 0 && ArchenemyNBCardsToLoad.Count > 0 && PlayerPrefs.GetInt ("UseArchenemy") == 1) { switchToPLC();
			Canvas4DLC.SetActive(false);
			Canvas4DLC.SetActive(true); }

		GameObject.Find ("DownloadingText").GetComponent<Text> ().text = i + " cards deleted.\nDeinstallation of " + folder + " complete.";
	}

	/// <summary>
	/// Same as downloadArchenemy for the second set. It reads ArchenemyNBCardsToLoad as the last
	/// checkForArchenemyNB call left it, and it shares downloadError with the base set.
	/// </summary>
	public void downloadArchenemyNB(){

		downloadError = false;

		ArrayList downloadList = new ArrayList ();

		foreach (string imgName in ArchenemyNBCardsToLoad) {
			downloadList.Add (imgName);
		}

		GameObject.Find ("DownloadingText").GetComponent<Text> ().text = "Downloading ... ( " + ArchenemyNBCardsToLoad.Count + " cards remaining)";

		foreach (string imgName in downloadList) {
			StartCoroutine (downloadImgNB (imgName));
		}
	}

	/// <summary>
	/// Same size-checked download as downloadImg, writing into ARCNB/ and checking against the
	/// second set's table.
	/// </summary>
	IEnumerator downloadImgNB(string url)
	{
		WWW www = new WWW("http://downloads.example/apps/PLCARC/ARCNB/" + url);
		yield return www;
		
		string dir = Application.persistentDataPath + "/ARCNB/";
		int sizeToDownload = getSizeToDownloadNB (url);
		if (www.bytesDownloaded == sizeToDownload) {
			File.WriteAllBytes(dir + "/" + url, www.bytes);
			GameObject.Find ("DownloadingText").GetComponent<Text> ().text = "Downloading ... ( " + ArchenemyNBCardsToLoad.Count + " cards remaining)";
			
		} else {
			downloadError = true;
		}
		
		Debug.Log (url + ": " + www.bytesDownloaded + "/" + sizeToDownload);
		
		if (downloadError) {
			GameObject.Find("DownloadingText").GetComponent<Text>().text = "Error: Not all cards downloaded. \nTry again later.";
		}
		
		checkForArchenemyNB();
	}

	/// <summary>
	/// Same lookup as getSizeToDownload, over the second set's size table.
	/// </summary>
	public int getSizeToDownloadNB(string cardname){
		int result = -1;
		for (int i = 0; i < ArchenemyNBCardsSizes.GetLength(0); i++) {
			string cardnamei = ArchenemyNBCardsSizes[i,0];
			if(cardnamei.Equals(cardname)){
				return int.Parse(ArchenemyNBCardsSizes[i,1]);
			}
		}
		return result;
	}

	/// <summary>
	/// Same three-state check as checkForArchenemy for the ARCNB/ folder, plus a Pro check at the
	/// end.
	/// </summary>
	private bool checkForArchenemyNB(){
		string dir = Application.persistentDataPath + "/ARCNB/";
		ArchenemyNBCardsToLoad = new ArrayList ();
		Directory.CreateDirectory (dir);
		foreach (string cardname in ArchenemyNBCards) {
			if(!File.Exists(dir + cardname)){
				ArchenemyNBCardsToLoad.Add(cardname);
			}
		}
		
		if(ArchenemyNBCardsToLoad.Count == 0){
			// Archenemy installed
			if (Canvas4DLC.activeSelf) {
				GameObject.Find ("ARCNBDownload").GetComponent<Button> ().enabled = false;
				GameObject.Find ("ARCNBDownloadIcon").GetComponent<Image> ().enabled = false;
				GameObject.Find ("ARCNBInstalled").GetComponent<Image> ().enabled = true;
				GameObject.Find ("ARCNBDownloadText").GetComponent<Text> ().text = string.Empty;
				GameObject.Find ("DownloadingText").GetComponent<Text> ().text = string.Empty;
			}
			return true;
		}else{
			// no Archenemy installed or partially
			
			if (Canvas4DLC.activeSelf) {
				GameObject.Find ("ARCNBDownload").GetComponent<Button> ().enabled = true;
				GameObject.Find ("ARCNBDownloadIcon").GetComponent<Image> ().enabled = true;
				GameObject.Find ("ARCNBInstalled").GetComponent<Image> ().enabled = false;
				GameObject.Find ("ARCNBDownloadText").GetComponent<Text> ().text = "(2 MB) Download:";
			}
			
			if(ArchenemyNBCardsToLoad.Count < ArchenemyNBCards.Length){
				// at least one card installed

				if (Canvas4DLC.activeSelf) {
					GameObject.Find ("ARCNBDeinstall").GetComponent<Button> ().enabled = true;
					GameObject.Find ("ARCNBDeinstallText").GetComponent<Text> ().text = "Deinstall";
					GameObject.Find ("ARCNBDeinstallIcon").GetComponent<Image> ().enabled = true;
				}
			}else{
				// no card installed
				if (Canvas4DLC.activeSelf) {
					GameObject.Find ("ARCNBDeinstall").GetComponent<Button> ().enabled = false;
					GameObject.Find ("ARCNBDeinstallText").GetComponent<Text> ().text = string.Empty;
					GameObject.Find ("ARCNBDeinstallIcon").GetComponent<Image> ().enabled = false;
				}
			}

			// When the set is incomplete and the build is not Pro, the download controls set above
			// are turned off again and the title says the set needs Pro; a complete set keeps its
			// installed state either way.
			if (Canvas4DLC.activeSelf) {
				if (!isPro) {
					GameObject.Find ("ARCNBDownload").GetComponent<Button> ().enabled = false;
					GameObject.Find ("ARCNBDownloadIcon").GetComponent<Image> ().enabled = false;
					GameObject.Find ("ARCNBInstalled").GetComponent<Image> ().enabled = false;
					GameObject.Find ("ARCNBDownloadText").GetComponent<Text> ().text = string.Empty;
					GameObject.Find ("ArchenemyNB").GetComponent<Text> ().text = "Archenemy: Nicol Bolas <size=30>( Only available on Pro )</size>";
				} else {
					GameObject.Find ("ArchenemyNB").GetComponent<Text> ().text = "Archenemy: Nicol Bolas";
				}
			}

			return false;
		}
	}

}
