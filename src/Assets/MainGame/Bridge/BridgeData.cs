/*
 * Holds the selected car and run figures on one object that survives scene loads. Awake publishes
 * it as Instance and starts Play Games sign-in. Prepare needs PlayerData.Instance to exist
 * already.
 */
using UnityEngine;
using GooglePlayGames;

public partial class BridgeData : MonoBehaviour
{
    public S_Car selectedCar;
    public int money;
    public int record;
    public int lastMoneyLevel;
    public int countKill;
    public static BridgeData Instance;



    void Awake()
    {
        Instance = this;
        GameObject.DontDestroyOnLoad(gameObject);

        PlayGamesPlatform.Activate();
        // The sign-in result is only logged; nothing here depends on it.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("logged");
            }
            else
            {
                Debug.Log("unlogged");
            }

        });
    }

    public void Prepare()
    {
        S_Car sCar = PlayerData.Instance.GetSCar();
        // selectedCar is a new instance filled by Copy, not the object returned by GetSCar.
        selectedCar = new S_Car();
        selectedCar.Copy(sCar);
    }


}
