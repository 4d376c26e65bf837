/*
 * Runs a step-by-step gameplay tutorial by showing one instruction panel at a time and pulsing a
 * highlight under it. A typical step method returns early once DisableAllTutorials is set, hides
 * the panels through DisableAll, stops earlier pulses through CancelAllAnim, then shows its own
 * panel, starts a looping scale tween on its highlight and logs a design event. Most steps also
 * append a marker to the shared Constants.EventTutorialString. ForceElimination sets
 * DisableAllTutorials, so the guarded step methods do nothing after it runs.
 */
using UnityEngine;

public class Sniper3DGameplayTutorialManager : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Prisoner2;
    public UnityEngine.Transform BeginButton;
    public UnityEngine.Transform ZoomButton;
    public UnityEngine.Transform FireButton;
    public UnityEngine.Transform ZoomScope;
    public UnityEngine.Transform Drag;
    public UnityEngine.Transform Elimination;
    public UnityEngine.Transform SlowMotion;
    public UnityEngine.Transform EnemyEscaped;
    public UnityEngine.Transform BeginHighlight;
    public UnityEngine.Transform ToggleZoomHighlight;
    public UnityEngine.Transform BreatherHighlight;
    public UnityEngine.Transform ZoomScopeHighlight;
    public UnityEngine.Transform FireHighlight;


    /// <summary>
    /// Lets slowMo switch panels only on its first call for this component's lifetime.
    /// </summary>
    private bool first_time = true;
    /// <summary>
    /// Starts true, so ForceElimination shows no panel unless ReInforceZoom has cleared this first.
    /// </summary>
    private bool EliminationShown = true;



    /// <summary>
    /// Blocks repeated ForceZoomButton calls until ReInforceZoom resets it.
    /// </summary>
    private bool ZoomLearned = false;
    /// <summary>
    /// Set by ForceElimination to end the tutorial; it is public, so the inspector can also preset
    /// it.
    /// </summary>
    public bool DisableAllTutorials = false;
    /// <summary>
    /// Keeps the Elimination panel and its Step6 event to at most one showing.
    /// </summary>
    private bool slowTutorialBoxDisplayed = false;

    void Start()
    {
        // The tutorial starts automatically only if the stored preference says it has not been
        // completed.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            ForceBeginButton();
        }
    }

    void Update()
    {
    }

    public void ForceBeginButton()
    {
        if (DisableAllTutorials)
            return;

        DisableAll();
        BeginButton.gameObject.SetActive(true);

        CancelAllAnim();
        // Ping-pong scales the highlight up to 1.3 over 0.5 seconds and back, repeating until
        // LeanTween.cancel is called on it.
        LeanTween.scale(BeginHighlight.gameObject, Vector2.one * 1.3f, 0.5f).setLoopPingPong();
    }

    public void ForceZoomButton()
    {
        if (DisableAllTutorials)
            return;

        if (ZoomLearned)
            return;

        #region OracleLogs


        Constants.AppendAndLog(ref Constants.EventTutorialString, ":DragToTarget");

        #endregion
        // Stays true while the zoom step is shown, until ReInforceZoom sets it back to false.
        FindObjectOfType<MouseLook>().MovementTutorialOverride = true;

        ZoomLearned = true;
        DisableAll();


        ZoomButton.gameObject.SetActive(true);


        CancelAllAnim();
        LeanTween.scale(ToggleZoomHighlight.gameObject, Vector2.one * 1.3f, 0.5f).setLoopPingPong();
        
    }

    public void ReInforceZoom()
    {
        if (DisableAllTutorials)
            return;

       
        #region OracleLogs
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapFire1");

        #endregion
        // Clearing both flags lets ForceZoomButton run again and lets the next ForceElimination
        // show its panel.
        ZoomLearned = false;
        EliminationShown = false;
        #region LogEvent
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step5");
        #endregion
        ForceZoomButton();
        // Runs after ForceZoomButton sets the override to true, so the override ends up false.
        FindObjectOfType<MouseLook>().MovementTutorialOverride = false;
        
    }

    public void ForceFireButton()
    {
        // Returning when the fire panel is already visible keeps repeated calls from restarting
        // the pulse or logging Step4 again.
        if (DisableAllTutorials || FireButton.gameObject.activeInHierarchy)
            return;

        DisableAll();
        if (!FireButton.gameObject.activeInHierarchy)
        {
            #region LogEvent
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step4");
            #endregion
            FireButton.gameObject.SetActive(true);
        }
        
        // DisableAll does not hide Prisoner2, so it stays active after later steps.
        Prisoner2.SetActive(true);

        CancelAllAnim();

        #region OracleLogs
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":ZoomSlider");

        #endregion
        LeanTween.scale(FireHighlight.gameObject, Vector2.one * 1.3f, 0.5f).setLoopPingPong();
    }

    public void ForceZoomScope()
    {
        #region OracleLogs
        // The marker is appended before the disable check, so it is logged even after the tutorial
        // has ended.
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapZoom");

        #endregion
        if (DisableAllTutorials)
            return;

        DisableAll();
        #region LogEvent
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step3");
        #endregion
        ZoomScope.gameObject.SetActive(true);


        CancelAllAnim();
        LeanTween.scale(ZoomScopeHighlight.gameObject, Vector2.one * 1.3f, 0.5f).setLoopPingPong();
        
    }

    public void ForceDrag()
    {
        if (DisableAllTutorials)
            return;

        // No CancelAllAnim call here, so a pulse started by an earlier step keeps running.
        DisableAll();
        Drag.gameObject.SetActive(true);

        #region LogEvent
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step1");
        #endregion
    }


    public void ForceElimination()
    {
        // Unlike the other step methods, this one has no DisableAllTutorials guard, so it always
        // runs.
        CancelAllAnim();
        DisableAll();

        if (!slowTutorialBoxDisplayed && EliminationShown == false)
        {
            #region LogEvent
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step6");
            #endregion
            Elimination.gameObject.SetActive(EliminationShown == false);
            slowTutorialBoxDisplayed = true;

        }
        EliminationShown = true;
        DisableAllTutorials = true;

        // BreatherHighlight is not cancelled by CancelAllAnim, so this pulse keeps running after
        // the tutorial ends.
        LeanTween.scale(BreatherHighlight.gameObject, Vector2.one * 1.3f, 0.5f).setLoopPingPong();

        #region OracleLogs
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":GoodJob");

        #endregion
    }


    public void slowMo()
    {
       if (first_time)
        {           
            CancelAllAnim();
            DisableAll();
            // Shows Elimination only while EliminationShown is false, then clears the flag for
            // later ForceElimination checks.
            Elimination.gameObject.SetActive(EliminationShown == false);
            EliminationShown = false;
            ZoomButton.gameObject.SetActive(false);
            FireButton.gameObject.SetActive(false);
            ZoomScope.gameObject.SetActive(false);
            #region LogEvent
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step7");
            #endregion
            SlowMotion.gameObject.SetActive(true);
            first_time = false;
        }

    }


    /// <summary>
    /// Hides six panels only; SlowMotion, Prisoner2 and the highlights keep their state.
    /// </summary>
    public void DisableAll()
    {
        BeginButton.gameObject.SetActive(false);
        ZoomButton.gameObject.SetActive(false);
        FireButton.gameObject.SetActive(false);
        ZoomScope.gameObject.SetActive(false);
        Drag.gameObject.SetActive(false);
        Elimination.gameObject.SetActive(false);

    }

    /// <summary>
    /// Cancelling stops a tween partway through, so each of the four highlights is reset to unit
    /// scale afterwards.
    /// </summary>
    void CancelAllAnim()
    {
        LeanTween.cancel(BeginHighlight.gameObject);
        LeanTween.cancel(ZoomScopeHighlight.gameObject);
        LeanTween.cancel(ToggleZoomHighlight.gameObject);
        LeanTween.cancel(FireHighlight.gameObject);
        

        BeginHighlight.localScale = Vector3.one;
        ZoomScopeHighlight.localScale = Vector3.one;
        ToggleZoomHighlight.localScale = Vector3.one;
        FireHighlight.localScale = Vector3.one;
    }
}
