/*
 * Draws a full-screen colour overlay from a one-pixel texture and fades it towards a target
 * colour. Awake builds the texture and applies the starting colour. StartFade, Fade or FadeOut set
 * a target and a per-second colour change. Each OnGUI call then steps the current colour towards
 * the target and repaints the texture with SetScreenOverlayColor. The overlay is drawn only while
 * its alpha is above zero.
 */
using UnityEngine;
 
public class CameraFade : MonoBehaviour {
    GUIStyle m_BackgroundStyle = new GUIStyle();  // Style for background tiling
 
    public Color m_CurrentScreenOverlayColor = new Color(0,0,0,0); // default starting color: black and fully transparent
    public Color m_TargetScreenOverlayColor = new Color(0,0,0,0); // default target color: black and fully transparent
    /// <summary>
    /// Per-second change of each channel. StartFade sets it and OnGUI multiplies it by the frame
    /// time. It is zeroed when the fade lands on its target.
    /// </summary>
    Color m_DeltaColor = new Color(0,0,0,0);  // the delta-color is basically the "speed / second" at which the current color should change
    Texture2D m_FadeTexture;
    int m_FadeGUIDepth;
    
    public float Speed;
 
    void Awake () {
		m_FadeTexture = new Texture2D(1,1);
        m_BackgroundStyle.normal.background = m_FadeTexture;
        // The texture must exist before this call, since SetScreenOverlayColor writes its pixel.
        SetScreenOverlayColor(m_CurrentScreenOverlayColor);
    }
 
    void Start () {
    }
 
	public void Fade() {
		// Speed is passed as the fade duration in seconds. The fade runs from whatever colour is
		// current now.
		StartFade(m_TargetScreenOverlayColor, Speed);
	}

	public void FadeOut() {
		// The old target becomes the starting colour, so the fade goes from there to opaque black.
		m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
		m_TargetScreenOverlayColor = new Color(0, 0, 0, 1);
		SetScreenOverlayColor(m_CurrentScreenOverlayColor);
		StartFade(m_TargetScreenOverlayColor, Speed);
	}

    void OnGUI () {
        if (m_CurrentScreenOverlayColor != m_TargetScreenOverlayColor)
        {
            // Only alpha decides when the fade ends. For example, with delta alpha 0.5 and a frame
            // time of 0.016, any alpha gap under 0.008 snaps to the target.
            if (Mathf.Abs(m_CurrentScreenOverlayColor.a - m_TargetScreenOverlayColor.a) < Mathf.Abs(m_DeltaColor.a) * Time.deltaTime)
            {
                m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
                SetScreenOverlayColor(m_CurrentScreenOverlayColor);
                m_DeltaColor = new Color(0, 0, 0, 0);
            }
            else
            {
                SetScreenOverlayColor(m_CurrentScreenOverlayColor + m_DeltaColor * Time.deltaTime);
            }
        }
        
        // only draw the texture when the alpha value is greater than 0:
        if (m_CurrentScreenOverlayColor.a > 0)
        {
            GUI.depth = m_FadeGUIDepth;
            // The rectangle starts at -10 so the label covers the screen edges.
            GUI.Label( new Rect(-10, -10, Screen.width+10, Screen.height+10), m_FadeTexture, m_BackgroundStyle );
        }
    }
 
    public void SetScreenOverlayColor (Color newScreenOverlayColor) {
        m_CurrentScreenOverlayColor = newScreenOverlayColor;
        m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
        // Apply uploads the changed pixel; without it the texture keeps its old colour.
        m_FadeTexture.Apply();
    }

    public void StartFade (Color newScreenOverlayColor, float fadeDuration) {
        // A zero or negative duration sets the colour at once and leaves the target and delta as
        // they were.
        if (fadeDuration <= 0.0)
        {
            SetScreenOverlayColor(newScreenOverlayColor);
            return;
        }
        else
        {
            m_TargetScreenOverlayColor = newScreenOverlayColor;
            // Example: going from alpha 0 to 1 over 2 seconds gives a delta alpha of 0.5 per
            // second.
            m_DeltaColor = (m_TargetScreenOverlayColor - m_CurrentScreenOverlayColor) / fadeDuration;
        }
    }
}
