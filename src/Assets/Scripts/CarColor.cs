using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable lets Unity save and edit instances nested in component fields.
/// </summary>
[System.Serializable]
public class CarColor
{
    public string carName;
    public Sprite[] carColors;
}
