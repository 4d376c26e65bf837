/*
 * Slows the player vehicle and activates a group of prisoner enemies the first time a
 * Vehicle-tagged collider enters the trigger, then restores the speed once every one of them has
 * died. OnTriggerEnter runs as a coroutine: it can turn the first-person controller to
 * y_degree_rotate, caps the CarController's MaxSpeed at speedOfEncounter, and enables the enemies
 * one second apart, making each panic unless it is flagged not to. Each enemy's death event counts
 * killCounter down, and the last death restores the saved MaxSpeed and camera yaw.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Vehicles.Car;

public class EnemyEncounterScript : MonoBehaviour
{
    public float y_degree_rotate;
    private float y_old_degree_rotate;
    public bool is_to_rotate_camera;
    public GameObject First_person_controller;
    public PrisonerBehaviour[] EnemiesToBeActivated;
    public float timeToEncounter;
    public float speedOfEncounter;

    private float original_speed;

    private CarController _vehicle;
    private int killCounter;
    private bool is_first_time = true;
    private PrisonerBehaviour enemyP;

    private void Start()
    {
        // Counts deaths down: with 3 enemies, the first two deaths bring it to 1 and the third
        // restores the speed.
        killCounter = EnemiesToBeActivated.Length;

        foreach (PrisonerBehaviour p in EnemiesToBeActivated)
        {
            p.gameObject.GetComponent<EnemyScript>().OnEnemyDead += OnEncounterFinished;
        }

        // Cached as a fallback; OnTriggerEnter replaces it with the car that actually entered.
        _vehicle = FindObjectOfType<CarController>();
        original_speed = _vehicle.MaxSpeed;

    }

    private void Update()
    {

    }

    public IEnumerator OnTriggerEnter(Collider other)
    {
        // Cleared at once so later entries, even during the one-second waits below, do nothing.
        if (is_first_time && other.gameObject.tag == "Vehicle")
        {
            is_first_time = false;

            if (EnemiesToBeActivated != null)
            {
                if( is_to_rotate_camera )
                {
                    // Saved so RestoreOriginalSpeedOfVehicle can turn the camera back.
                    y_old_degree_rotate = First_person_controller.transform.localRotation.eulerAngles.y;
                    LeanTween.rotateLocal(First_person_controller, new Vector3(First_person_controller.transform.eulerAngles.x, y_degree_rotate, First_person_controller.transform.eulerAngles.z), 1.5f);
                }

                _vehicle = other.gameObject.GetComponentInParent<CarController>();
                original_speed = _vehicle.MaxSpeed;
                other.gameObject.GetComponentInParent<CarController>().MaxSpeed = speedOfEncounter;

                foreach (PrisonerBehaviour enemy in EnemiesToBeActivated)
                {
                    enemy.enabled = true;
                    // Keeps the most recently enabled enemy; startShootstate acts on it.
                    enemyP = enemy;

                    yield return new WaitForSeconds(1f);

                    if(!enemyP.should_not_panic_if_activated)
                        enemyP.Panic();
                }
            }
            else
            {
                Debug.Log("No enemies to encounter");
            }
        }
    }

    public void startShootstate()
    {
        if (!enemyP.should_not_panic_if_activated)
            enemyP.Panic();
    }

    public void OnEncounterFinished(EnemyScript _enemy)
    {
        // Unsubscribing means a repeated death event from the same enemy cannot count twice.
        _enemy.OnEnemyDead -= OnEncounterFinished;

        if (killCounter > 1)
            killCounter--;
        else
            RestoreOriginalSpeedOfVehicle();
    }

    public void RestoreOriginalSpeedOfVehicle()
    {
        _vehicle.MaxSpeed = original_speed;

        if (is_to_rotate_camera)
        {
            LeanTween.rotateLocal(First_person_controller, new Vector3(First_person_controller.transform.eulerAngles.x, y_old_degree_rotate, First_person_controller.transform.eulerAngles.z), 1.5f);
        }
    }
}
