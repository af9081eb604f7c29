/*
 * Defines per-car settings as a ScriptableObject asset: icons, name, level, prices, per-level stat
 * tables, bonuses and two-language special text.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarData : ScriptableObject
{
    public Sprite icon;
    public Sprite iconSide;

    public string nameCar;

    public int level = 1;

    public int cost = 200;
    public int costUpgrade = 20;

    //Level | 1 2 3 4 5
    public float[] attack = new float[] { 1, 1, 1, 1, 1 };
    /// <summary>
    /// Each array has five entries, one per level column above, so level 3 lines up with hp 150,
    /// speed 50 and timeWeapon 7.
    /// </summary>
    public float[] hp = new float[] { 100, 125, 150, 175, 200 };
    public float[] speed = new float[] { 40, 45, 50, 55, 60 };
    public float[] timeWeapon = new float[] { 5, 6, 7, 8, 9 };
    public float[] rotationSpeed = new float[] { 5, 10, 15, 20, 25 };

    public List<CarBonus> listBonus = new List<CarBonus>();

    public SpecialText specialText;
}

/// <summary>
/// Serializable, so Unity can show and save listBonus entries on the CarData asset.
/// </summary>
[System.Serializable]
public class CarBonus
{
    public BonusType type;
    public bool isPercent;
    public float value;
}
[System.Serializable]
public class SpecialText
{
    public string langRu;
    public string langEng;
}
