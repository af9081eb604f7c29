/*
 * Screen-space overlay that follows a world object. Init parents it under the gameplay canvas and
 * caches the main camera. UpdatePos then projects the world position plus offset to screen
 * coordinates, while the other methods set the money text, the health fill and the bonus icons.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AIBonusUI{
	public GameObject freezIcon;
	public GameObject shieldIcon;
	public GameObject fireSpeedIcon;

	/// <summary>
	/// Bonus types other than the three listed leave every icon unchanged.
	/// </summary>
	public void OnActivate(BonusEffectType bonus){
		if(bonus == BonusEffectType.FireSpeed){
			fireSpeedIcon.SetActive(true);
		}else if(bonus == BonusEffectType.Freez){
			freezIcon.SetActive(true);
		}else if(bonus == BonusEffectType.Shield){
			shieldIcon.SetActive(true);
		}
	}

	public void OnDeActivate(BonusEffectType bonus){
		if(bonus == BonusEffectType.FireSpeed){
			fireSpeedIcon.SetActive(false);
		}else if(bonus == BonusEffectType.Freez){
			freezIcon.SetActive(false);
		}else if(bonus == BonusEffectType.Shield){
			shieldIcon.SetActive(false);
		}
	}
}

public class AIUI : MonoBehaviour {

	public Text textMoney;

	public Image healthBar;
	
	private RectTransform m_UIRect;
	
	private Camera m_Camera;

	public Vector3 offset = new Vector3(0,0,0);

	public AIBonusUI bonusUI;

	public void Init(){
		m_UIRect = GetComponent<RectTransform>();
		
		m_Camera = Camera.main;
		
		m_UIRect.SetParent(GamePlay.Instance.gameCanvas,false);
	}
	
	public void UpdatePos(Vector3 pos){
		
		m_UIRect.position = m_Camera.WorldToScreenPoint(pos + offset);
	}

	public void UpdateMoney(int money){
		if(textMoney){
			textMoney.text = money.ToString();
		}
	}

	/// <summary>
	/// hp goes straight into the Image fill, so callers pass a fraction where 0 is empty and 1 is
	/// full.
	/// </summary>
	public void UpdateHealth(float hp){
		healthBar.fillAmount = hp;
	}
}
