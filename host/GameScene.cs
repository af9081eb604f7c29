// The start program's match scene: camera, sound, the GamePlay object with its managers, the map's puddles,
// saws and flames, the game canvas, and the prefabs (cars, rival label, pick-ups, balls, effects).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Each call makes a fresh active, unparented object through Obj and passes it to
	/// Engine.Prefab, so two prefabs with one name are still distinct objects.
	/// </summary>
	static GameObject Prefab (string name)
	{
		return Engine.Prefab (Obj (name));
	}

	/// <summary>
	/// Returns the object it was given, so callers can chain AddComponent onto it. A null material
	/// leaves the collider with no shared material.
	/// </summary>
	static GameObject Circle (GameObject go, float radius, bool trigger, PhysicsMaterial2D material = null)
	{
		var circle = go.AddComponent<CircleCollider2D> ();
		circle.radius = radius;
		circle.isTrigger = trigger;
		circle.sharedMaterial = material;
		return go;
	}

	/// <summary>
	/// Frame sprites are numbered from 1, so Anim ("Dead", 5) holds Dead1 through Dead5 in that
	/// order.
	/// </summary>
	static SpriteAnimation Anim (string name, int frames)
	{
		var anim = ScriptableObject.CreateInstance<SpriteAnimation> ();
		anim.frames = new Sprite[frames];
		for (int i = 0; i < frames; i++)
			anim.frames [i] = Spr (name + (i + 1));
		return anim;
	}

	/// <summary>
	/// The renderer gets no sprite here. The effect's only art is the five frames named after it,
	/// and Destroyer gets a 1 second delay.
	/// </summary>
	static GameObject Effect (string name)
	{
		var fx = Prefab (name);
		fx.AddComponent<SpriteRenderer> ();
		fx.AddComponent<Destroyer> ().delayDestroy = 1f;
		var animator = fx.AddComponent<SpriteAnimator> ();
		animator.animation = Anim (name, 5);
		animator.speed = 0.1f;
		return fx;
	}

	/// <summary>
	/// The sprite and button icon are looked up by name, so Pick ("Ball", …) uses the sprites Ball
	/// and BallButton. The collider is always a trigger of the given radius.
	/// </summary>
	static PickableObj Pick (string name, PickObjType type, float radius)
	{
		var go = Prefab (name);
		go.AddComponent<SpriteRenderer> ().sprite = Spr (name);
		var pick = Circle (go, radius, true).AddComponent<PickableObj> ();
		pick.type = type;
		pick.nameObj = name;
		pick.buttonIcon = Spr (name + "Button");
		return pick;
	}

	/// <summary>
	/// All balls share radius 0.4. The trigger flag decides whether a ball passes through or
	/// collides, and T must be a Bullet with a public parameterless constructor.
	/// </summary>
	static GameObject Ball<T> (string name, bool trigger) where T : Bullet, new()
	{
		var ball = Prefab (name);
		ball.AddComponent<SpriteRenderer> ().sprite = Spr (name);
		ball.AddComponent<Rigidbody2D> ();
		Circle (ball, 0.4f, trigger).AddComponent<T> ();
		return ball;
	}

	/// <summary>
	/// The root holds the body, the solid collider and the shot sound. A Spinner child carries the
	/// sprite, the death animation and the shoot points.
	/// </summary>
	static GameObject CarPrefab (CarData data, PhysicsMaterial2D material)
	{
		var go = Prefab (data.nameCar);
		var car = go.AddComponent<Car> ();
		car.carData = data;
		car.spriteRend = Add<SpriteRenderer> ("Spinner", go.transform);
		car.shootPoints = new Transform[4];
		// The four points sit 2.2 units out at 90 degree steps: i = 0 gives (2.2, 0), 1 gives (0,
		// 2.2), 2 gives (-2.2, 0) and 3 gives (0, -2.2). As children of Spinner, they move with
		// it.
		for (int i = 0; i < 4; i++) {
			car.shootPoints [i] = Obj ("ShootPoint" + i, car.spriteRend.transform).transform;
			car.shootPoints [i].localPosition = Quaternion.Euler (0, 0, 90 * i) * new Vector3 (2.2f, 0);
			car.shootPoints [i].gameObject.AddComponent<ShootPointGizm> ();
		}
		// Only the freeze bonus gets a time (3). Shield and fire speed keep CarSpecBonus's
		// default.
		car.b_Freez = new CarSpecBonus { effectType = BonusEffectType.Freez, time = 3 };
		car.b_Shield = new CarSpecBonus { effectType = BonusEffectType.Shield };
		car.b_ShootSpeed = new CarSpecBonus { effectType = BonusEffectType.FireSpeed };
		// The death animation starts disabled and does not loop. When it ends, it calls the car's
		// DeadEvent.
		car.deadAnim = car.spriteRend.gameObject.AddComponent<SpriteAnimator> ();
		car.deadAnim.animation = Anim ("Dead", 5);
		car.deadAnim.speed = 0.1f;
		car.deadAnim.loop = false;
		car.deadAnim.enabled = false;
		car.deadAnim.onEndAnim = new UnityEngine.Events.UnityEvent ();
		car.deadAnim.onEndAnim.AddListener (car.DeadEvent);
		// The same material goes on the body and on the collider below; it is the one later stored
		// as GamePlay.carPhysMat.
		var body = go.AddComponent<Rigidbody2D> ();
		body.drag = 0.5f;
		body.sharedMaterial = material;
		Circle (go, 1.5f, false, material).AddComponent<AudioSource> ().clip = new AudioClip ("Shoot");
		return go;
	}

	static void Game ()
	{
		// The camera sits at z = -10 with orthographic size 8, and CameraCar is given the same -10
		// offset.
		var cam = Obj ("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ().orthographicSize = 8;
		cam.AddComponent<CameraCar> ().offset = new Vector3 (0, 0, -10);
		cam.AddComponent<ScreenShoter> ();
		Sound ();

		// One puddle material is shared by all three puddles and, further down, by the barrel
		// prefab.
		var puddle = new PhysicsMaterial2D ("Puddle");
		var carMaterial = new PhysicsMaterial2D ("Car");
		// The hazards are fixed: three puddles of radius 4, plus two saws and two flames of radius
		// 2, all triggers.
		foreach (Vector3 p in new[] { new Vector3 (-60, 20), new Vector3 (40, -30), new Vector3 (100, 40) })
			Circle (Obj ("Puddle"), 4f, true, puddle).transform.position = p;
		foreach (Vector3 p in new[] { new Vector3 (-100, -40), new Vector3 (20, 50) })
			Circle (Obj ("Saw"), 2f, true).AddComponent<Pila> ().transform.position = p;
		foreach (Vector3 p in new[] { new Vector3 (70, 0), new Vector3 (-20, -50) })
			Circle (Obj ("Flame"), 2f, true).AddComponent<GunFlame> ().transform.position = p;

		RectTransform canvas = Canvas ();
		var ui = Add<GameUI> ("GameUI", canvas);
		Transform ut = ui.transform;
		var info = Obj ("PlayerInfo", ut);
		// Every object here is a child of PlayerInfo, so moving uiData moves the bar, labels and
		// bonus icons together.
		ui.pci = new PlayerCenterInfo {
			uiData = (RectTransform)info.transform,
			healthBar = Img ("HealthBar", info.transform, "Health"),
			textName = Label ("PlayerName", info.transform),
			textHealth = Label ("PlayerHealth", info.transform),
			iconOffset = new Vector3 (0, 2),
			bonusFreez = Img ("FreezIcon", info.transform, "FreezIcon").gameObject,
			bonusShoot = Img ("FireSpeedIcon", info.transform, "FireSpeedIcon").gameObject,
			bonusShield = Img ("ShieldIcon", info.transform, "ShieldIcon").gameObject
		};
		ui.upInfo = new UpInfo { balls = Label ("Balls", ut), rpm = Label ("RPM", ut) };
		ui.bonusInfo = new BonusInformer { textInfo = Label ("Informer", ut) };
		// The informer label starts hidden.
		ui.bonusInfo.textInfo.enabled = false;
		ui.buttons = new ButtonWeapons { buttonLeft = ShootButton ("ShootLeft", ut), buttonRight = ShootButton ("ShootRight", ut) };
		// The left stick at x 200 gets the switcher ToRight, which passes "R". The right stick at
		// x 1080 gets ToLeft, which passes "L".
		ui.inputs = new[] { Joy ("JoyLeft", "ToRight", "R", ut, 200), Joy ("JoyRight", "ToLeft", "L", ut, 1080) };

		var arrow = Add<CarArrow> ("CarArrow", canvas);
		arrow.mainCanvas = canvas;
		arrow.textMoney = Label ("ArrowText", arrow.transform);
		arrow.textMoney.gameObject.AddComponent<ArrowText> ();
		var help = Add<GameHelp> ("GameHelp", canvas);
		help.textHelp = Label ("HelpText", help.transform);

		var lose = Add<LoseMenu> ("LoseMenu", canvas);
		Transform lt = lose.transform;
		lose.textCollected = Label ("CollectedLabel", lt);
		lose.textMoney = Label ("LoseCoins", lt);
		lose.textMoneyLevel = Label ("MatchCoins", lt);
		lose.textRecord = Label ("RecordLabel", lt);
		lose.textMoneyRecord = Label ("Record", lt);
		lose.textKill = Label ("Kills", lt);
		// buttonFeed must be set before its label, because the label is parented to its transform.
		// The button then starts hidden.
		lose.buttonFeed = Btn ("Rate", lt, lose.Feed).gameObject;
		lose.textButton = Label ("RateLabel", lose.buttonFeed.transform);
		lose.buttonFeed.SetActive (false);
		Btn ("Restart", lt, lose.ReStart);
		// The menu label is a child of the Menu button, not of the lose panel itself.
		lose.textButtMenu = Label ("MenuLabel", Btn ("Menu", lt, lose.LoadMenu).transform);
		// The whole lose menu starts inactive; GamePlay holds it as loseMenu.
		lose.gameObject.SetActive (false);

		var gp = Obj ("GamePlay");
		var gamePlay = gp.AddComponent<GamePlay> ();
		gamePlay.gameCanvas = canvas;
		gamePlay.loseMenu = lose.gameObject;
		gamePlay.carPhysMat = carMaterial;
		gamePlay.fxSmall = Effect ("FxSmall");
		gamePlay.fxBig = Effect ("FxBig");
		gamePlay.fxHit = Effect ("FxHit");
		gamePlay.coinsCar = Prefab ("Coins");
		gamePlay.coinsCar.AddComponent<Coins> ();
		gamePlay.aiUIPref = Prefab ("AIUI");
		var aiUI = gamePlay.aiUIPref.AddComponent<AIUI> ();
		Transform at = aiUI.transform;
		aiUI.offset = new Vector3 (0, 2);
		aiUI.textMoney = Label ("AIBalls", at);
		aiUI.healthBar = Img ("AIHealth", at, "Health");
		aiUI.bonusUI = new AIBonusUI {
			freezIcon = Img ("AIFreez", at, "FreezIcon").gameObject,
			shieldIcon = Img ("AIShield", at, "ShieldIcon").gameObject,
			fireSpeedIcon = Img ("AIFireSpeed", at, "FireSpeedIcon").gameObject
		};
		// All three AI bonus icons start hidden on the prefab.
		foreach (GameObject icon in new[] { aiUI.bonusUI.freezIcon, aiUI.bonusUI.shieldIcon, aiUI.bonusUI.fireSpeedIcon })
			icon.SetActive (false);

		gp.AddComponent<Balancer> ().carLimit = 20;
		var spawner = gp.AddComponent<PickableSpawner> ();
		var weapons = new List<GameObject> ();
		// Weapon pick-ups exist only for Fire, Ice and Jump. Their names come from the enum:
		// FireWeapon, IceWeapon and JumpWeapon.
		foreach (BallType type in new[] { BallType.Fire, BallType.Ice, BallType.Jump }) {
			PickableObj weapon = Pick (type + "Weapon", PickObjType.BallWeapon, 1f);
			weapon.ballType = type;
			weapons.Add (weapon.gameObject);
		}
		spawner.pickWeapons = weapons.ToArray ();
		spawner.pickBall = Pick ("Ball", PickObjType.BallEat, 0.5f).gameObject;
		// The ball sprites are in the order red, green, blue, unlike the car colours below, which
		// are red, blue, green.
		spawner.ballsSpr = new[] { Spr ("BallRed"), Spr ("BallGreen"), Spr ("BallBlue") };
		// Two slots match the two GameBonusType values and are filled by enum value: FireSpeed at
		// 0, Shield at 1.
		spawner.pickBonus = new GameObject[2];
		foreach (GameBonusType type in new[] { GameBonusType.FireSpeed, GameBonusType.Shield }) {
			PickableObj bonus = Pick (type.ToString (), PickObjType.Bonus, 1f);
			bonus.gameBonusType = type;
			bonus.gameObject.AddComponent<Mine> ();
			spawner.pickBonus [(int)type] = bonus.gameObject;
		}
		spawner.pickHealthBox = Pick ("HealthBox", PickObjType.HealthBox, 1f).gameObject;
		spawner.pickBarrel = Prefab ("Barrel");
		spawner.pickBarrel.AddComponent<SpriteRenderer> ().sprite = Spr ("Barrel");
		// The barrel is solid, not a trigger, with radius 1.5 and the puddle material.
		Circle (spawner.pickBarrel, 1.5f, false, puddle).AddComponent<Barrel> ();

		var prefabs = gp.AddComponent<CarPrefabs> ();
		var colors = gp.AddComponent<CarColors> ();
		// Both arrays follow the order of Cars, so index i in each refers to the same car.
		prefabs.carPrefabs = new CarPrefab[Cars.Length];
		colors.carColors = new CarColor[Cars.Length];
		for (int i = 0; i < Cars.Length; i++) {
			string name = Cars [i].nameCar;
			prefabs.carPrefabs [i] = new CarPrefab { carName = name, pref = CarPrefab (Cars [i], carMaterial) };
			colors.carColors [i] = new CarColor { carName = name, carColors = new[] { Spr (name + "Red"), Spr (name + "Blue"), Spr (name + "Green") } };
		}
		var balls = gp.AddComponent<BallsBulletMng> ();
		// The common, fire and ice balls are triggers using plain Bullet. Only the jump ball is
		// solid and uses BulletJump.
		balls.ballCommon = Ball<Bullet> ("BallCommon", true);
		balls.ballFire = Ball<Bullet> ("BallFire", true);
		balls.ballIce = Ball<Bullet> ("BallIce", true);
		balls.ballJump = Ball<BulletJump> ("BallJump", false);
	}

	/// <summary>
	/// The icon and bar start disabled, and a click calls this button's own SpawnWeapon.
	/// </summary>
	static ButtonWeapon ShootButton (string name, Transform parent)
	{
		var weapon = Add<ButtonWeapon> (name, parent);
		weapon.button = weapon.gameObject.AddComponent<Button> ();
		weapon.button.onClick.AddListener (weapon.SpawnWeapon);
		weapon.imageButton = Img (name + "Icon", weapon.transform);
		weapon.imageButton.enabled = false;
		weapon.buttonBar = Img (name + "Bar", weapon.transform);
		weapon.buttonBar.enabled = false;
		weapon.textHelp = Label (name + "Help", weapon.transform);
		weapon.textTypeBall = Label (name + "Type", weapon.transform);
		return weapon;
	}

	/// <summary>
	/// Places the stick at (x, 200) and makes a sibling switcher button under the same parent.
	/// GameUI.Instance is read when the button is clicked, not when the scene is built.
	/// </summary>
	static Inputs Joy (string name, string switcher, string side, Transform parent, float x)
	{
		var joy = Add<JoyStick> (name, parent);
		joy.transform.position = new Vector3 (x, 200);
		var button = Btn (switcher, parent, () => GameUI.Instance.SwitchInput (side));
		return new Inputs { Input = joy.gameObject, switcher = button.gameObject };
	}
}
