using UnityEngine;

public class CameraCar : MonoBehaviour
{

    // the transform of the player we follow
    public Transform player;

    // an offset from the person the camera will follow
    public Vector3 offset;

    Transform m_Transform;

    Camera m_Camera;

    Car m_CarPlayer;

    // Use this for initialization 
    void Start()
    {
        m_Camera = Camera.main;
        m_Transform = transform;
    }

    public void Init(Transform pl)
    {
        player = pl;

        m_CarPlayer = pl.GetComponent<Car>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // the transform will match that of the player but with the addition of the offset, clamped to the map bounds

        if (player)
        {
            Vector3 offs = player.position + offset;

            if (offs.x < -121)
                offs.x = -121;

            if (offs.x > 121)
                offs.x = 121;


            if (offs.y < -57)
                offs.y = -57;


            if (offs.y > 57)
                offs.y = 57;

            m_Transform.position = offs;
        }

    }

}
