/*
 * Polls every 0.1 s until Constants.BeginPressed, enables this camera, then three seconds later
 * tweens it onto the main camera's position over two seconds and deactivates it.
 */
using UnityEngine;
using System.Collections;

public class CameraSelfDisable : MonoBehaviour
{
    private GameObject mainCam;

    IEnumerator Start()
    {
        while (!Constants.BeginPressed)
            yield return new WaitForSeconds(0.1f);

        GetComponent<Camera>().enabled = true;
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        StartCoroutine("AnimateCamera");
        yield break;
    }

    IEnumerator AnimateCamera()
    {
        yield return new WaitForSeconds(3f);
        gameObject.transform.parent = mainCam.transform.parent;
        LeanTween.move(gameObject, mainCam.transform.position, 2f).setEase(LeanTweenType.linear);
        // Lerp clamps t to 1, so this snaps to the main camera's rotation at once instead of
        // easing.
        transform.rotation = Quaternion.Lerp(transform.rotation, mainCam.transform.rotation, 2f);
        // Waits slightly longer than the 2-second tween so the move finishes before deactivation.
        yield return new WaitForSeconds(2.5f);
        gameObject.SetActive(false);

        yield break;
    }

    void Update()
    {
    }
}
