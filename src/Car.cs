/*
 * Drives one spinning combat car in a 2D arena, steered either by the player through the on-screen
 * JoyStick or by simple AI. Init reads stat levels from carData and must run first; after that
 * Update runs steering every frame (the AI only after GameReady), spins the sprite child, advances
 * the shoot and reload cycle, and ticks the three timed bonuses. Collision and trigger callbacks
 * feed bullets, car bumps, pickups, puddles and hazards into GetDamage, which applies carData
 * bonuses, clamps hp and handles death. Collected balls (m_Balls) are ammo and speed up the spin,
 * and on death up to 10 of them go to the killer.
 */
using UnityEngine;
using System;

[Serializable]
public class CarSpecBonus
{
	public bool active;
	public BonusEffectType effectType;
	private Car m_Car;
	public float time = 5;
	/// <summary>
	/// Starts well above time, so CallUpdate does nothing until the first Activate resets it.
	/// </summary>
	private float m_Timer = 1000;

	public void Init (Car car)
	{
		this.m_Car = car;
	}

	public void Activate ()
	{
		active = true;
		m_Timer = 0;
		if (m_Car.ai) {
			m_Car.m_AIUI.bonusUI.OnActivate (effectType);
		}
	}

	public void CallUpdate ()
	{
		// The timer only counts while below time, so it stops once the effect has ended. For
		// example, with time 5 at 60 fps the effect ends about 300 frames after Activate.
		if (m_Timer < time) {
			m_Timer += Time.deltaTime;
			if (m_Timer >= time) {
				active = false;
				if (m_Car.ai) {
					m_Car.m_AIUI.bonusUI.OnDeActivate (effectType);
				}
			}
		}
	}
}

public class Car : MonoBehaviour 
{
	public bool ai;
	public bool isDead = false;
	public State state;
	public ShootState shootState;
	public SpriteRenderer spriteRend;
	public Vector3 vAngleCorrect;


	public CarData carData;
	public S_Car sCar;

	//Valuses
	float m_HPStart = 100;
	/// <summary>
	/// Default cap, replaced in Init. It is compared with m_CurrentSpeed, which is the velocity
	/// magnitude times 3.6.
	/// </summary>
	float m_SpeedLimit = 40;
	float m_RotSpeed;
	[HideInInspector]
	public float rad;
	[HideInInspector]
	public int countKills;
	/// <summary>
	/// Degrees per second added to the spin for each collected ball.
	/// </summary>
	float m_RotateLevelBonus = 1f;
	float m_TimeShoot;
	int m_Balls;
	float m_CurrentSpeed = 0;

	public float torq = 10;
	public float rotateSpeed = 2;

	[HideInInspector]
	public float hp = 100;
	[HideInInspector]
	public float m_Damage;
	public BallType m_BallType = BallType.Common;
	public Transform[] shootPoints;


	public CarSpecBonus b_Freez;
	public CarSpecBonus b_Shield;
	public CarSpecBonus b_ShootSpeed;

	bool gameReady;
	public SpriteAnimator deadAnim;

	private GameObject pickUpWeapon;
	Transform m_Transform;
	Transform m_SpinnerChild;
	Rigidbody2D m_RigidBody;
	Collider2D m_Collider;
	AudioSource m_Audio;
	[HideInInspector]
	public AIUI m_AIUI;
	ButtonWeapon m_ButtonWeapon;
	JoyStick m_JoyInput;
	private bool isCarInit;
	/// <summary>
	/// Seconds between shots within a burst, set in ShootStart from the ball count.
	/// </summary>
	float m_ShootRate = 1;
	float m_RateTimer = 0;
	float m_TimerShoot = 0;
	/// <summary>
	/// Counts seconds in the Reload state and resets when the car becomes Ready again.
	/// </summary>
	public float m_ReloadTimer = 0;
	/// <summary>
	/// Weapon the car switches to when a shooting burst ends.
	/// </summary>
	public BallType lastPickWeapon;

	Vector3 m_VAngle;
	/// <summary>
	/// Current spin rate in degrees per second, computed in RotationProc.
	/// </summary>
	float deltaA;
	/// <summary>
	/// Spin penalty in revolutions per minute. In this class it only increases, by 10 for each
	/// puddle trigger entered.
	/// </summary>
	float minusRPM;
	Vector2 vVeloc;
	float timeCheckEnemy = 0;
	float timerCheckClosePick = 0;
	float timerCheckWeapon = 0;

