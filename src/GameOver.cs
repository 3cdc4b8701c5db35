/*
 * Copies GameManager's score into finalScore once, when this component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    [HideInInspector]
    public int finalScore;
    void Start() {
        finalScore = GameManager.instance.score;
    }
}
