/*
 * Spawns and maintains the cars of a match. Start takes the car prefabs and the player's selected
 * car and precomputes spawn points. It then creates AI cars whose stats are randomized around the
 * player's levels, adds the player's car, readies every car and starts the pickable spawner.
 * RemoveCar ends the match when the player's car goes; when an AI car goes, it adds a replacement
 * so the AI count stays the same.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Balancer : MonoBehaviour
{
    public static Vector2 mapSize = new Vector2(270, 130);

    public int carLimit = 20;

    Vector3[] randPos;

    /// <summary>
    /// Returns a uniform point in a rectangle centred on the origin. With mapSize 270 by 130, x
    /// lies in -135..135 and y in -65..65.
    /// </summary>
    public static Vector3 RandomPos
    {
        get
        {
            return new Vector3(Random.Range(-mapSize.x / 2, mapSize.x / 2), Random.Range(-mapSize.y / 2, mapSize.y / 2), 0);
        }
    }
    public List<Car> listCar = new List<Car>();

    CarPrefab[] cars;

    S_Car sCarPlayer;

    public static Balancer Instance;

    // Use this for initialization
    void Start()
    {
        Instance = this;

        
        cars = CarPrefabs.Instance.carPrefabs;

        GenRandomPos();

        sCarPlayer = BridgeData.Instance.selectedCar;

        // With carLimit 20, AI cars take spawn points 0 to 17 and the player takes point 19, so
        // point 18 stays free.
        for (int i = 0; i < carLimit-2; i++)
        {
            SpawnCar(i);
        }


        SpawnCar(carLimit-1,false);

        for (int i = 0; i < listCar.Count; i++)
            listCar[i].GameReady();


        int rand = Random.Range(0, carLimit-2);

        Car c = listCar[rand];

        gameObject.GetComponent<PickableSpawner>().Init();

    }

    void SpawnCar(int index, bool isAI = true)
    {
        GameObject car = null;
        if (isAI)
        {
            Car c = null;

            car = Instantiate(cars[Random.Range(0, cars.Length)].pref);
            c = car.GetComponent<Car>();

            c.Init(GetBalanceSCar(sCarPlayer), isAI);



            car.transform.position = randPos[index];
            listCar.Add(c);

        }
        else
        {
            Car c = null;
            car = Instantiate(CarPrefabs.Instance.GetCarPref(sCarPlayer.nameCar).pref);


            c = car.GetComponent<Car>();
            c.Init(sCarPlayer, isAI);



            car.transform.position = randPos[index];

            listCar.Add(c);
        }

    }

    public void RemoveCar(Car car)
    {
        listCar.Remove(car);

        // The player's kills and ball count are saved to BridgeData before the lose screen opens
        // one second later.
        if (!car.ai)
        {

            for (int i = 0; i < listCar.Count; i++)
                listCar[i].GameStop();


            BridgeData.Instance.lastMoneyLevel = car.GetBallsCount();
            BridgeData.Instance.countKill = car.countKills;
            car.hp = 0;

            StartCoroutine(DelayLose());


        }
        else
        {

            GameObject carObj = null;
            Car newCar = null;

            carObj = Instantiate(cars[Random.Range(0, cars.Length)].pref);
            newCar = carObj.GetComponent<Car>();

            newCar.Init(GetBalanceSCar(sCarPlayer), true);

            // A replacement can take any precomputed point, including the player's starting point.
            carObj.transform.position = randPos[Random.Range(0, carLimit)];
            newCar.GameReady();
            listCar.Add(newCar);

        }

    }

    IEnumerator DelayLose()
    {
        yield return new WaitForSeconds(1);
        GamePlay.Instance.OpenLose();
    }

    S_Car GetBalanceSCar(S_Car sCarPlayer)
    {
        return new S_Car
        {
            attackLevel = BalanceParametr(sCarPlayer.attackLevel),
            hpLevel = BalanceParametr(sCarPlayer.hpLevel),
            speedLevel = BalanceParametr(sCarPlayer.speedLevel),
            timeLevel = BalanceParametr(sCarPlayer.timeLevel),
            rotationLevel = BalanceParametr(sCarPlayer.rotationLevel)
        };
    }

    int BalanceParametr(int param)
    {
        // Random.Range with ints excludes the maximum, so the offset runs from -(param-1) to 2.
        // For param 3 the result is 1 to 5: it never drops below 1 and is capped at 5.
        if (param > 1)
        {
            int newP = param + Random.Range(-(param - 1), 3);
            return newP > 5 ? 5 : newP;
        }

        // Levels of 1 or less gain 0 or 1, and this branch has no cap.
        return param + Random.Range(0, 2);
    }

    /// <summary>
    /// Points are drawn once per match and reused by every respawn.
    /// </summary>
    void GenRandomPos()
    {
        randPos = new Vector3[carLimit];
        for (int i = 0; i < carLimit; i++)
        {
            randPos[i] = RandomPos;
        }
    }




    // Update is called once per frame
    void Update()
    {

    }

}
