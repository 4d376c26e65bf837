using UnityEngine;
using UnityEngine.UI;

public class MoveTraffic : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The flag is static: a new scene's traffic drives again until a civilian dies here.
        EnemyScript.StopAllCars = false;
        // All child cars start together 2 seconds after the scene begins.
        Invoke("initiateTraffic", 2);
    }

    void initiateTraffic()
    {
        MoveCar[] trafficCars = GetComponentsInChildren<MoveCar>();
        foreach (MoveCar trafficCar in trafficCars)
        {
            trafficCar.moveCar();
        }

    }
    // Update is called once per frame
    void Update()
    {
    }
}
