/// <summary>
/// Shows and hides the combat panel in response to named game events that are registered with the
/// Messenger at start. The handler methods below carry the same names as the registered events. At
/// game over, the panel is run through a one-second scale animation and is dismissed when that
/// animation completes.
/// </summary>
[UnityEngine.AddComponentMenu("iBattleships/Menu/CombatMenuController")]
public class CombatMenuController : UnityEngine.MonoBehaviour
{
    #region Public attributes
    public UIPanel Panel;
    #endregion

    #region Initialization
    void Start()
    {
        // The registered strings match the handler method names below, so any renamed handler must
        // be renamed here too.
        Messenger.Register(gameObject,
            "OnCombatStart",
            "OnPaused",
            "OnResumed",
            "OnGameOver");
    }
    #endregion

    #region Event handlers
    private void OnCombatStart() 
    {
        Panel.BringIn();        
    }

    private void OnPaused()
    {
        UIPanelManager.instance.BringIn("PausePanel");
    }

    private void OnResumed()
    {
        // The combat panel comes back only while combat is still occurring; resuming at any other
        // time leaves the current panel in place.
        if (CombatInfoScript.Instance.Occurring)
        {
            UIPanelManager.instance.BringInImmediate("CombatPanel");
        }
    }

    private void OnGameOver()
    {
        AnimateScale.Do(Panel.gameObject,
            EZAnimation.ANIM_MODE.By,
            new UnityEngine.Vector3(0f, 0f, 0f),
            EZAnimation.sinusInOut,
            1f,
            0,
            null,
            delegate(EZAnimation a)
            {
                this.Panel.Dismiss();
            });
    }
    #endregion
} 
