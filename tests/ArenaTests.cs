using System.Linq;
using UnityEngine;
using Xunit;

// The match's jobs: arena, driving, picking up, rivals, player info.
public class ArenaTests : GameTest
{
	[Fact]
	public void ArenaFillsCameraFollowsInsideTheMapAndHelpGoes ()
	{
		Match ();
		Assert.Equal (18, Balancer.Instance.listCar.Count (c => c.ai));
		Assert.Single (Balancer.Instance.listCar, c => !c.ai);
		var picks = Object.FindObjectsOfType<PickableObj> ();
		Assert.Equal (25, picks.Count (p => p.type == PickObjType.BallWeapon));
		Assert.Equal (100, picks.Count (p => p.type == PickObjType.BallEat));
		Assert.Equal (20, picks.Count (p => p.type == PickObjType.Bonus));
		Assert.Equal (20, picks.Count (p => p.type == PickObjType.HealthBox));
		Assert.Equal (20, Object.FindObjectsOfType<Barrel> ().Length);
		Assert.All (picks, p => Assert.True (Mathf.Clamp (p.transform.position.x, -135, 135) == p.transform.position.x && Mathf.Clamp (p.transform.position.y, -65, 65) == p.transform.position.y));
		Vector3 at = Player.transform.position;
		Assert.Contains ("Camera at " + new Vector3 (Mathf.Clamp (at.x, -121, 121), Mathf.Clamp (at.y, -57, 57), -10), Run ("screen"));
		Player.transform.position = new Vector3 (134, -64);
		Assert.Contains ("Camera at (121.0, -57.0, -10.0)", Run ("wait 0.04\nscreen"));
		Assert.Contains ("HelpText", Run ("wait 4.4\nscreen"));
		Assert.DoesNotContain ("HelpText", Run ("wait 0.4\nscreen"));
	}

	[Fact]
	public void JoystickPushesReleaseStopsAndSidesSwapAndAreKept ()
	{
		Match ();
		Vector3 start = Player.transform.position;
		Run ("drag 72 0\nwait 1");
		float pushed = Player.GetComponent<Rigidbody2D> ().velocity.x;
		Assert.True (pushed > 5 && Player.transform.position.x > start.x + 2);
		Run ("release\nwait 1");
		Assert.True (Player.GetComponent<Rigidbody2D> ().velocity.x < pushed * 0.7f);
		float rpm = Player.GetRPM ();
		Player.UpdateBalls (3);
		Assert.Contains ("Text RPM: " + (rpm + 6), Run ("wait 0.04\nscreen"));
		Assert.Contains ("Button ToLeft", Run ("tap ToRight\nscreen"));
		Match ("InputSyde=R");
		Assert.Contains ("Button ToLeft", Run ("screen"));
		Assert.DoesNotContain ("ToRight", Run ("screen"));
	}

	[Fact]
	public void SpeedLimitStopsThePushAndAFrozenCarGetsNone ()
	{
		Match ();
		Run ("drag 0 72\nwait 6");
		Assert.InRange (Player.GetComponent<Rigidbody2D> ().velocity.magnitude * 3.6f, 30, 44);
		Match ();
		Player.b_Freez.Activate ();
		Run ("drag 72 0\nwait 1");
		Assert.True (Player.GetComponent<Rigidbody2D> ().velocity.magnitude < 0.1f);
	}

	[Fact]
	public void PickUpsCountChangeWeaponsStartBonusesAndHealAndAreReplaced ()
	{
		Match ();
		int balls = Player.GetBallsCount ();
		PickUp (PickObjType.BallEat);
		Assert.Equal (balls + 1, Player.GetBallsCount ());
		string weapon = PickUp (PickObjType.BallWeapon, BallType.Ice) + Run ("screen");
		Assert.Contains ("Image ShootLeftIcon: IceWeaponButton", weapon);
		Assert.Contains ("Text ShootRightType: Freezing balls", weapon);
		Assert.Contains ("Sound: Bonus", weapon);
		string bonus = PickUp (PickObjType.Bonus, BallType.Common, GameBonusType.Shield) + Run ("screen");
		Assert.Contains ("Sound: Armor", bonus);
		Assert.Contains ("Text Informer: Shield", bonus);
		Assert.Contains ("Image ShieldIcon: ShieldIcon", bonus);
		Player.b_Shield.active = false;
		bool dead;
		Player.GetDamage (out dead, 50);
		Assert.Contains ("Sound: HealthBox", PickUp (PickObjType.HealthBox));
		Assert.Equal (180, Player.hp);
		PickUp (PickObjType.HealthBox);
		Assert.Equal (200, Player.hp);
		var picks = Object.FindObjectsOfType<PickableObj> ();
		Assert.Equal (25, picks.Count (p => p.type == PickObjType.BallWeapon));
		Assert.Equal (20, picks.Count (p => p.type == PickObjType.HealthBox));
		Assert.Equal (20, picks.Count (p => p.type == PickObjType.Bonus));
	}

