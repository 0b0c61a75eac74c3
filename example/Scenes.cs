// The host's scenes and shared assets: what the engine's scene and asset files would hold. Each
// builder makes the scene's objects and sets every public field that a script reads.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	/// <summary>
	/// These are built by MakeAssets at each Boot and handed to every scene builder, so each load
	/// of a scene gets the same asset objects rather than fresh ones.
	/// </summary>
	static Thandas mThandas;
	static Gillis mGillis;
	static GameObject mModePrefab, mStorePrefab, mCoinPrefab, mScoreEffectPrefab, mTrailPrefab, mPatternPrefab, mBlastPrefab, mGroundHitPrefab;

	static GameObject Obj (string name, Transform parent = null, params Type[] components)
	{
		GameObject go = new GameObject (name);
		// The new object starts as a root. Reparenting with worldPositionStays false keeps its
		// local position at zero, so it sits exactly on its parent.
		if (parent != null)
			go.transform.SetParent (parent, false);
		// Components are added in the order given. That order decides which one GetComponent
		// returns first when two share a base type.
		foreach (Type t in components)
			go.AddComponent (t);
		return go;
	}

	static T Add<T> (string name, Transform parent = null) where T : Component
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	static GameObject At (GameObject go, float x, float y)
	{
		go.transform.position = new Vector3 (x, y, 0f);
		return go;
	}

	/// <summary>
	/// Empty by default, so Print shows nothing for the label until a script gives it text.
	/// </summary>
	static Text Label (string name, Transform parent, string text = "")
	{
		Text t = Add<Text> (name, parent);
		t.text = text;
		return t;
	}

	static Button Btn<T> (string name, Transform parent, T target, Action<T> call) where T : UnityEngine.Object
	{
		Button b = Add<Button> (name, parent);
		// The target goes in as an Object instead of being captured in a closure. When Instantiate
		// copies the event, Remap can then swap the target for the clone's matching component.
		b.onClick.AddListener (target, call);
		return b;
	}

	static GameObject Hidden (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// Used for both the store tab and the result screen's bat view, so the three images carry the
	/// same names in each.
	/// </summary>
	static void BatImages (ThandaTab tab)
	{
		tab._PowerProgress = Add<Image> ("Power", tab.transform);
		tab._StrengthProgress = Add<Image> ("Strength", tab.transform);
		tab._Thanda = Add<Image> ("Thanda", tab.transform);
	}

	static Camera MainCamera ()
	{
		Camera cam = Add<Camera> ("Main Camera");
		// Camera.main looks for this tag. With the camera at x 0 and y 0, ScreenToWorldPoint maps
		// the screen centre, pixel 640 by 360, to world 0, 0.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0f, 0f, -10f);
		return cam;
	}

	static void Fps ()
	{
		HUDFPS fps = Add<HUDFPS> ("FPS");
		// The Text sits on the FPS object itself, so Print lists it as FPS followed by whatever
		// HUDFPS writes.
		fps.fpsText = fps.gameObject.AddComponent<Text> ();
	}

	// Made once a run, under an inactive holder that survives scene loads.
	static void MakeAssets ()
	{
		GameObject holder = Hidden (new GameObject ("Assets"));
		// Everything under this inactive holder is inactive in hierarchy, so AddComponent does not
		// wake the templates' scripts, and the kept flag lets the holder outlive scene loads. A
		// clone made by Instantiate is a new root that copies only the template's own active flag,
		// so it comes out active.
		UnityEngine.Object.DontDestroyOnLoad (holder);
		Transform h = holder.transform;

		mThandas = ScriptableObject.CreateInstance<Thandas> ();
		// By index: bat 0 costs 0 at level 1, bat 2 costs 500 at level 5, and bat 5 costs 7 at
		// level 20.
		int[] mPrices = { 0, 100, 500, 3, 5, 7 }, mLevels = { 1, 1, 5, 1, 10, 20 };
		string[] mNames = { "Plain", "Bamboo", "Oak", "Teak", "Steel", "Gold" };
		mThandas._ThandaArray = new ThandaData[6];
		for (int i = 0; i < 6; i++) {
			// Only bat 0 starts unlocked. Power and strength rise by 0.3 and 0.2 per index, so
			// Teak, index 3, gets 1.9 and 1.6.
			mThandas._ThandaArray[i] = new ThandaData { id = i, coins = mPrices[i], Level = mLevels[i], isLocked = i > 0, _Power = 1f + 0.3f * i,
				_Strength = 1f + 0.2f * i, _Connect = 0.5f, _ThandaName = mNames[i], _Thanda = Resources.Load<Sprite> ("Thandas/" + i) };
		}

		// Made before the gilli data, since each entry holds it as its trail.
		mTrailPrefab = Obj ("Trail", h);
		mGillis = ScriptableObject.CreateInstance<Gillis> ();
		mGillis._GilliArray = new GilliData[3];
		for (int i = 0; i < 3; i++) {
			// Environments 1, 2 and 3 start at speed 7, 11 and 15, with start direction -3, 0 and
			// 3. The collider direction mirrors it as 3, 0 and -3.
			mGillis._GilliArray[i] = new GilliData { _EnvironmentNo = i + 1, _StartSpeed = 7f + 4f * i, _ColliderSpeed = 7f + 4f * i, _StartDirection = -3f + 3f * i,
				_ColliderDirection = 3f - 3f * i, _massValue = 0.75f, _progressValue = 0.35f, _Gilli = Resources.Load<Sprite> ("Gillis/" + i), _Trail = mTrailPrefab };
		}

		mModePrefab = Obj ("Mode", h, typeof (Image), typeof (Button));
		Hidden (Label ("Lock", mModePrefab.transform).gameObject);
		mCoinPrefab = Obj ("Coin", h, typeof (Image));
		// Built on a TextMesh, so Print shows a score effect's text while its alpha is above 0.
		mScoreEffectPrefab = Obj ("ScoreEffect", h, typeof (TextMesh), typeof (ScoreEffect));
		mPatternPrefab = Obj ("Pattern", h, typeof (SpriteRenderer));
		mPatternPrefab.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Pattern");
		mBlastPrefab = Obj ("BalloonBlast", h);
		mGroundHitPrefab = Obj ("GroundHit", h);
		mStorePrefab = StorePrefab (h);
	}

	static GameObject StorePrefab (Transform h)
	{
		Store store = Obj ("Store", h, typeof (Canvas)).AddComponent<Store> ();
		store._Thandas = mThandas;
		Transform panel = Obj ("Panel", store.transform).transform;
		GameObject inApp = Obj ("InApp", store.transform);
		store._InAppScreen = inApp;
		store._CoinsTxt = Label ("Coins", panel);
		store._notEnoughText = Label ("NotEnough", panel, "Not enough coins");
		store._watchVideoButton = Btn ("WatchVideo", panel, store, t => t.OnWatchVideoClicked ());
		Btn ("Back", panel, store, t => t.BackClicked ());
		// This button has two listeners: a click hides the store panel and shows the in-app
		// screen. The in-app screen keeps that panel as _calledScreen.
		Btn ("AddCoins", panel, panel.gameObject, g => g.SetActive (false)).onClick.AddListener (inApp, g => g.SetActive (true));

		StoreThandaTab tab = Add<StoreThandaTab> ("Tab", Obj ("Tabs", panel).transform);
		Transform t0 = tab.transform;
		tab._Store = store;
		// Buy starts hidden while Select and Selected show. The whole tab is then kept hidden as
		// _ThandaTab.
		tab._BuyBtn = Hidden (Btn ("Buy", t0, tab, t => t.OnBuyClicked ()).gameObject);
		Add<Image> ("Icon", tab._BuyBtn.transform);
		Label ("Cost", tab._BuyBtn.transform, "Buy");
		tab._SelectBtn = Btn ("Select", t0, tab, t => t.OnSelectClicked ()).gameObject;
		tab._Selected = Label ("Selected", t0, "Selected").gameObject;
		tab._UnlockLevel = Obj ("Locked", t0);
		Label ("Level", tab._UnlockLevel.transform);
		tab._Coinstext = Label ("Price", t0);
		tab._Nametext = Label ("Name", t0);
		BatImages (tab);
		tab.watchVideoImage = Resources.Load<Sprite> ("WatchVideo");
		store._ThandaTab = Hidden (tab.gameObject);

		InAppScreen screen = inApp.AddComponent<InAppScreen> ();
		screen._CoinsTxt = store._CoinsTxt;
		screen._calledScreen = panel.gameObject;
		for (int i = 0; i < 3; i++) {
			// Each pass makes its own copy. The for loop's i is one variable shared by every
			// lambda, so capturing it would make each Pack button pass 3. With the copy, Pack0 to
			// Pack2 pass 0 to 2.
			int mPack = i;
			Btn ("Pack" + i, inApp.transform, screen, t => t.OnBuyClicked (mPack));
		}
		Btn ("Close", inApp.transform, screen, t => t.OnClose ());
		Hidden (inApp);
		return store.gameObject;
	}

	static void SplashScene ()
	{
		SoundHandler sound = Obj ("SoundHandler", null, typeof (AudioSource)).AddComponent<SoundHandler> ();
		// These names are what AudioSource prints after `sound:` when a clip plays.
		sound._BalloonHit = new AudioClip { name = "BalloonHit" };
		sound._WoodHit = new AudioClip { name = "WoodHit" };
		sound._MetalHit = new AudioClip { name = "MetalHit" };
		sound._swipeSound = new AudioClip { name = "Swipe" };
		sound._coinSound = new AudioClip { name = "Coin" };
		sound._TapSound = new AudioClip { name = "Tap" };
		SplashScreen splash = Add<SplashScreen> ("Splash");
		splash._Progress = Add<Image> ("Progress", splash.transform);
		splash._Progress.fillAmount = 0f;
	}

	static void MainMenuScene ()
	{
		MainCamera ();
		MainMenu menu = Add<MainMenu> ("MainMenu");
		Transform m = menu.transform;
		// SoundOn passes false and SoundOff passes true. The options panel and the pause screen
		// below follow the same pattern.
		menu._SoundOn = Btn ("SoundOn", m, menu, t => t.SoundClicked (false)).gameObject;
		menu._SoundOff = Btn ("SoundOff", m, menu, t => t.SoundClicked (true)).gameObject;
		// Each pops in for longer than the 2 s after which MainMenu stops it.
		menu._SoundOn.AddComponent<ScaleFrom> ().time = 2.5f;
		menu._SoundOff.AddComponent<ScaleFrom> ().time = 2.5f;
		Btn ("Store", m, menu, t => t.OnStoreClicked ());
		Btn ("Leaderboard", m, menu, t => t.OnLeaderboardClicked ());
		Btn ("Rate", m, menu, t => t.OnRateItClicked ());
		Btn ("Instructions", m, menu, t => t.OnInstructionBtnClicked ());
		menu._StoreScreen = mStorePrefab;
		menu._EnvironmentBtn = mModePrefab;
		menu._TotalNoOfEnvironments = 3;
		// There are three environments, unlocked at levels 1, 10 and 20. The count matches the
		// three GilliData entries and the three max distances in GameScene.
		menu._EnvironmentUnlockLevel = new[] { 1, 10, 20 };

		menu._InstructionPanel = Obj ("InstructionPanel");
		Transform panel = menu._InstructionPanel.transform;
		Btn ("Close", panel, menu, t => t.OnInstructionCloseBtnClicked ());
		HandMoveScript hand = Add<HandMoveScript> ("Hand", panel);
		hand.speed = 1f;
		hand.pointA = At (Obj ("PointA", panel), -1f, 0f);
		// At sets world positions, so these are x -1 and 1. With the panel at the origin, they are
		// also its local positions.
		hand.pointB = At (Obj ("PointB", panel), 1f, 0f);
		Hidden (menu._InstructionPanel);
		// A root label outside the menu, hidden at the start.
		menu._pleasewaitText = Hidden (Label ("PleaseWait", null, "Please wait...").gameObject);

		ScrollHandler scroll = Add<ScrollHandler> ("ModesScroll");
		// The pointer's release over the scroll view.
		scroll.gameObject.AddComponent<Button> ().onClick.AddListener (scroll, t => t.OnMouseUp ());
		// Naming RectTransform in the type list makes the GameObject build a RectTransform in
		// place of a Transform. The casts below depend on it.
		GameObject modes = new GameObject ("Modes", typeof (RectTransform));
		modes.transform.SetParent (scroll.transform, false);
		modes.AddComponent<ContentSizeFitter> ();
		HorizontalLayoutGroup layout = modes.AddComponent<HorizontalLayoutGroup> ();
		// The content is 1500 by 400, with 40 of left padding and 20 between modes.
		layout.padding.left = 40;
		layout.spacing = 20f;
		((RectTransform) modes.transform).rect = new Rect (0f, 0f, 1500f, 400f);
		scroll._ScrollContent = modes;
		menu.panelToAttachButtonsTo = (RectTransform) modes.transform;

		Option options = Hidden (Obj ("OptionsPanel")).AddComponent<Option> ();
		Transform o = options.transform;
		// A root button whose target is the panel's GameObject itself, so a click activates the
		// hidden options panel.
		Btn ("Options", null, options.gameObject, g => g.SetActive (true));
		options._SoundOn = Btn ("SoundOn", o, options, t => t.SoundClicked (false)).gameObject;
		options._SoundOff = Btn ("SoundOff", o, options, t => t.SoundClicked (true)).gameObject;
		options._VibrationOn = Btn ("VibrationOn", o, options, t => t.VibrationClicked (false)).gameObject;
		options._VibrationOff = Btn ("VibrationOff", o, options, t => t.VibrationClicked (true)).gameObject;
		Btn ("Back", o, options, t => t.BackClicked ());

		// One object for each tween component that no other object uses.
		MoveBy moveBy = Add<MoveBy> ("MoveBy");
		moveBy.y = 1f;
		moveBy.time = 1f;
		MoveFrom moveFrom = Add<MoveFrom> ("MoveFrom");
		moveFrom.x = -2f;
		moveFrom.time = 1f;
		MoveTo moveTo = Add<MoveTo> ("MoveTo");
		moveTo.x = 2f;
		moveTo.y = 1f;
		moveTo.time = 1f;
		ScaleBy scaleBy = Add<ScaleBy> ("ScaleBy");
		scaleBy.x = scaleBy.y = scaleBy.z = 2f;
		scaleBy.time = 1f;
		ScaleTo scaleTo = Add<ScaleTo> ("ScaleTo");
		scaleTo.x = scaleTo.y = scaleTo.z = 3f;
		scaleTo.time = 1f;
		ColorTo colorTo = Obj ("ColorTo", null, typeof (SpriteRenderer)).AddComponent<ColorTo> ();
		colorTo.color = new Color (1f, 0f, 0f);
		colorTo.time = 1f;
		Fps ();
	}

	static void GameScene ()
	{
		Camera cam = MainCamera ();
		// The follower sits on the camera and gets Gilli as its target below.
		CameraHandler follow = cam.gameObject.AddComponent<CameraHandler> ();
		GameObject background = Obj ("Background");
		CamPerspectiveMovement parallax = background.AddComponent<CamPerspectiveMovement> ();
		parallax._Camera = cam.transform;
		// The background moves half as far as the camera: with the camera at x 10, it sits 5 to
		// the right of where it started.
		parallax._Fraction = 0.5f;
		ScreenPatternHandler patterns = background.AddComponent<ScreenPatternHandler> ();
		patterns._Patterns = new[] { mPatternPrefab };
		patterns._PatternPointers = new Transform[5];
		// Five rows under the background, at x -4 and y 4, 2, 0, -2 and -4, all set as world
		// positions.
		for (int i = 0; i < 5; i++)
			patterns._PatternPointers[i] = At (Obj ("Row" + i, background.transform), -4f, 4f - 2f * i).transform;
		Obj ("ScoreHandler", null, typeof (ScoreHandler));
		GameplayManager manager = Add<GameplayManager> ("GameplayManager");

		// The circle comes before the polygon, so GetComponent<Collider2D>, which
		// Physics2D.Contact uses, gets the circle. The circle is also the only shape
		// Physics2D.Raycast checks.
		GameObject g = Obj ("Gilli", null, typeof (SpriteRenderer), typeof (Rigidbody2D), typeof (CircleCollider2D), typeof (PolygonCollider2D));
		Gilli gilli = g.AddComponent<Gilli> ();
		follow._Target = g.transform;
		gilli._rigidBody = g.GetComponent<Rigidbody2D> ();
		gilli._Gillis = mGillis;
		gilli._Shadow = At (Obj ("Shadow"), 0f, -1f).transform;
		gilli._Flag = At (Obj ("Flag"), 0f, -1f);
		gilli._BalloonBlast = mBlastPrefab;
		gilli._GroundHitParticle = mGroundHitPrefab;
		gilli._ScoreEffect = mScoreEffectPrefab;
		gilli._CommentText = At (Obj ("CommentText", null, typeof (TextMesh), typeof (CommentText)), 0f, 2f);
		gilli._cameraHandlers = new[] { follow };
		gilli._cameraPerspectives = new[] { parallax };
		// One maximum per environment: 200, 250 and 300.
		gilli._EnvMaxDistances = new[] { 200, 250, 300 };
		gilli._MaxDistanceObj = Obj ("MaxDistance", null, typeof (PolygonCollider2D));
		Obj ("GilliTrigger", null, typeof (PolygonCollider2D));
		Obj ("Ground", null, typeof (PolygonCollider2D));
		Obj ("Balloon", null, typeof (PolygonCollider2D));
		// The three triggers are found by name, so these names must stay unique. Ground and Prop
		// stay solid, so a touch with either one lasts as a contact until one of the pair is moved
		// or has its velocity set.
		foreach (string trigger in new[] { "MaxDistance", "GilliTrigger", "Balloon" })
			Find (trigger).GetComponent<Collider2D> ().isTrigger = true;
		Obj ("Prop", null, typeof (Rigidbody2D), typeof (PolygonCollider2D), typeof (Property)).tag = "Property";

		SwipeGesture swipe = Add<SwipeGesture> ("SwipeGesture");
		swipe._Gilli = gilli;
		swipe._Thandas = mThandas;
		swipe._touchObj = Obj ("Touch", swipe.transform);
		gilli._SwipeGesture = swipe;

		GameplayHUD hud = Add<GameplayHUD> ("HUD");
		Transform h = hud.transform;
		GameObject frame = Obj ("ProgressFrame", h);
		hud._ProgressBar = Add<Image> ("Progress", frame.transform);
		// The frame is hidden, so the progress bar starts out of view with it.
		Hidden (frame);
		hud._TapObj = Btn ("Tap", h, hud, t => t.OnTapClicked ()).gameObject;
		hud._PauseObj = Btn ("Pause", h, hud, t => t.OnPauseClicked ()).gameObject;
		// Score starts at 0, and Level starts empty, so it prints nothing.
		hud._ScoreText = Label ("Score", h, "0");
		hud._LevelText = Label ("Level", h);
		hud._LevelHitCount = new[] { 3, 5, 7 };
		hud._ThirdThemeSprite = Resources.Load<Sprite> ("Modes/3");
		hud._InstructionPanel = Obj ("InstructionPanel", h);
		Btn ("GotIt", hud._InstructionPanel.transform, hud, t => t.CloseInstructionPage ());
		Hidden (hud._InstructionPanel);
		hud.themeUnlockedPanel = Obj ("ThemeUnlocked", h);
		Add<Image> ("Theme", hud.themeUnlockedPanel.transform);
		// OK hides its own panel directly, with no script involved.
		Btn ("OK", hud.themeUnlockedPanel.transform, hud.themeUnlockedPanel, p => p.SetActive (false));
		Hidden (hud.themeUnlockedPanel);
		manager._Gilli = gilli;
		manager._SwipeGesture = swipe;
		manager._GameplayHUD = hud;

		PauseScreen pause = Add<PauseScreen> ("PauseScreen");
		Transform p0 = pause.transform;
		Btn ("Resume", p0, pause, t => t.ResumeClicked ());
		Btn ("Home", p0, pause, t => t.OnHomeClicked ());
		pause._SoundOn = Btn ("SoundOn", p0, pause, t => t.SoundClicked (false)).gameObject;
		pause._SoundOff = Btn ("SoundOff", p0, pause, t => t.SoundClicked (true)).gameObject;
		pause._QuitPanel = Obj ("QuitPanel", p0);
		Btn ("Yes", pause._QuitPanel.transform, pause, t => t.OnYesButtonClicked ());
		Btn ("No", pause._QuitPanel.transform, pause, t => t.OnNoButtonClicked ());
		Hidden (pause._QuitPanel);
		// The pause screen is hidden with its quit panel inside, also hidden. Showing the pause
		// screen alone still leaves the quit panel out of view.
		hud._PauseScreen = Hidden (pause.gameObject);

		ResultScreen result = Add<ResultScreen> ("Result");
		Transform r = result.transform;
		result._StoreScreen = mStorePrefab;
		result._Thandas = mThandas;
		result._ScoreTxt = Label ("Score", r);
		result._BestScoreTxt = Label ("BestScore", r);
		result._DistanceTxt = Label ("Distance", r);
		result._MaxDistTxt = Label ("MaxDist", r);
		result._EarnedCoinTxt = Label ("EarnedCoins", r);
		result._CoinsTxt = Label ("Coins", r);
		// Coins is placed at world 4, 3, and CoinStart below sits at -4, 0.
		At (result._CoinsTxt.gameObject, 4f, 3f);
		result._highScoreObject = Label ("NewBest", r, "New best score!");
		result._maxDistObject = Label ("NewMax", r, "New max distance!");
		Hidden (result._highScoreObject.gameObject);
		Hidden (result._maxDistObject.gameObject);
		result._doubleCoinBtn = Btn ("DoubleCoins", r, result, t => t.DoubleCoinsBtnClicked ());
		result._empatyObject = At (Obj ("CoinStart", r), -4f, 0f);
		result._coinImage = mCoinPrefab;
		// The bat view gets the same Power, Strength and Thanda images as the store tab, plus a
		// BatName label.
		result._ThandaTabUpdate = Add<ThandaTabUpdate> ("Bat", r);
		result._ThandaTabUpdate._ThandaName = Label ("BatName", result._ThandaTabUpdate.transform);
		BatImages (result._ThandaTabUpdate);
		Btn ("Store", r, result, t => t.OnStoreBtnClicked ());
		Btn ("Home", r, result, t => t.OnHomeBtnClicked ());
		Btn ("Retry", r, result, t => t.OnRetryBtnClicked ());
		Btn ("Share", r, result, t => t.OnShareBtnClicked ());
		// Hidden at the start. The HUD holds it alongside the pause screen.
		hud._ResultScreen = Hidden (result.gameObject);
		Fps ();
	}
}
