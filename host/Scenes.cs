// The start program's scenes, made as Unity's scene files would make them: each object with its components,
// fields and button calls. Art is blank named sprites.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Filled on the first read of Cars and then kept, so the menu and the match get the same
	/// CarData objects.
	/// </summary>
	static CarData[] s_Cars;

	/// <summary>
	/// Maps scene names to their builders; Program calls this before loading Intro.
	/// </summary>
	public static void Register ()
	{
		Engine.scenes ["Intro"] = Intro;
		Engine.scenes ["MainMenu"] = MainMenu;
		Engine.scenes ["Game"] = Game;
	}

	// The car data assets, made once and shared by the menu and the match.
	static CarData[] Cars
	{
		get {
			// Three cars at levels 1 to 3, costing 0, 500 and 1000. The first has no bonus.
			if (s_Cars == null)
				s_Cars = new[] {
					Car ("Spinner1", 1, 0, null, "Простой спиннер", "A plain spinner"),
					Car ("Spinner2", 2, 500, new CarBonus { type = BonusType.AddDamage, isPercent = true, value = 50 },
						"+50% урона при таране", "+50% ram damage"),
					Car ("Spinner3", 3, 1000, new CarBonus { type = BonusType.GetDamage, isPercent = true, value = -25 },
						"-25% получаемого урона", "-25% damage taken")
				};
			return s_Cars;
		}
	}

	/// <summary>
	/// Every car gets the same six-step stat tables; only name, level, cost, bonus and special text
	/// differ. The name serves as both the asset name and nameCar, and picks the Icon and Side
	/// sprites.
	/// </summary>
	static CarData Car (string name, int level, int cost, CarBonus bonus, string ru, string eng)
	{
		var data = ScriptableObject.CreateInstance<CarData> ();
		data.name = data.nameCar = name;
		data.icon = Spr (name + "Icon");
		data.iconSide = Spr (name + "Side");
		data.level = level;
		data.cost = cost;
		data.attack = new float[] { 1, 1.5f, 2, 2.5f, 3, 3.5f };
		data.hp = new float[] { 100, 125, 150, 175, 200, 225 };
		data.speed = new float[] { 40, 45, 50, 55, 60, 65 };
		data.timeWeapon = new float[] { 5, 6, 7, 8, 9, 10 };
		data.rotationSpeed = new float[] { 5, 10, 15, 20, 25, 30 };
		// A null bonus adds nothing to listBonus.
		if (bonus != null)
			data.listBonus.Add (bonus);
		data.specialText = new SpecialText { langRu = ru, langEng = eng };
		return data;
	}

	/// <summary>
	/// Each call makes a new sprite, so two calls with one name give two distinct objects. To share
	/// one, code must reuse the object, as caseSprites does below.
	/// </summary>
	static Sprite Spr (string name)
	{
		return new Sprite (name);
	}

	/// <summary>
	/// SetParent (parent, false) keeps the new object's local values rather than its world ones.
	/// The active flag is applied after parenting, so an object can be built inactive under a live
	/// parent.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// T needs a public parameterless constructor.
	/// </summary>
	static T Add<T> (string name, Transform parent = null) where T : Component, new()
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	static Text Label (string name, Transform parent, string text = "")
	{
		var label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	static Image Img (string name, Transform parent, string sprite = null)
	{
		var image = Add<Image> (name, parent);
		image.sprite = sprite == null ? null : Spr (sprite);
		return image;
	}

	/// <summary>
	/// Listeners are added in the order given, so Back hides the settings before ShowMainMenu runs.
	/// </summary>
	static Button Btn (string name, Transform parent, params UnityAction[] calls)
	{
		var button = Add<Button> (name, parent);
		foreach (UnityAction call in calls)
			button.onClick.AddListener (call);
		return button;
	}

	static RectTransform Canvas ()
	{
		// Every canvas is 1280 by 720, and the match's sticks at x 200 and 1080 fall inside that
		// width.
		var canvas = (RectTransform)Obj ("Canvas").transform;
		canvas.sizeDelta = new Vector2 (1280, 720);
		return canvas;
	}

	static void Intro ()
	{
		// Bridge carries BridgeData and AdManager; nothing else in Intro refers to it.
		var bridge = Obj ("Bridge");
		bridge.AddComponent<BridgeData> ();
		bridge.AddComponent<AdManager> ();
		var intro = Add<Intro> ("Intro", Canvas ());
		intro.textIntro = Label ("IntroText", intro.transform, "Spinner Arena");
		// The intro text starts fully transparent. curveAlpha runs from 0 at time 0 to 1 at time
		// 1, while time is set to 2.
		intro.textIntro.color = new Color (1, 1, 1, 0);
		intro.curveAlpha = new AnimationCurve (new Keyframe (0, 0), new Keyframe (1, 1));
		intro.time = 2f;
	}

	/// <summary>
	/// Music starts disabled. The ten named clips are stored in the order of names, each a new clip
	/// of that name.
	/// </summary>
	static SoundController Sound ()
	{
		var sound = Obj ("Sound");
		sound.AddComponent<AudioSource> ();
		var controller = sound.AddComponent<SoundController> ();
		controller.music = Add<AudioSource> ("Music", sound.transform);
		controller.music.clip = new AudioClip ("Music");
		controller.music.enabled = false;
		var names = new[] { "Button", "Start", "Safe", "Crush", "ExplosionBig", "SpeedUp", "Armor", "Bonus", "HealthBox", "Freez" };
		controller.clips = new SoundClip[names.Length];
		for (int i = 0; i < names.Length; i++)
			controller.clips [i] = new SoundClip { nameClip = names [i], clip = new AudioClip (names [i]) };
		return controller;
	}

	static void MainMenu ()
	{
		SoundController sound = Sound ();
		var menu = Obj ("Menu");
		var player = menu.AddComponent<PlayerData> ();
		// Six entries, as many as each stat table made in Car.
		player.costParams = new[] { 0, 1, 2, 4, 6, 10 };
		menu.AddComponent<CarContainer> ().carsData = Cars;
		var controller = menu.AddComponent<MenuController> ();
		var main = menu.AddComponent<MainMenu> ();
		var lang = menu.AddComponent<LangController> ();
		var translates = new List<TranslateText> ();
		// tr records a label with its Russian and English text. The list becomes lang.translates
		// only at the end, since ToArray copies and later tr calls would otherwise be lost.
		System.Action<Text, string, string> tr = (t, ru, eng) => translates.Add (new TranslateText { text = t, langRu = ru, langEng = eng });
		Transform canvas = Canvas ();

		main.textName = Add<InputField> ("Name", canvas);
		main.textName.onEndEdit.AddListener (s => player.ChangeName ());
		main.textMoney = Label ("Coins", canvas);
		main.iconCar = Img ("CarIcon", canvas);
		controller.mainMenu = Obj ("Title", canvas);
		tr (Label ("TitleText", controller.mainMenu.transform, "Spinner Arena"), "Арена спиннеров", "Spinner Arena");

		var select = Add<SelectCarMenu> ("SelectCar", canvas);
		controller.selectCarMenu = select.gameObject;
		Transform st = select.transform;
		// The picker shares the main menu's car icon and coins label rather than having its own.
		select.carIcon = main.iconCar;
		select.textMoney = main.textMoney;
		select.buttonNext = Btn ("Next", st, () => select.ChangeIndex (1)).gameObject;
		select.buttonPrev = Btn ("Prev", st, () => select.ChangeIndex (-1)).gameObject;
		var rows = new[] { "attack", "hp", "speed", "timeWeapon", "rotationSpeed" };
		var plus = new[] { "PlusAttack", "PlusHp", "PlusSpeed", "PlusTimeWeapon", "PlusRotationSpeed" };
		var rowRu = new[] { "Урон", "Прочность", "Скорость", "Стрельба", "Вращение" };
		var rowEng = new[] { "Damage", "Toughness", "Speed", "Fire time", "Rotation" };
		select.carParams = new GameObject[rows.Length];
		for (int i = 0; i < rows.Length; i++) {
			// Row names drop the first four letters of the plus button's name, so "PlusAttack"
			// gives RowAttack.
			var row = Add<CarParametrUI> ("Row" + plus [i].Substring (4), st);
			row.param = rows [i];
			row.disable = Spr ("LevelOff");
			row.enable = Spr ("LevelOn");
			tr (Label (rows [i] + "Label", row.transform, rowEng [i]), rowRu [i], rowEng [i]);
			row.iconsLevel = new Image[5];
			// Each row gets five level icons, named attackLevel1 to attackLevel5 for the first
			// row.
			for (int j = 0; j < 5; j++)
				row.iconsLevel [j] = Img (rows [i] + "Level" + (j + 1), row.transform);
			row.buttonPlus = Btn (plus [i], row.transform, row.PlusParametr).gameObject;
			select.carParams [i] = row.gameObject;
		}
		var locker = Add<LockerCar> ("Locker", st);
		select.carLocker = locker.gameObject;
		locker.buttonBuy = Btn ("Buy", locker.transform, locker.Buy);
		tr (Label ("BuyLabel", locker.buttonBuy.transform, "Buy"), "Купить", "Buy");
		locker.textSpecial = Label ("Special", locker.transform);
		tr (Label ("PlayLabel", Btn ("Play", st, select.Game).transform, "Play"), "Играть", "Play");
		tr (Label ("SettingsLabel", Btn ("Settings", st, controller.ShowSettings).transform, "Settings"), "Настройки", "Settings");

		// The settings panel starts inactive. Its sound buttons pass 0 and 5 to OnChangeSettings.
		var settings = Obj ("SettingsMenu", canvas, false);
		controller.settingsMenu = settings;
		Transform se = settings.transform;
		Btn ("Ru", se, () => lang.ChangeLang ("Ru"));
		Btn ("Eng", se, () => lang.ChangeLang ("Eng"));
		tr (Label ("SoundOffLabel", Btn ("SoundOff", se, () => sound.OnChangeSettings (0)).transform, "Sound off"), "Звук выкл.", "Sound off");
		tr (Label ("SoundOnLabel", Btn ("SoundOn", se, () => sound.OnChangeSettings (5)).transform, "Sound on"), "Звук вкл.", "Sound on");
		tr (Label ("LeaderAllLabel", Btn ("LeaderAll", se, controller.ShowMLeaderAll).transform, "All coins"), "Всего монет", "All coins");
		tr (Label ("LeaderRecordLabel", Btn ("LeaderRecord", se, controller.ShowMLeaderRecord).transform, "Record"), "Рекорд", "Record");
		tr (Label ("BackLabel", Btn ("Back", se, () => settings.SetActive (false), controller.ShowMainMenu).transform, "Back"), "Назад", "Back");

		var buy = Add<BuyForm> ("BuyForm", canvas);
		controller.menuBuy = buy.gameObject;
		buy.textInfo = Label ("BuyInfo", buy.transform);
		buy.textCost = Label ("BuyCost", buy.transform);
		Btn ("BuyYes", buy.transform, buy.Yes);
		Btn ("BuyNo", buy.transform, buy.No);
		buy.gameObject.SetActive (false);

		var ad = Add<AdForm> ("AdForm", canvas);
		controller.menuGetMoneyAd = ad.gameObject;
		ad.textInfo = Label ("AdInfo", ad.transform);
		ad.buttonOk = Btn ("AdYes", ad.transform, ad.Yes);
		ad.textTime = Label ("AdTime", ad.transform);
		Btn ("AdNo", ad.transform, ad.No);
		ad.gameObject.SetActive (false);

		var buyCar = Add<BuyCarForm> ("BuyCarForm", canvas);
		controller.buyCarForm = buyCar.gameObject;
		buyCar.textInfo = Label ("CarInfo", buyCar.transform);
		buyCar.textCost = Label ("CarCost", buyCar.transform);
		Btn ("CarYes", buyCar.transform, buyCar.Yes);
		Btn ("CarNo", buyCar.transform, buyCar.No);
		buyCar.gameObject.SetActive (false);

		var caseUI = Add<CaseUI> ("CaseUI", canvas);
		lang.caseUI = caseUI;
		caseUI.textTimer = Label ("CaseTimer", caseUI.transform);
		caseUI.caseImage = Img ("CaseImage", caseUI.transform, "CaseClosed");
		// Index 0 is the image's own closed sprite, the same object the image starts with.
		caseUI.caseSprites = new[] { caseUI.caseImage.sprite, Spr ("CaseOpen") };
		caseUI.coinsImage = Img ("CaseCoins", caseUI.transform, "Coins");
		caseUI.coinsImage.enabled = false;
		caseUI.animation = ScriptableObject.CreateInstance<SpriteAnimation> ();
		caseUI.animation.frames = new[] { Spr ("CaseOpen1"), Spr ("CaseOpen2"), Spr ("CaseOpen3"), Spr ("CaseOpen4"), Spr ("CaseOpen5") };
		// A click opens the case and then calls GetMoney, in that order.
		Btn ("Case", caseUI.transform, caseUI.OpenCase, caseUI.GetMoney);

		var net = Add<NetStat> ("NetStat", canvas);
		lang.netStat = net;
		net.netIcon = Img ("NetIcon", net.transform);
		net.icons = new[] { Spr ("Online"), Spr ("Offline") };
		net.text = Label ("NetText", net.transform);

		var loader = Add<LoaderUI> ("LoaderUI", canvas);
		// The loader is built inactive with an empty bar.
		loader.loader = Obj ("Loader", loader.transform, false);
		loader.loadBar = Img ("LoadBar", loader.loader.transform, "Bar");
		loader.loadBar.fillAmount = 0f;
		loader.textLoad = Label ("LoadText", loader.loader.transform);

		// Set last so that every tr call above is included.
		lang.translates = translates.ToArray ();
	}
}
