/*
 * On Awake, logs the day-night behavior from Options, then copies it into the shared
 * DayNightControllerScript instance.
 */
using Skahal.Logging;
using UnityEngine;

[AddComponentMenu("iBattleships/Environment/Day Night Script")]
public class DayNightScript : MonoBehaviour
{
    private void Awake()
    {
        SHLog.Debug("Setting DayNightBehavior = " + Options.DayNightBehavior);
        DayNightControllerScript.Instance.Behavior = Options.DayNightBehavior;
    }
}