	/// <summary>
	/// AI navigation targets. In AIUpdate a later non-null target overwrites the direction, so the
	/// health box wins over a pickup, and a pickup wins over an enemy.
	/// </summary>
	Transform m_ClosePickObj;
	Transform m_HealthBox;
	Transform m_Target;
	Vector3 vDir;
	int moneyHitCar;
	float lastTimeHit;
	float lastStayTime;


	/// <summary>
	/// Caches components and uses the car's level indexes from sCar to look up stats in the carData
	/// arrays.
	/// </summary>
	public void Init (S_Car sC, bool isAI)
	{
		m_Transform = transform;
		m_RigidBody = GetComponent<Rigidbody2D> ();
		m_Collider = GetComponent<Collider2D> ();
		m_Audio = GetComponent<AudioSource> ();
		m_SpinnerChild = spriteRend.transform;

		ai = isAI;
		sCar = sC;
		m_SpeedLimit = carData.speed [sCar.speedLevel];
		m_HPStart = hp = carData.hp [sCar.hpLevel];
		// Converts revolutions per minute to degrees per second. For example, 30 rpm becomes 30 /
		// 60 * 360 = 180 deg/s.
		m_RotSpeed = carData.rotationSpeed [sCar.rotationLevel] / 60 * 360;
		m_TimeShoot = carData.timeWeapon [sCar.timeLevel];
		m_Damage = carData.attack [sCar.attackLevel];

		b_Freez.Init (this);
		b_Shield.Init (this);
		b_ShootSpeed.Init (this);

		// For example, level 2 gives 3 / 60f * 360 = 18 deg/s per ball.
		m_RotateLevelBonus = (carData.level + 1) / 60f * 360;

		if (isAI) {
			var aiUI = Instantiate (GamePlay.Instance.aiUIPref);
			m_AIUI = aiUI.GetComponent<AIUI> ();
			m_AIUI.Init ();
			m_AIUI.UpdateMoney (0);
		m_AIUI.UpdatePos(m_Transform.position);
		} else {
			// The player gets double hp, and m_HPStart is reset so that GetHealthNorm starts at 1.
			hp *= 2;
			m_HPStart = hp;
			FindObjectOfType<CameraCar> ().Init (transform);
			FindObjectOfType<GameUI> ().Init (this);
			GetJoy ();
		}
		// The cast throws InvalidCastException if the collider is not a CircleCollider2D.
		rad = ((CircleCollider2D)m_Collider).radius;

		spriteRend.sprite=CarColors.Instance.GetRandomColor(carData.nameCar);

		isCarInit = true;
	}

	public void GameReady ()
	{
		gameReady = true;
		// Picks a first AI target. This also runs for the player car, whose m_Target is unused
		// because PlayerUpdate does not read it.
		FindEnemy ();
	}

	public void GameStop ()
	{
		gameReady = false;
		// A static body no longer moves under forces or collisions.
		m_RigidBody.bodyType = RigidbodyType2D.Static;
	}
		
	public void GetJoy ()
	{
		m_JoyInput = FindObjectOfType<JoyStick> ();
	}

	public void UpdateBalls (int ballsCount)
	{
		m_Balls += ballsCount;
		if (ai) {
			m_AIUI.UpdateMoney (m_Balls);
		}
	}

	public BallType GetWeapon ()
	{
		return m_BallType;
	}

	public int GetBallsCount ()
	{
		return m_Balls;
	}

	public float GetRPM ()
	{
		// Converts degrees per second back to revolutions per minute.
		return deltaA * 60 / 360;
	}

	public float GetHealthNorm ()
	{
		return hp / m_HPStart;
	}
	public string GetHPStr ()
	{
		return hp.ToString ("F1") + "/" + m_HPStart;
	}

