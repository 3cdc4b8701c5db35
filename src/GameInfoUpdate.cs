/*
 * Writes GameManager's remaining time and score to two texts each frame; the time is rounded to
 * two digits, so 7.6 shows as 08.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoUpdate : MonoBehaviour
{
    public Text TimeText;
    public Text PointsText;
    void Update()
    {
        if (GameManager.instance != null)
        {
            TimeText.text = "Time Left \n" + GameManager.instance.timer.ToString("00");
            PointsText.text = "Points \n" + GameManager.instance.score;
            
        }
        

    }
}
