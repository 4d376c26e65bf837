/*
 * Flies this object around origin on a circle of radius 65 at height 25, then hands control to the
 * player. The angle runs from 190 to 320 degrees at 0.2 per LateUpdate, which takes 650 frames.
 * The object then tweens to 5 units beside the player and rises to local height 20. After 1.5
 * seconds the camera tweens down, and when that finishes the player is enabled, the level starts
 * moving and this object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveHeli : MonoBehaviour
{
    public GameObject player;
    public GameObject level;
    public GameObject cam;

    float angle = 190;
    float rad;
    float rotationAngle;
    float angleStep;
    float mpX;
    float mpZ;
    bool onceDone;
    public GameObject origin;
    // Use this for initialization
    void Start () {
        angleStep = 0.2f;
        onceDone = false;
    }

    private void HeliReached()
    {
        LeanTween.moveLocalY(gameObject, 20f, 0.3f);
        //started vertical heli movemenet
        StartCoroutine("Jump");
    }

    IEnumerator Jump()
    {
        yield return new WaitForSeconds(1.5f);
        LeanTween.moveLocalY(cam, -15f, 3.5f).setOnComplete(onComplete).setEase(LeanTweenType.easeOutBack);
    }

    void onComplete()
    {
        player.gameObject.SetActive(true);
        level.gameObject.GetComponent<LevelSwitchHandler>().startMovement();
        Destroy(gameObject);
    }


    // Update is called once per frame
    void LateUpdate() {
        //circle around a origin in xz plane
        if(angle < 320)
        {
            rad = angle * Mathf.Deg2Rad;
            mpX = origin.transform.position.x + 65 * Mathf.Cos(rad);
            mpZ = origin.transform.position.z + 65 * Mathf.Sin(rad);
            gameObject.transform.position = new Vector3(mpX, 25, mpZ);
            angle += angleStep;
            // Gives the same direction as rad in the range -180 to 180, for example -170 when
            // angle is 190. The yaw is then set to its negative.
            rotationAngle = Mathf.Atan2(mpZ - origin.transform.position.z, mpX - origin.transform.position.x) * Mathf.Rad2Deg;
            transform.localEulerAngles = new Vector3(0f, -rotationAngle, 0f);
        }
        //after circle
        else if(!onceDone)
        {
            LeanTween.move(gameObject, new Vector3(player.gameObject.transform.position.x-5f, 20f, player.gameObject.transform.position.z), 3f).setOnComplete(HeliReached);
            // LateUpdate keeps running after the circle ends, so this flag lets the tween start
            // only once.
            onceDone = true;
        }
    }
}
