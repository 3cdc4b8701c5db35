/*
 * Runs a salami-cutting minigame. Each left-button swipe that ends lower on screen than it started
 * counts as one cut, and after 12 cuts the minigame reports Coocked to its station and destroys
 * itself. OnMiniGameStart sets that station and switches the game into the miniGame state.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Enums.MiniGame;
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Interfaces;
using UnityEngine;
public class SalamiCut : MonoBehaviour, IMinigame
{
    public IStation targetStation;
    [SerializeField] Vector2 mouseDown;
    [SerializeField] Vector2 mouseUp;

    int salamiCount = 0;
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // The press position is kept until release, so a swipe spanning several frames
            // compares its own start and end.
            mouseDown = Input.mousePosition;
        }
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            mouseUp = Input.mousePosition;
            CutSalami(mouseDown, mouseUp);
        }
    }

    void CutSalami(Vector2 MousePositionDown, Vector2 MousePositionUp)
    {
        // Mouse y grows upward, so a lower release is a downward swipe; any other swipe is
        // ignored.
        if (MousePositionUp.y < MousePositionDown.y)
        {
            Debug.Log("cut 1 calami piece!");
            salamiCount++;
            Debug.Log("Salami count is now " + salamiCount);

            // The count is never reset; completion reports to the station and removes the minigame.
            if (salamiCount >= 12)
            {
                SalamiCutMicroGameComplete();
                return;
            }
        }
    }

    void SalamiCutMicroGameComplete()
    {
        targetStation.OnMiniGameFinish(CookState.Coocked);
        Destroy(gameObject);
    }

    public void OnMiniGameStart(IStation _targetStation)
    {
        targetStation = _targetStation;

        GameManager.SwitchState(GameStates.miniGame);
    }
}
