/*
 * Looks up CarData assets by name through the static Instance that Awake sets.
 */
using UnityEngine;

public class CarContainer : MonoBehaviour
{

    public CarData[] carsData;

    public static CarContainer Instance;
    public void Awake()
    {
        Instance = this;
    }

    public CarData GetData(string nameCar)
    {
        // Linear scan with case-sensitive string equality; the first match wins, so later entries
        // with a duplicate name are never returned.
        for (int i = 0; i < carsData.Length; i++)
        {
            if (carsData[i].nameCar == nameCar)
                return carsData[i];
        }

        // Callers get null when no name matches.
        Debug.LogError("Car not find[" + nameCar + "]");
        return null;
    }
}
