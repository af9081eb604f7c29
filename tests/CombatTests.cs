using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine;
using Xunit;

// The match's jobs: shooting, hits, death, the lose screen, screenshots and saved state.
public class CombatTests : GameTest
{
	Bullet[] BallsOf (Car car)
	{
		return Object.FindObjectsOfType<Bullet> ().Where (b => b.carShoot == car).ToArray ();
	}

	// The car throws its balls of the given type; the first is put on the target and a frame runs.
	Bullet Hit (Car from, BallType type, Car target)
	{
		from.m_BallType = type;
		Bullet[] before = BallsOf (from);
		BallsBulletMng.Instance.Shoot (from);
		Bullet ball = BallsOf (from).First (b => !before.Contains (b));
		ball.transform.position = target.transform.position;
		Run ("wait 0.04");
		return ball;
	}

	[Fact]
	public void ShootingThrowsAtTheBallRateForTheWeaponTimeThenReloads ()
	{
		Match ();
		Player.UpdateBalls (8);
		Assert.Contains ("ShootLeft cannot be tapped", Run ("tap ShootRight\nwait 1.1\ntap ShootLeft"));
		Bullet[] balls = BallsOf (Player);
		Assert.Equal (12, balls.Length);
		Assert.All (balls, b => Assert.True (Vector3.Angle (b.GetComponent<Rigidbody2D> ().velocity, b.transform.position - Player.transform.position) < 10));
		Assert.Matches ("Image ShootLeftBar: none \\(fill 0\\.[1-4]", Run ("wait 5\nscreen"));
		Assert.Contains ("Button ShootLeft: can be tapped", Run ("wait 4.5\nscreen"));
		Match ();
		Player.UpdateBalls (8);
		Player.b_ShootSpeed.Activate ();
		Run ("tap ShootLeft\nwait 1.1");
		Assert.Equal (20, BallsOf (Player).Length);
	}

	[Fact]
	public void CommonHurtsByAttackFireDoublesIceFreezesOwnNeverHurts ()
	{
		Match ();
		float hp = Player.hp;
		Bullet ball = Hit (Rival, BallType.Common, Player);
		Assert.Equal (hp - ball.damage, Player.hp);
		Assert.False (ball);
		Hit (Rival, BallType.Fire, Player);
		Assert.Equal (hp - 3 * ball.damage, Player.hp);
		string ice = Hit (Rival, BallType.Ice, Player).damage + Run ("screen");
		Assert.Equal (hp - 3 * ball.damage, Player.hp);
		Assert.True (Player.b_Freez.active);
		Assert.Contains ("Text Informer: You are frozen", ice);
		Assert.True (Hit (Player, BallType.Common, Player));
		Assert.Equal (hp - 3 * ball.damage, Player.hp);
	}

	[Fact]
	public void ShieldBlocksHitsButNotHealing ()
	{
		Match ();
		bool dead;
		Player.GetDamage (out dead, 40);
		Player.b_Shield.Activate ();
		Hit (Rival, BallType.Fire, Player);
		Assert.Equal (160, Player.hp);
		PickUp (PickObjType.HealthBox);
		Assert.Equal (190, Player.hp);
	}

	[Fact]
	public void JumpingBallBouncesOffItsThrowerAndHurtsOnContact ()
	{
		Match ();
		Bullet own = Hit (Player, BallType.Jump, Player);
		Assert.IsType<BulletJump> (own);
		Assert.True (own && (own.transform.position - Player.transform.position).magnitude >= 1.8f);
		float hp = Player.hp;
		Bullet ball = Hit (Rival, BallType.Jump, Player);
		Assert.False (ball);
		Assert.Equal (hp - ball.damage, Player.hp);
	}

	[Fact]
	public void RammingBarrelsSawsFlamesAndPuddles ()
	{
		Match ();
		Car rival = Rival;
		float rivalHp = rival.hp;
		rival.transform.position = Player.transform.position + new Vector3 (2, 0);
		Assert.Contains ("Sound: Crush", Run ("wait 0.04"));
		Assert.Equal (195, Player.hp);
		Assert.Equal (rivalHp - 5 * (rival.carData.nameCar == "Spinner3" ? 0.75f : 1), rival.hp);
		Player.transform.position = Object.FindObjectOfType<Barrel> ().transform.position + new Vector3 (2.5f, 0);
		Run ("wait 0.04");
		Assert.Equal (170, Player.hp);
		Player.transform.position = Object.FindObjectOfType<Pila> ().transform.position;
		Run ("wait 0.5");
		Assert.InRange (Player.hp, 160, 166);
		Player.transform.position = Object.FindObjectOfType<GunFlame> ().transform.position;
		float hp = Player.hp;
		Run ("wait 0.5");
		Assert.InRange (Player.hp, hp - 15, hp - 9);
		Player.UpdateBalls (10);
		Run ("wait 0.04");
		float rpm = Player.GetRPM ();
		Player.transform.position = GameObject.FindObjectsOfType<CircleCollider2D> ().First (c => c.name == "Puddle").transform.position;
		Run ("wait 0.1");
		Assert.Equal (rpm - 10, Player.GetRPM (), 2);
	}

	[Fact]
	public void ABallDestroysABonusItHits ()
	{
		Match ();
		Mine bonus = Object.FindObjectOfType<Mine> ();
		Rival.m_BallType = BallType.Common;
		BallsBulletMng.Instance.Shoot (Rival);
		BallsOf (Rival).First ().transform.position = bonus.transform.position;
		Run ("wait 0.04");
		Assert.False (bonus);
		Assert.Equal (20, Object.FindObjectsOfType<Mine> ().Length);
	}

