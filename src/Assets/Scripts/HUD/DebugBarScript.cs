/*
 * Hidden debug panel that opens when five fingers touch the screen. Its buttons, each gated by an
 * inspector flag, reveal enemy ships, reveal bonus squares, reset achievements and log their
 * state. The two reveal buttons are toggles whose label and next action follow m_shipsVisible and
 * m_bonusVisible, which each action flips after acting. Ok closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Skahal.Logging;

public class DebugBarScript : MonoBehaviour {

    #region Vars

    bool m_shipsVisible = false;
    bool m_bonusVisible = false;

    public bool Show;
    public bool EnableShowEnemyShips = true;
    public bool EnableShowMyBonus = true;
    public bool EnableLockAllAchievements = true;
    public bool EnableLogAchievementStatus = true;
    public bool EnableChangeQuality = true;
    public GUISkin Skin;

    #endregion

    #region Unity methods

    void Update() {
        // This only opens the panel; closing happens through the Ok button in OnGUI.
        if ((Input.touchCount == 5) && !this.Show) {
            this.Show = true;
        }
    } 

    void OnGUI() {

        if (this.Show) {
            GUI.skin = this.Skin;
            
            // Fills the screen minus a 10 pixel margin on every side.
            GUILayout.BeginArea(
                new Rect(10, 10, Screen.width - 20, Screen.height - 20)
            );

            GUILayout.Box("Debug");

            if (this.EnableShowEnemyShips) {
                if (SHGUILayout.Button(m_shipsVisible ? "Hide enemy ships" : "Show enemy ships")) {
                    this.ShowHideEnemyShips();
                }
            }

            if (this.EnableShowMyBonus) {
                if (SHGUILayout.Button(m_bonusVisible ? "Hide bonus" : "Show bonus")) {
                    this.ShowHideBonus();
                }
            }
            
            if (this.EnableLockAllAchievements && SHGUILayout.Button("Lock all achievements")) {
                this.LockAllAchievements();
            }

            if (this.EnableLogAchievementStatus && SHGUILayout.Button("Log achievements status")) {
                this.LogAchievementsStatus();
            }

            if (SHGUILayout.Button("Ok")) {
                this.Show = false;
            }

            GUILayout.EndArea();
        }
    }

    #endregion

    #region Private methods

    void ShowHideEnemyShips() {

        IList<GameObject> shipObjects = BoardScript.EnemyBoardScript.Ships;
        
        // When hiding, sunk ships are skipped so they stay revealed; when showing, every ship gets
        // Show. The flag flips only after the loop, so during the loop it still describes the
        // state before this click.
        foreach (GameObject shipObject in shipObjects) {

            if (m_shipsVisible) {
                if (!ShipScript.IsSank(shipObject)) {
                    shipObject.SendMessage("Hide");
                }
            }
            else {
                shipObject.SendMessage("Show");
            }
        }

        m_shipsVisible = !m_shipsVisible;
    }

    void ShowHideBonus() {

        ShowHideBonus(BoardScript.PlayerBoardScript.Squares);
        ShowHideBonus(BoardScript.EnemyBoardScript.Squares);

        m_bonusVisible = !m_bonusVisible;
    }

    void ShowHideBonus(SquareScript[,] squares) {

        // Walks every board square but acts only on squares carrying a BonusCatcherScript; the
        // array is indexed as [vertical, horizontal].
        for (int h = 0; h < Config.BoardHorizontalSquares; h++) {
            for (int v = 0; v < Config.BoardVerticalSquares; v++) {
                
                SquareScript square = squares[v, h];
                BonusCatcherScript bonusCatcher = square.GetComponent<BonusCatcherScript>();

                if (bonusCatcher != null) {
                    if (m_bonusVisible) {
                        // Hiding goes through HideAim on the square rather than restoring a
                        // texture here.
                        square.GetComponent<SquareScript>().HideAim();
                    }
                    else {
                        // Loads the resource named after the bonus type plus Icon, so type X loads
                        // XIcon, and sets it as the square's main texture.
                        square.renderer.material.mainTexture = (Texture)Resources.Load(bonusCatcher.BonusType + "Icon");
                        SHLog.Debug(bonusCatcher.BonusType + "Icon");
                    }
                }
            }
        }
    }

    void LockAllAchievements() {
        SGN.AchievementManager.ResetAchievements();
    }

    void LogAchievementsStatus() {
        // Finds every AchievementBaseScript in the scene and logs each one as its type name
        // followed by locked or unlocked.
        AchievementBaseScript[] achievements =
            (AchievementBaseScript[])FindSceneObjectsOfType(typeof(AchievementBaseScript));

        foreach (AchievementBaseScript achievement in achievements) {
            SHLog.Debug(string.Format(
                "{0}: {1}" ,
                achievement.GetType().Name,
                achievement.Locked ? "locked" : "unlocked"
            ));
        }
    }

    #endregion
}