	/// <summary>
	/// Negative damageValue heals. The early exits come first: a dead car, a shield blocking
	/// positive damage only, an uninitialised car, and a heal at full hp.
	/// </summary>
	public void GetDamage (out bool dead, float damageValue,bool percent = false)
	{
		if (isDead) {
			dead = false;
			return;
		}
		if (b_Shield.active && damageValue > 0) {
			dead = false;
			return;
		}
		if (!isCarInit) {
			dead = false;
			return;
		}

		if (hp >= m_HPStart && damageValue < 0) {
			dead = false;
			return;
		}

		// Only positive damage is raised by GetDamage bonuses; heals pass through unchanged.
		float value = damageValue > 0 ? BonusProcess (BonusType.GetDamage, damageValue) :damageValue;

		// Percent mode removes a share of current hp. For example, hp 80 with value 25 loses 20.
		if (percent)
			hp -= hp * (value / 100);
		else
			hp -= value;
		// Heals never raise hp above the starting maximum.
		if (hp > m_HPStart)
			hp = m_HPStart;
		if (hp <= 0) {
			dead = true;
			ProcessDead ();
		} else {
			if (ai) {
				// An AI car below 40 hp drops its other targets and heads for the nearest health
				// box. The null check stops it from searching again on every hit.
				if (hp < 40 && m_HealthBox == null) {
					m_Target = null;
					m_ClosePickObj = null;
					FindCloseHealthBox ();
				}
				if (m_AIUI) {
					m_AIUI.UpdateHealth (hp / m_HPStart);
				}
			}
			dead = false;
		}
	}

	void ProcessDead ()
	{
		// Setting isDead first makes Update and GetDamage ignore the car from here on. Removing it
		// from Balancer keeps it out of the target searches.
		isDead = true;
		Balancer.Instance.RemoveCar (this);
		// When deadAnim is set, this only starts the animation, and DeadEvent does the cleanup and
		// destruction.
		if (deadAnim) {
			deadAnim.enabled = true;
		} else {

		if (ai) {
			Destroy (m_AIUI.gameObject);
		}
		Instantiate (GamePlay.Instance.fxBig, transform.position, transform.rotation);
		SoundController.Instance.Play ("ExplosionBig");
		Destroy (gameObject);
		}
	}

	public void DeadEvent()
	{
			if (ai) {
			Destroy (m_AIUI.gameObject);
			}
			Instantiate (GamePlay.Instance.fxBig, transform.position, transform.rotation);
			SoundController.Instance.Play ("ExplosionBig");
			Destroy (gameObject);
	}


	/// <summary>
	/// Adds every matching entry in carData.listBonus to value. Percent entries use the original
	/// value, so they do not compound. For example, value 10 with +20% and +3 gives 10 + 2 + 3 =
	/// 15.
	/// </summary>
	public float BonusProcess (BonusType bonusType, float value)
	{
		float a = value;
		CarBonus b = null;
		for (int i = 0; i < carData.listBonus.Count; i++) {
			b = carData.listBonus [i];
			if (b.type == bonusType) {
				if (b.isPercent) {
					a += value * (b.value / 100);
				} else {
					a += b.value;
				}
			}
		}
		return a;
	}


	void PickWeapon (PickableObj pick)
	{
		if (!ai) {
			// While a burst is firing, the player keeps the current ball type. lastPickWeapon
			// still records the pick so that ShootProcess can switch to it when the burst ends.
			if (shootState != ShootState.Shoot && pick.ballType != BallType.Common)
				m_BallType = pick.ballType;
			if (pick.ballType != BallType.Common)
				lastPickWeapon = pick.ballType;
			if (pick.type == PickObjType.BallEat) {
				// For a BallEat pickup, the UI shows the spawner's prefab for the current weapon
				// when one exists.
				var pl = PickableSpawner.Instance.GetWeaponPref (m_BallType);
				if (pl != null) {
					GameUI.Instance.OnNewBall (pl);
					return;
				}
			}
			GameUI.Instance.OnNewBall (pick);
		} else {
			m_BallType = pick.ballType;
		}
	}

	public void ShootStart ()
	{
		if (shootState == ShootState.Ready) {
			shootState = ShootState.Shoot;
			// Shots are spaced 4 / m_Balls seconds apart. For example, 8 balls give 0.5 s.
			m_ShootRate=(1f/m_Balls)*4;
			// Starting the timer above the rate makes the first shot fire on the first
			// ShootProcess frame.
			m_RateTimer=m_ShootRate+1;
			if (!ai) {
				GameUI.Instance.OnPlayerShoot ();
			}
		}
	}

