/*
 * One highscore row, whose name and score objects are shown or hidden together; an unset object is
 * skipped.
 */
using UnityEngine;

namespace Assets.Scripts.UI {
    [System.Serializable]
    public class ScoreMenu {
        public GameObject PlayerNameUI;
        public GameObject PlayerScoreUI;

        public void SetActive(bool active) {
            if(PlayerNameUI != null) {
                PlayerNameUI.SetActive(active);
            }
            if(PlayerScoreUI != null) {
                PlayerScoreUI.SetActive(active);
            }
        }
    }
}
