/*
 * Base for menus that animate the scene backdrop as they appear and disappear. On first
 * initialization, the day water, night water and ships objects are found by path and cached in
 * static fields shared by every subclass. Show moves all three to MoveForwardVector and Hide moves
 * them to MoveBackwardVector, with sinusoidal easing over MoveDuration seconds.
 */
using Skahal.HUD.EZGUI;
using UnityEngine;

public abstract class MenuControllerBase : SHMenuControllerBase
{
    #region Fields
    /// <summary>
    /// Static, so all menu controllers share one lookup, filled by the first Initialize.
    /// </summary>
    private static GameObject s_dayWater;
    private static GameObject s_nightWater;
    private static GameObject s_ships;
    #endregion

    #region Public attributes
    /// <summary>
    /// ANIM_MODE.To makes these target positions, not offsets: by default forward is (0, 0, -25)
    /// and backward is (0, 0, 25).
    /// </summary>
    public UnityEngine.Vector3 MoveForwardVector = UnityEngine.Vector3.forward * -25;
    public UnityEngine.Vector3 MoveBackwardVector = UnityEngine.Vector3.forward * 25;
    /// <summary>
    /// Length of each move, in seconds.
    /// </summary>
    public float MoveDuration = 1.5f;
    #endregion

    #region Initialization
    protected override void Initialize()
    {
        // Only s_dayWater is tested, because all three lookups happen together.
        if (s_dayWater == null)
        {
            // These paths must match the scene hierarchy names exactly as written.
            s_dayWater = GameObject.Find("Enviroment/DayWater");
            s_nightWater = GameObject.Find("Enviroment/NightWater");
            s_ships = GameObject.Find("Ships");
        }
    }
    #endregion

    #region Abstract methods override
    protected override void Show()
    {
        // Zero delay and no start or end callbacks, so all three moves run at the same time.
        AnimatePosition.Do(s_dayWater,
                           EZAnimation.ANIM_MODE.To,
                           MoveForwardVector,
                           EZAnimation.sinusInOut,
                           MoveDuration,
                           0,
                           null,
                           null);

        AnimatePosition.Do(s_nightWater,
                           EZAnimation.ANIM_MODE.To,
                           MoveForwardVector,
                           EZAnimation.sinusInOut,
                           MoveDuration,
                           0,
                           null,
                           null);

        AnimatePosition.Do(s_ships,
                           EZAnimation.ANIM_MODE.To,
                           MoveForwardVector,
                           EZAnimation.sinusInOut,
                           MoveDuration,
                           0,
                           null,
                           null);
    }

    protected override void Hide()
    {
        // Each subclass instance uses its own vectors and duration, since those fields are per
        // instance.
        AnimatePosition.Do(s_dayWater,
                           EZAnimation.ANIM_MODE.To,
                           MoveBackwardVector,
                           EZAnimation.sinusInOut,
                           MoveDuration,
                           0,
                           null,
                           null);

        AnimatePosition.Do(s_nightWater,
                           EZAnimation.ANIM_MODE.To,
                           MoveBackwardVector,
                           EZAnimation.sinusInOut,
                           MoveDuration,
                           0,
                           null,
                           null);

        AnimatePosition.Do(s_ships,
                           EZAnimation.ANIM_MODE.To,
                           MoveBackwardVector,
                           EZAnimation.sinusInOut,
                           MoveDuration,
                           0,
                           null,
                           null);

    }
    #endregion
}