	[Fact]
	public void BonusEndsAfterItsTime ()
	{
		Match ();
		PickUp (PickObjType.Bonus);
		Assert.True (Player.b_ShootSpeed.active);
		Run ("wait 4.8");
		Assert.True (Player.b_ShootSpeed.active);
		Assert.DoesNotContain ("FireSpeedIcon", Run ("wait 0.3\nscreen"));
		Assert.False (Player.b_ShootSpeed.active);
	}

	[Fact]
	public void RivalsGatherHealWhenHurtAndAreLabelledAndTheArrowFindsTheRichest ()
	{
		Match ();
		Run ("wait 8");
		Assert.True (Balancer.Instance.listCar.Where (c => c.ai).Sum (c => c.GetBallsCount ()) > 5);
		Assert.Contains (Balancer.Instance.listCar, c => c.ai && c.shootState != Car.ShootState.Ready);
		Car rival = Rival;
		bool dead;
		rival.GetDamage (out dead, rival.hp - 20);
		Vector3 box = PickableSpawner.Instance.listHealthBox.OrderBy (b => (b.transform.position - rival.transform.position).magnitude).First ().transform.position;
		float before = (box - rival.transform.position).magnitude;
		Run ("wait 1");
		Assert.True (rival.hp > 20 || (box - rival.transform.position).magnitude < before - 3);
		Car rich = Balancer.Instance.listCar.Where (c => c.ai).OrderByDescending (c => c.GetBallsCount ()).First ();
		rich.UpdateBalls (50);
		Run ("wait 0.4");
		Assert.Equal (rich.transform, CarArrow.Instance.target);
		Assert.Contains ("Text ArrowText: " + rich.GetBallsCount (), Run ("screen"));
		rich.transform.position = Camera.main.transform.position + new Vector3 (10, 0, 10);
		Run ("wait 0.04");
		Assert.InRange (CarArrow.Instance.transform.eulerAngles.z, 265, 275);
		Vector3 label = Camera.main.WorldToScreenPoint (rich.transform.position + rich.m_AIUI.offset);
		Assert.True ((rich.m_AIUI.transform.position - label).magnitude < 20);
		Assert.Equal (rich.GetBallsCount ().ToString (), rich.m_AIUI.textMoney.text);
		Assert.Equal (rich.GetHealthNorm (), rich.m_AIUI.healthBar.fillAmount);
	}

	[Fact]
	public void ARivalWithNoCarToChaseAimsAtNone ()
	{
		Match ();
		foreach (Car car in Balancer.Instance.listCar)
			car.UpdateBalls (-car.GetBallsCount ());
		Car first = Balancer.Instance.listCar [0];
		first.UpdateBalls (1);
		first.GameReady ();
		Run ("wait 0.04");
		Assert.Equal (Car.ShootState.Ready, first.shootState);
		Player.UpdateBalls (40);
		first.GameReady ();
		Run ("wait 0.04");
		Assert.Equal (Car.ShootState.Ready, first.shootState);
	}

	[Fact]
	public void PlayerInfoTracksHealthNameBallsAndTheInformerFades ()
	{
		Match ("PlayerName=Ann");
		bool dead;
		Player.GetDamage (out dead, 50);
		Player.UpdateBalls (2);
		string info = PickUp (PickObjType.Bonus) + Run ("screen");
		Assert.Contains ("Image HealthBar: Health (fill 0.75)", info);
		Assert.Contains ("Text PlayerHealth: 150.0/200", info);
		Assert.Contains ("Text PlayerName: Ann", info);
		Assert.Contains ("Text Balls: 2", info);
		Assert.Contains ("Text RPM: 9", info);
		Assert.Contains ("Text Informer: Speed fire", info);
		Assert.Contains ("Image FireSpeedIcon: FireSpeedIcon", info);
		Assert.DoesNotContain ("Informer", Run ("wait 3.1\nscreen"));
	}
}