	[Fact]
	public void DeathPlaysTheAnimationExplodesAndTheKillerGetsAtMostTenBalls ()
	{
		Match ();
		Car rival = Rival;
		rival.UpdateBalls (30);
		rival.hp = 0.5f;
		int balls = Player.GetBallsCount ();
		Hit (Player, BallType.Common, rival);
		Assert.True (rival.isDead && rival.deadAnim.enabled);
		Assert.Equal (balls + 10, Player.GetBallsCount ());
		Assert.Equal (1, Player.countKills);
		Hit (Player, BallType.Common, rival);
		Assert.Equal (balls + 10, Player.GetBallsCount ());
		Assert.Equal (1, Player.countKills);
		Assert.Equal (18, Balancer.Instance.listCar.Count (c => c.ai && !c.isDead));
		Assert.DoesNotContain ("ExplosionBig", Run ("wait 0.3"));
		Assert.Contains ("Sound: ExplosionBig", Run ("wait 0.3"));
		Assert.False (rival);
		Assert.Contains (Object.FindObjectsOfType<SpriteRenderer> (), r => r.name == "FxBig");
	}

	void Lose (int balls)
	{
		Player.UpdateBalls (balls - Player.GetBallsCount ());
		bool dead;
		Player.GetDamage (out dead, 1000);
	}

	[Fact]
	public void LoseScreenShowsTheFiguresAndRestartBanksAndReplays ()
	{
		Match ("Money=100", "RecordMoney=30", "AllMoney=200");
		Lose (60);
		Assert.DoesNotContain ("LoseCoins", Run ("wait 0.9\nscreen"));
		Assert.All (Balancer.Instance.listCar, c => Assert.Equal (RigidbodyType2D.Static, c.GetComponent<Rigidbody2D> ().bodyType));
		string lose = Run ("wait 0.2\nscreen");
		Assert.Contains ("Text LoseCoins: 160", lose);
		Assert.Contains ("Text MatchCoins: 60", lose);
		Assert.Contains ("Text Record: 30", lose);
		Assert.Contains ("Text Kills: Destroyed 0 spinners", lose);
		Assert.Contains ("Open URL: market://details?id=YOUR_APP_PACKAGE_ID", Run ("tap Rate"));
		Assert.Contains ("Scene loaded: Game", Run ("tap Restart\nwait 0.1"));
		Assert.Equal (160, PlayerPrefs.GetInt ("Money"));
		Assert.Equal (60, PlayerPrefs.GetInt ("RecordMoney"));
		Assert.Equal (260, PlayerPrefs.GetInt ("AllMoney"));
		Run ("wait 0.5");
		Lose (20);
		string second = Run ("wait 1.1\nscreen");
		Assert.Contains ("Text Record: 60", second);
		Assert.DoesNotContain ("Rate", second);
		Run ("tap Restart\nwait 0.1");
		Assert.Equal (60, PlayerPrefs.GetInt ("RecordMoney"));
	}

	[Fact]
	public void MenuBanksTheMatchAndEveryThirdLossShowsAnInterstitial ()
	{
		Match ();
		for (int i = 1; i <= 3; i++) {
			Lose (5);
			Assert.Equal (i == 3, Run ("wait 1.1").Contains ("Appodeal: show interstitial"));
			Run (i < 3 ? "tap Restart\nwait 0.5" : "tap Menu\nwait 0.1\nscreen");
		}
		Assert.Contains ("Text Coins: 215", Run ("screen"));
		Assert.Contains ("Leaderboard LEADERBOARD_RECORD_ID: 5", Run ("tap Settings\ntap LeaderRecord"));
		Assert.Equal (215, PlayerPrefs.GetInt ("Money"));
	}

	[Fact]
	public void KeyFWritesAPngAtTwiceTheScreenOrAJpg ()
	{
		Match ();
		foreach (string old in Directory.GetFiles (".", "Project-*"))
			File.Delete (old);
		Run ("key F\nwait 0.1");
		string png = Assert.Single (Directory.GetFiles (".", "Project-*.png"));
		ImageResult image = ImageResult.FromMemory (File.ReadAllBytes (png));
		Assert.Equal (2560, image.Width);
		Assert.Equal (1440, image.Height);
		File.Delete (png);
		Object.FindObjectOfType<ScreenShoter> ().jpg = true;
		Run ("key F\nwait 0.1");
		Assert.Single (Directory.GetFiles (".", "Project-*.jpg"));
		Assert.Empty (Directory.GetFiles (".", "Project-*.png"));
	}

	[Fact]
	public void StateOutlivesARestartAndANewVersionClearsIt ()
	{
		Menu ("Money=700");
		Run ("type Name Zed\ntap Next\ntap Buy\ntap CarYes\ntap PlusHp\ntap BuyYes\ntap Case\nwait 1\ntap Case");
		Run ("tap Settings\ntap Ru\ntap SoundOff\ntap Back\ntap Play\nwait 1.5\ntap ToRight");
		string menu = Menu ();
		Assert.DoesNotContain ("Sound:", menu);
		string screen = Run ("wait 0.4\nscreen");
		Assert.Contains ("InputField Name: Zed", screen);
		Assert.Contains ("Text Coins: 280", screen);
		Assert.Contains ("Image CarIcon: Spinner2Side", screen);
		Assert.Contains ("Image hpLevel1: LevelOn", screen);
		Assert.Matches ("Text CaseTimer: 05:59", screen);
		Assert.Contains ("Text PlayLabel: Играть", screen);
		Assert.Contains ("Button ToLeft", Run ("tap Play\nwait 1.5\nscreen"));
		PlayerPrefs.SetString ("VerCode", "0.0.1000");
		Start ();
		Assert.Contains ("Text Coins: 200", Run ("wait 2.2\nscreen"));
		Assert.Equal (string.Empty, PlayerPrefs.GetString ("PlayerName"));
	}
}
