/*
 * Fires a car's shot. Shoot picks the prefab for the car's ball type and spawns one copy at each
 * of the car's shoot points. It initializes jump balls through BulletJump and all other balls
 * through Bullet.
 */
using UnityEngine;

public class BallsBulletMng : MonoBehaviour
{
    public GameObject ballCommon;
    public GameObject ballFire;
    public GameObject ballIce;
    public GameObject ballJump;
    public static BallsBulletMng Instance;

    Transform[] points;

    GameObject tempBall;

    void Awake()
    {
        Instance = this;
    }

    public void Shoot(Car car)
    {

        GameObject ball = GetBall(car.m_BallType);

        // points and tempBall are overwritten on every shot and carry no state between calls.
        points = car.shootPoints;
        for (int i = 0; i < points.Length; i++)
        {


            tempBall = Instantiate(ball);

            if (car.m_BallType == BallType.Jump)
            {

                tempBall.GetComponent<BulletJump>().Init(car, points[i]);

            }
            else
            {
                tempBall.GetComponent<Bullet>().Init(car, points[i]);
            }

        }


    }

    public  GameObject GetBall(BallType ballType)
    {
        if (ballType == BallType.Common)
            return ballCommon;
        
            
        if (ballType == BallType.Fire)
            return ballFire;


        if (ballType == BallType.Ice)
            return ballIce;

        if (ballType == BallType.Jump)
            return ballJump;



        // Any ball type not matched above falls back to the common ball.
        return ballCommon;
    }
}