	/// <summary>
	/// Runs the cycle Ready, then Shoot (entered via ShootStart), then Reload, then Ready. A burst
	/// lasts m_TimeShoot seconds, and the shoot-speed bonus makes the rate timer run twice as fast.
	/// </summary>
	void ShootProcess ()
	{
		if (shootState == ShootState.Shoot) {
			float spMul = 1;
			if (b_ShootSpeed.active)
				spMul = 2;
			m_TimerShoot += Time.deltaTime;
			m_RateTimer += Time.deltaTime*spMul;
			if (m_TimerShoot < m_TimeShoot) {
				if (m_RateTimer > m_ShootRate) {
					m_RateTimer = 0;
					m_Audio.Play ();
					BallsBulletMng.Instance.Shoot (this);
				}
			} else {
				m_TimerShoot = 0;
				m_RateTimer = 0;
				// After a burst, the car switches to the last picked weapon. Passing the prefab to
				// PickWeapon also refreshes the player's weapon UI.
				if (m_BallType != lastPickWeapon) {
					m_BallType = lastPickWeapon;
					var pl = PickableSpawner.Instance.GetWeaponPref (m_BallType);
					if (pl != null) {
						PickWeapon (pl);
					}
				}
				shootState = ShootState.Reload;
				if (!ai) {
					GameUI.Instance.OnPlayerReload ();
				}
			}
		}
		if (shootState == ShootState.Reload) {
			m_ReloadTimer+=Time.deltaTime;
			// Reload always takes 5 seconds, whatever the car's stats.
			if (m_ReloadTimer > 5) {
				shootState = ShootState.Ready;
				m_ReloadTimer = 0;
				if (!ai) {
					GameUI.Instance.OnPlayerReadyShoot ();
				}
			}
		}
	}

	public void OnDestroyWeapon ()
	{
		m_RigidBody.sharedMaterial = GamePlay.Instance.carPhysMat;
	}


	void Update ()
	{
		if (isDead)
			return;
		if (!ai)
			PlayerUpdate ();
		else if (gameReady) {
			AIUpdate ();
		}

		RotationProc ();
		ShootProcess ();

		b_Freez.CallUpdate ();
		b_Shield.CallUpdate ();
		b_ShootSpeed.CallUpdate ();
	}

	void RotationProc ()
	{
		// For example, m_RotSpeed 180, a bonus of 18 and 5 balls give 270. With minusRPM 10, 60 is
		// subtracted, leaving 210 deg/s. The clamp stops puddles from reversing the spin.
		var angleInput = m_RotSpeed + m_RotateLevelBonus * m_Balls;
		deltaA = angleInput - minusRPM / 60 * 360;
		if (deltaA < 0)
			deltaA = 0;
		m_VAngle.z += deltaA * Time.deltaTime;
		Quaternion q = Quaternion.Euler (m_VAngle);
		m_SpinnerChild.rotation = q;

	}

	void PlayerUpdate ()
	{
		// Input only applies while under the speed limit, and the freeze bonus blocks all steering
		// force.
		if (m_CurrentSpeed < m_SpeedLimit) {
			vVeloc = m_JoyInput.JoyInput;
		} else
			vVeloc = Vector3.zero;
		if (!b_Freez.active)
		m_RigidBody.AddForce (vVeloc * torq, ForceMode2D.Force);
		m_CurrentSpeed = m_RigidBody.velocity.magnitude * 3.6f;
	}

	void AIUpdate ()
	{
		// Once per second, an AI car that is out of balls with no pickup target, or is reloading,
		// targets the nearest pickup unless it is heading for a health box.
		timerCheckClosePick += Time.deltaTime;
		if (timerCheckClosePick > 1) {
			timerCheckClosePick = 0;
			if ((m_Balls == 0 && m_ClosePickObj == null) || shootState == ShootState.Reload) {
				if (m_HealthBox == null) {
					m_Target = null;
					FindClosePick ();
				}
			} 
		}
			timerCheckWeapon += Time.deltaTime;
			// Every 4 seconds, an armed and ready AI car looks for an enemy. Finding one cancels
			// the pickup target.
			if (timerCheckWeapon > 4) {
				timerCheckWeapon = 0;
				if (m_Balls > 0 && shootState == ShootState.Ready && m_HealthBox == null) {
					FindEnemy ();
					if (m_Target)
						m_ClosePickObj = null;
				}
			}
		// Unity Transforms test false once their object is destroyed, so a collected or killed
		// target stops steering the car.
		if (m_Target) {
			vDir = (m_Target.position - m_Transform.position).normalized;
			vDir.z = 0;
			float dist = (m_Target.position - m_Transform.position).magnitude;
				// Fires only within 15 units, with ammo, and while Ready.
				if (dist < 15 && m_Balls > 0 && shootState == ShootState.Ready) {
					ShootStart ();
				}
		}
		if (m_ClosePickObj) {
			vDir = (m_ClosePickObj.position - m_Transform.position).normalized;
			vDir.z = 0;
		}
		if (m_HealthBox) {
			vDir = (m_HealthBox.position - m_Transform.position).normalized;
			vDir.z = 0;
		}
		if (m_CurrentSpeed < m_SpeedLimit) {
			vVeloc = vDir;
		} else
			vVeloc = Vector3.zero;
		if (!b_Freez.active)
			m_RigidBody.AddForce (vVeloc * torq, ForceMode2D.Force);
		m_CurrentSpeed = m_RigidBody.velocity.magnitude * 3.6f;
		m_AIUI.UpdatePos (m_Transform.position);
	}

