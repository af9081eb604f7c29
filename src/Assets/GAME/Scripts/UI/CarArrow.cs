/*
 * Points an on-screen arrow at the AI car holding the most balls and shows that car's ball count.
 * Every 0.3 seconds Update rescans the Balancer's car list. Each frame it rotates the arrow toward
 * the target's screen position and keeps it inside the canvas edges, or parks it far off-screen
 * while there is no target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CarArrow : MonoBehaviour
{

	public RectTransform mainCanvas;
	public Text textMoney;
	RectTransform m_Rect;
	public Transform target;
	public float sizeX, sizeY;
	float pixelOffset;

	public static CarArrow Instance;

	float timerFindRich;
	Car m_LastRichCar;

	public Vector3 v3Pos;

	// Use this for initialization
	void Start()
	{
		Instance = this;
		m_Rect = GetComponent<RectTransform>();
		sizeX = mainCanvas.sizeDelta.x;
		sizeY = mainCanvas.sizeDelta.y;
		// The edge margin is one twentieth of the canvas width, e.g. 96 for a width of 1920, and
		// it is used on both axes.
		pixelOffset = sizeX / 20f;
	}

	public void SetTarget(Transform target)
	{

		this.target = target;
	
	}

	// Update is called once per frame
	void Update()
	{

		timerFindRich += Time.deltaTime;

		if (timerFindRich > 0.3f) {
			timerFindRich = 0f;
			FindRichCar ();
		}
	
		if (target)
		{
			PositionArrow();
		}
		else
		{
			m_Rect.anchoredPosition = new Vector2(-3000, 0f);
		}
	
	}

	void FindRichCar()
	{

		List<Car> cars = Balancer.Instance.listCar;


		float maxMoneyBalls = 0f;
		int indexRich = -1;
		Car maxRitchCar = null;

		for (int i=0; i<cars.Count; i++) {

			maxRitchCar = cars [i];
		
			// The strict greater-than, starting from 0, means a car with no balls is never picked
			// and a tie keeps the earlier car.
			if (maxRitchCar.GetBallsCount() >maxMoneyBalls && maxRitchCar.ai) {
			
				maxMoneyBalls = maxRitchCar.GetBallsCount();
				indexRich = i;
			
			}
		
		}

		if (indexRich == -1) {
		
			return;
		
		}

		maxRitchCar = cars [indexRich];

		textMoney.text = maxRitchCar.GetBallsCount ().ToString ();

		if (maxRitchCar!=m_LastRichCar) {
		
			target = maxRitchCar.transform;
			m_LastRichCar = maxRitchCar;
		
		}
	
	}

	void PositionArrow()
	{

		v3Pos = Camera.main.WorldToScreenPoint(target.position);
		// Atan2(x, y) measures the angle from screen up toward the right, and negating it turns it
		// into Unity's counter-clockwise z rotation.
		float angleRad = Mathf.Atan2(v3Pos.x - Screen.width / 2f, v3Pos.y - Screen.height / 2f);

		m_Rect.eulerAngles = new Vector3(0, 0, -(angleRad * Mathf.Rad2Deg));
	
		if (v3Pos.x > sizeX - pixelOffset)
			v3Pos.x = sizeX - pixelOffset;

		if (v3Pos.x < pixelOffset)
			v3Pos.x = pixelOffset;
	
		if (v3Pos.y > sizeY - pixelOffset)
			v3Pos.y = sizeY - pixelOffset;
	
		if (v3Pos.y < pixelOffset)
			v3Pos.y = pixelOffset;

		m_Rect.anchoredPosition = v3Pos;

	}
}
