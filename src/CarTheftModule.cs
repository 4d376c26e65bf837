/*
 * Plays a scripted car-theft scene the first time an object tagged enemy enters this trigger. That
 * object becomes the thief, and this trigger's collider is turned off so the scene cannot start
 * twice. The thief's and owner's animations are queued by name after their delays. After a fixed
 * five seconds, CarMove hides the listed enemies and the thief, shows the other listed enemies,
 * and switches the AI car on. When EnemyScript.OnDriverKilled fires, the car slows down and stops.
 */
using UnityEngine;
using UnitySampleAssets;
using UnitySampleAssets.Characters.ThirdPerson;
using UnitySampleAssets.Utility;
using UnitySampleAssets.Vehicles.Car;
using System.Timers;
using UnityEngine.UI;
using static ANIMATIONSTATES;
public class CarTheftModule : MonoBehaviour
{
    public CarAIControl TheifCar;
    public GameObject CarOwner;
    public GameObject Thief;
    public float CarOwnerAnimStartTime;
    public float ThiefAnimStartTime;
    public GameObject[] EnemiesToActivate;
    public GameObject[] EnemiesToDeactivate;
    
    bool is_first_time=true;
    // Use this for initialization
    public void Start()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
	}

    void OnTriggerEnter(Collider other)
    {
        // The flag and the disabled collider both guard against the scene starting again.
        if (is_first_time && other.gameObject.tag=="enemy")
        {
            is_first_time = false;
            Thief = other.gameObject;
            gameObject.GetComponent<Collider>().enabled = false;
			// The handler is attached through the EnemyScript type, so the car reacts to that
			// event from any source.
			EnemyScript.OnDriverKilled += TheifCar.slowdownCarandStop;
            car_theft_drama();
            
            // This fixed 5-second delay does not depend on the animation start times.
            Invoke("CarMove", 5f);
            
        }
    }
    

    void CarMove()
    {
        for (int i = 0; i < EnemiesToDeactivate.Length; i++)
        {
            EnemiesToDeactivate[i].SetActive (false);
        }
        Thief.SetActive(false);
        for (int i = 0; i < EnemiesToActivate.Length; i++)
        {
            EnemiesToActivate[i].SetActive(true);
        }
        TheifCar.isCarOn = true;
    }

    void car_theft_drama()
    {
        // Invoke calls these methods by name, so renaming them breaks the scene without any
        // compile error.
        Invoke("thiefAction", ThiefAnimStartTime);
        Invoke("carOwnerAction", CarOwnerAnimStartTime);
    }

    void thiefAction()
    {
        // The thief is whichever enemy entered the trigger, so it needs a ModelAnimatorScript
        // component.
        Thief.GetComponent<ModelAnimatorScript>().playAnim(Infantry.HITPUNCHKICK);
    }

    void carOwnerAction()
    {
        CarOwner.GetComponent<ModelAnimatorScript>().playAnim(Infantry.HITREACTION);    
    }
}
