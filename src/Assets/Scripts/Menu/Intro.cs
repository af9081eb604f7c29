/*
 * Fades the intro text's alpha along curveAlpha over time seconds, then loads MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

	public Text textIntro;
	public AnimationCurve curveAlpha;
	public float time = 2f;

	Color m_Color;
	float t;

	// Use this for initialization
	void Start () {

		m_Color = textIntro.color;

	}


	// Update is called once per frame
	void Update () {

		t += Time.deltaTime;
	
		if (t >= time) {
		
			// Clamps t so the last frame evaluates the curve at exactly 1 before the scene switch.
			t = time;
			m_Color.a = curveAlpha.Evaluate(t/time);
			textIntro.color = m_Color;
			SceneManager.LoadScene ("MainMenu");
			return;
		
		}

		m_Color.a = curveAlpha.Evaluate(t/time);
		textIntro.color = m_Color;

	}

}
