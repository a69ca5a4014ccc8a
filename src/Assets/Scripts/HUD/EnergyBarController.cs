/*
 * Drives the two energy bars. At combat start it labels them with name and rating; on that event
 * and on every ship hit, it animates each bar toward a fraction computed from its board's
 * remaining hits. If the player isn't on the default board side, Awake swaps the two bar
 * references so each field follows the board it represents.
 */
using UnityEngine;
using System.Collections;
using Skahal.Logging;

[AddComponentMenu("iBattleships/HUD/EnergyBarController")]
public class EnergyBarController : MonoBehaviour
{
    public UIProgressBar PlayerEnergyBar;
    public UIProgressBar EnemyEnergyBar;

    void Awake() {
        PlayerEnergyBar.Value = 100f;
        
        if (!MultiplayerHelper.IsPlayerInDefaultBoardSide()) {
            UIProgressBar aux = PlayerEnergyBar;
            PlayerEnergyBar = EnemyEnergyBar;
            EnemyEnergyBar = aux;
        }

        Messenger.Register(this.gameObject, new string[] {
            "OnCombatStart",
            "OnShipHit"
        });
    }

    void OnCombatStart() {
        SHLog.Debug("Formatting player name");
        PlayerEnergyBar.Text = FormatText(PlayerInfo.Name, PlayerInfo.Rating);
        
        SHLog.Debug("Formatting enemy name");
        EnemyEnergyBar.Text = FormatText(EnemyInfo.Name, EnemyInfo.Rating);

        this.UpdateBars();
    }

    void OnShipHit() {
        this.UpdateBars();
    }

    void UpdateBars() {

        bool isPlayerInDefaultBoardSide = MultiplayerHelper.IsPlayerInDefaultBoardSide();

        UpdateBar(
            this.PlayerEnergyBar,
            BoardScript.PlayerBoardScript,
            isPlayerInDefaultBoardSide
        );

        UpdateBar(
            this.EnemyEnergyBar,
            BoardScript.EnemyBoardScript,
            !isPlayerInDefaultBoardSide
        );
    }

    void UpdateBar(UIProgressBar energyBar, BoardScript boardScript, bool isPlayerEnergyBar) {

        int realHits = boardScript.GetRemainingHitsOfRealShips();
        // Remaining hits as a fraction of TotalShipsHits. With the flag set, the bar shows the
        // complement: 5 of 17 gives 0.29, shown as 0.71.
        float lifePercent = (float)realHits / (float)boardScript.TotalShipsHits;

        if (isPlayerEnergyBar) {
            lifePercent = 1 - lifePercent;
        }

        StartCoroutine(AnimateHealthBar(energyBar, lifePercent));
    }

    /// <summary>
    /// Steps the value by 0.01 every 0.02 seconds toward the target. Going from 1.0 to 0.71 takes
    /// about 29 steps, roughly 0.6 seconds. The last line snaps to the exact target, since the
    /// steps rarely land on it.
    /// </summary>
    IEnumerator AnimateHealthBar(UIProgressBar energyBar, float toLifePercent) {

        if (toLifePercent < energyBar.Value) {

            for (float value = energyBar.Value; value > toLifePercent; value -= 0.01f) {
                energyBar.Value = value;
                yield return new WaitForSeconds(0.02f);
            }
        }
        else {

            for (float value = energyBar.Value; value < toLifePercent; value += 0.01f) {
                energyBar.Value = value;
                yield return new WaitForSeconds(0.02f);
            }
        }

        energyBar.Value = toLifePercent;
    }

    string FormatText(string playerName, float playerRating) {
        // Puts the name left-aligned in 10 columns and the rating right-aligned in 5 with no
        // decimals. Ann and 1234.6 give Ann padded to 10, then 1,235, with the separator depending
        // on culture.
        return string.Format("{0,-10} {1,5:N0}", PreparePlayerName(playerName), playerRating);
    }

    static string PreparePlayerName(string name) {

        // Truncating to 10 characters keeps the rating column aligned with the width in
        // FormatText.
        if (name.Length > 10) {
            return name.Substring(0, 10);    
        }

        return name;
    }
}