	void FindEnemy ()
	{
		var cars = Balancer.Instance.listCar;
		float minDist = 200;
		int ind = -1;
		for (int i = 0; i < cars.Count; i++) {
			if (cars [i] != this && cars [i].m_Balls > 30) {
				FindEnemyMaxMoney ();
				return;
			}
		}
		float d = 0;
		for (int i = 0; i < cars.Count; i++) {
			if (cars [i] != this && cars[i].ai) {
				d = (cars [i].transform.position - m_Transform.position).magnitude;
				if (cars [i].m_Balls == 10 && d < 30) {
					m_Target = cars[i].transform;
					return;
				}
			}
		}
		for (int i = 0; i < cars.Count; i++) {
			if (cars [i] != this) {
				d = (cars [i].transform.position - m_Transform.position).magnitude;
				if (d < minDist && d<30 && cars[i].m_Balls > 0) {
					minDist = d;
					ind = i;
				}
			}
		}
		m_Target = ind < 0 ? null : cars [ind].transform;
	}

	void FindEnemyMaxMoney ()
	{
		var cars = Balancer.Instance.listCar;
		int maxM = 30;
		int ind = -1;
		float d = 0;
		for (int i = 0; i < cars.Count; i++) {
			d = (cars [i].transform.position - m_Transform.position).magnitude;
			if (cars [i] != this && cars[i].ai && d < 30&& cars[i].m_Balls > maxM) {
				maxM = cars [i].m_Balls;
				ind = i;
			}
		}
		m_Target = ind < 0 ? null : cars [ind].transform;
	}

	void FindClosePick ()
	{
		var listPick = PickableSpawner.Instance.listPickObjPos;
		Vector3 cPos = m_Transform.position;
		float minDist = 200;
		// Index 0 is kept when no pickup is nearer than 200 units.
		int ind = 0;
		float d = 0;
		for (int i = 0; i < listPick.Count; i++) {
			d = (listPick [i].pos - cPos).magnitude;
			if (d < minDist) {
				minDist = d;
				ind = i;
			}
		}
		m_ClosePickObj = listPick [ind].obj.transform;
	}

	void FindCloseHealthBox ()
	{
		var list = PickableSpawner.Instance.listHealthBox;
		Vector3 cPos = m_Transform.position;
		float minDist = 200;
		// As with pickups, index 0 is kept when no health box is nearer than 200 units.
		int ind = 0;
		float d = 0;
		for (int i = 0; i < list.Count; i++) {
			d = (list [i].transform.position - cPos).magnitude;
			if (d < minDist) {
				minDist = d;
				ind = i;
			}
		}
		m_HealthBox = list [ind].transform;
	}



