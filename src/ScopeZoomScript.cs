/*
 * Toggles the MouseLook's zoom-slider mode and button sprite on press and release, and turns this
 * object's local z rotation into a zoom level.
 */
using UnityEngine;

public class ScopeZoomScript : MonoBehaviour
{
    public float lowZRot;
    public MouseLook look;
    public float topZRot = 60f;
    public float rotTol = 1f;

    private void ButtonUp()
    {
        look.isZoomSlider = false;
        transform.Find("zoomSprite").GetComponent<tk2dSprite>().SetSprite("speical-powers-tray");
    }

    private void ButtonDown()
    {
        Constants.ZoomControllerPressed = true;
        look.isZoomSlider = true;
        transform.Find("zoomSprite").GetComponent<tk2dSprite>().SetSprite("speical-powers-tray-pressed");
    }

    public void UpdateZoomLevel()
    {
        // Zoom is the z angle as a fraction of topZRot; with the default 60, a 30-degree rotation
        // gives 0.5.
        look.zoomLevel = transform.localRotation.eulerAngles.z / topZRot;
        // Until the gameplay tutorial is done, turning below half of topZRot makes the tutorial
        // force its fire button.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() &&
            transform.localRotation.eulerAngles.z < (topZRot / 2f))
        {
            Object.FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceFireButton();
        }
    }
}
