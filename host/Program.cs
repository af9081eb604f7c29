// The start program: does the Unity host's part. It registers the scenes, loads "Intro", then runs one typed
// command a line (wait, tap, type, drag, release, key, screen) until its input ends.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
	/// <summary>
	/// The point where the held joystick was grabbed. Drags are measured from here, and release
	/// lifts the pointer here too.
	/// </summary>
	Vector2 m_DragStart;
	/// <summary>
	/// The joystick grabbed by the first drag, kept until a release command.
	/// </summary>
	JoyStick m_Dragged;

	public static void Main (string[] args)
	{
		var program = new Program ();
		string line;
		// Each line runs to completion before the next is read, and the end of input ends the
		// program.
		while ((line = Console.ReadLine ()) != null)
			program.Command (line);
	}

	public Program ()
	{
		Engine.Reset ();
		Scenes.Register ();
		// Program registers the scenes before loading Intro by name. One frame then runs before
		// any command is read.
		SceneManager.LoadScene ("Intro");
		Engine.Frame ();
	}

	public void Command (string line)
	{
		// The split makes at most three parts, so type keeps the spaces in its text: "type Name
		// Ann Lee" gives "Name" and "Ann Lee". A verb without its argument makes words [1] throw.
		string[] words = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "wait":
			Wait (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			Tap (words [1]);
			break;
		case "type":
			Type (words [1], words.Length > 2 ? words [2] : string.Empty);
			break;
		case "drag":
			Drag (float.Parse (words [1], CultureInfo.InvariantCulture), float.Parse (words [2], CultureInfo.InvariantCulture));
			break;
		case "release":
			if (m_Dragged)
				m_Dragged.OnPointerUp (new PointerEventData { position = m_DragStart });
			m_Dragged = null;
			break;
		case "key":
			Input.Press (Enum.Parse<KeyCode> (words [1], true));
			Engine.Frame ();
			break;
		case "screen":
			Screen ();
			break;
		default:
			Console.WriteLine ("Unknown command: " + words [0]);
			break;
		}
	}

	public void Wait (float seconds)
	{
		// The frame count is seconds / FrameTime, rounded. With a frame time of 0.1, wait 0.26
		// runs 3 frames and wait 0.04 runs none.
		for (int i = 0; i < Math.Round (seconds / Engine.FrameTime); i++)
			Engine.Frame ();
	}

	/// <summary>
	/// Returns the first object, in hierarchy order, with this name and this component. A disabled
	/// Behaviour is passed over, but other components count whatever their state.
	/// </summary>
	static T Find<T> (string name) where T : Component
	{
		foreach (GameObject go in Engine.Hierarchy ()) {
			var c = go.GetComponent<T> ();
			if (go.name == name && c != null && (!(c is Behaviour b) || b.enabled))
				return c;
		}
		return null;
	}

	void Tap (string name)
	{
		Button button = Find<Button> (name);
		if (button == null)
			Console.WriteLine ("No button " + name);
		else if (!button.interactable)
			Console.WriteLine (name + " cannot be tapped");
		else
			button.onClick.Invoke ();
	}

	void Type (string name, string text)
	{
		InputField field = Find<InputField> (name);
		if (field == null) {
			Console.WriteLine ("No input field " + name);
			return;
		}
		field.text = text;
		field.onEndEdit.Invoke (text);
	}

	/// <summary>
	/// Offsets are from the grab point and are not added up: drag 10 0 then drag 0 10 puts the
	/// pointer at start + (0, 10). Only the first drag looks up a joystick and presses it.
	/// </summary>
	void Drag (float dx, float dy)
	{
		if (!m_Dragged) {
			m_Dragged = UnityEngine.Object.FindObjectOfType<JoyStick> ();
			if (!m_Dragged) {
				Console.WriteLine ("No joystick");
				return;
			}
			m_DragStart = m_Dragged.transform.position;
			m_Dragged.OnPointerDown (new PointerEventData { position = m_DragStart });
		}
		m_Dragged.OnDrag (new PointerEventData { position = m_DragStart + new Vector2 (dx, dy) });
	}

	/// <summary>
	/// Alpha is printed only below 1 and fill only below 1, each with two decimals in the invariant
	/// culture.
	/// </summary>
	void Screen ()
	{
		Console.WriteLine ("--- " + SceneManager.GetActiveScene ().name);
		foreach (GameObject go in Engine.Hierarchy ()) {
			var text = go.GetComponent<Text> ();
			if (text != null && text.enabled)
				Console.WriteLine ("Text " + go.name + ": " + text.text + (text.color.a < 1f ? " (alpha " + text.color.a.ToString ("F2", CultureInfo.InvariantCulture) + ")" : string.Empty));
			var field = go.GetComponent<InputField> ();
			if (field != null && field.enabled)
				Console.WriteLine ("InputField " + go.name + ": " + field.text);
			var image = go.GetComponent<Image> ();
			if (image != null && image.enabled)
				Console.WriteLine ("Image " + go.name + ": " + (image.sprite ? image.sprite.name : "none") + (image.fillAmount < 1f ? " (fill " + image.fillAmount.ToString ("F2", CultureInfo.InvariantCulture) + ")" : string.Empty));
			var button = go.GetComponent<Button> ();
			if (button != null && button.enabled)
				Console.WriteLine ("Button " + go.name + (button.interactable ? ": can be tapped" : ": cannot be tapped"));
		}
		Camera cam = Camera.main;
		if (cam)
			Console.WriteLine ("Camera at " + cam.transform.position);
	}
}