	void OnCollisionEnter2D (Collision2D collision)
	{
		if (!gameReady || !isCarInit)
			return;
		
		var bj = collision.collider.GetComponent<BulletJump> ();
		// Projectiles fired by this car are ignored. Any other projectile is destroyed after
		// dealing its damage.
		if (bj && bj.isInit) {
			if (bj.carShoot == this)
				return;
			
			bool dead;
			GetDamage (out dead, bj.damage);
			if (dead) {
				// The killer receives at most 10 of the dead car's balls, and a kill is counted
				// only when the shooter is the player.
				if (m_Balls > 10)
					m_Balls = 10;
				bj.carShoot.UpdateBalls (m_Balls);
				if (!bj.carShoot.ai)
					bj.carShoot.countKills++;
			}
			Destroy (collision.gameObject);
		} else {
			var car = collision.collider.GetComponent<Car> ();
			if (car) {
				if (!ai) {
					SoundController.Instance.Play ("Crush");
				}
				lastTimeHit = Time.time;
				moneyHitCar = car.GetBallsCount ();
				// A bump deals 5 plus this car's AddDamage bonuses to the other car and pushes
				// this car away from it. The other car runs its own callback and hits back the
				// same way.
				float dmg = 5;
				bool dead;
				float dmgBonus = BonusProcess (BonusType.AddDamage, dmg);
				car.GetDamage (out dead, dmgBonus);
				m_RigidBody.AddForce ((m_Transform.position - collision.transform.position) * (torq / 2), ForceMode2D.Force);
			}
			// Colliding with a solid collider whose physics material is named Puddle costs 25 hp.
			if (collision.collider.sharedMaterial && collision.collider.sharedMaterial.name == "Puddle") {
				bool dead;
				GetDamage (out dead, 25);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (!gameReady || !isCarInit)
			return;
		var pickB = other.GetComponent<PickableObj> ();
		if (pickB) {
			if (pickB.type == PickObjType.Bonus) {
				if (pickB.gameBonusType == GameBonusType.FireSpeed) {
					b_ShootSpeed.Activate ();
					if (!ai) {
						GameUI.Instance.bonusInfo.OnNewBonus ("FireSpeed");
						SoundController.Instance.Play ("SpeedUp");
					}
				}
				if (pickB.gameBonusType == GameBonusType.Shield) {
					b_Shield.Activate ();
					if (!ai) {
						GameUI.Instance.bonusInfo.OnNewBonus ("Shield");
						SoundController.Instance.Play ("Armor");
					}
				}
			}
			if (pickB.type == PickObjType.BallEat) {
				
				PickWeapon (pickB);
				UpdateBalls (1);
			}
			if (pickB.type == PickObjType.BallWeapon) {
				PickWeapon (pickB);
				if (!ai) {
					SoundController.Instance.Play ("Bonus");
				}
			}
			if (pickB.type == PickObjType.HealthBox) {
				bool dead;
				GetDamage (out dead, -30);
				if (!ai) {
					SoundController.Instance.Play ("HealthBox");
				}
			}

			// Every pickup is destroyed after its effect, whatever its type.
			pickB.DestroyPO ();
		} else {
			var bullet = other.GetComponent<Bullet> ();
			if (bullet && bullet.isInit) {
				if (bullet.carShoot == this)
					return;
				bool dead = false;
				// Fire balls deal double damage. Ice balls deal no damage but freeze steering for
				// b_Freez.time seconds.
				if (bullet.ballType == BallType.Fire) {
					GetDamage (out dead, bullet.damage * 2);
				} else if (bullet.ballType == BallType.Ice) {
					b_Freez.Activate ();
					if (!ai) {
						GameUI.Instance.bonusInfo.OnNewBonus ("Freez");
						SoundController.Instance.Play ("Freez");
					}
				} else {
					GetDamage (out dead, bullet.damage);
				}
				if (dead) {
					if (m_Balls > 10)
						m_Balls = 10;
					bullet.carShoot.UpdateBalls (m_Balls);
					if (!bullet.carShoot.ai)
						bullet.carShoot.countKills++;
				}
				Destroy (other.gameObject);
			} else {
				if (other.sharedMaterial && other.sharedMaterial.name == "Puddle") {
					// Each puddle trigger entered slows the spin by 10 rpm, which is 60 deg/s.
					minusRPM += 10;
				}
			}
		}
	}

	void OnTriggerStay2D (Collider2D other)
	{
		if (!gameReady || !isCarInit)
			return;
		// One shared timestamp limits damage to once per 0.1 s across all overlapping triggers, so
		// only one hazard counts per interval.
		if (Time.time - lastStayTime > 0.1f) {
			lastStayTime = Time.time;
			var pila = other.GetComponent<Pila> ();
			if (pila) {
				bool dead;
				GetDamage (out dead, pila.damage);
			} else {
				var gf = other.GetComponent<GunFlame> ();
				if (gf) {
					bool dead;
					GetDamage (out dead, gf.damage);
				}
			}
		}
	}

	public enum State
	{
		FindPickObj,
		MoveToPickObj,
		FindClosestEnemy,
		AttackClosest,
		MoveToHealthBox,
		AttackRichCar,
		TaranClosestCar
	}

	public enum ShootState
	{
		Ready,
		Shoot,
		Reload
	}
}
