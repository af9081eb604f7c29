using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the start program with its typed commands; the engine is static, so tests run one at a time.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Output printed by the program lands here, and Run returns only what its own commands
	/// printed.
	/// </summary>
	readonly StringWriter m_Out = new StringWriter ();
	readonly TextWriter m_Console = Console.Out;
	readonly CultureInfo m_Culture = CultureInfo.CurrentCulture;
	protected Program game;

	protected GameTest ()
	{
		// Saved preferences would otherwise carry over from the previous test.
		PlayerPrefs.DeleteAll ();
		Console.SetOut (m_Out);
	}

	// Starts the program on saved preferences given as key=value pairs (ints where they parse).
	protected void Start (params string[] prefs)
	{
		if (prefs.Length > 0) {
			// A version code is stored only when preferences are given, so a bare Start runs on an
			// empty save.
			PlayerPrefs.SetString ("VerCode", "0.0.1001");
			foreach (string pref in prefs) {
				// Splitting at the first '=' only keeps an '=' inside the value, and "TimeLockAd="
				// stores an empty string.
				string[] kv = pref.Split ('=', 2);
				PlayerPrefs.SetString (kv [0], kv [1]);
			}
		}
		// A fixed seed makes random choices repeat from run to run.
		UnityEngine.Random.InitState (7);
		game = new Program ();
	}

	// Runs the commands, one a line, and returns what they printed.
	protected string Run (string commands)
	{
		m_Out.GetStringBuilder ().Clear ();
		foreach (string line in commands.Split ('\n'))
			game.Command (line);
		return m_Out.ToString ();
	}

	protected string Menu (params string[] prefs)
	{
		Start (prefs);
		// The intro lasts until between 1.9 s and 2.1 s, so 2.2 s ends on the main menu.
		return Run ("wait 2.2");
	}

	protected Car Player
	{
		get { return GameUI.Instance.playerCar; }
	}

	protected Car Rival
	{
		get { return Balancer.Instance.listCar.First (c => c.ai); }
	}

	protected void Match (params string[] prefs)
	{
		Menu (prefs);
		Run ("tap Play\nwait 1");
	}

	// Puts a pick-up of the given type (and ball type) on the player and runs a frame.
	protected string PickUp (PickObjType type, BallType ball = BallType.Common, GameBonusType bonus = GameBonusType.FireSpeed)
	{
		// First throws if no pick-up of that type, ball and bonus is in the scene.
		PickableObj pick = UnityEngine.Object.FindObjectsOfType<PickableObj> ().First (p => p.type == type && p.ballType == ball && p.gameBonusType == bonus);
		pick.transform.position = Player.transform.position;
		return Run ("wait 0.04");
	}

	public void Dispose ()
	{
		Console.SetOut (m_Console);
		// Tests switch the culture, and the next test must not inherit it.
		CultureInfo.CurrentCulture = m_Culture;
	}
}
