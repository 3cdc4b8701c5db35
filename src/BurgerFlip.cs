/*
 * Runs a 2D burger-flip minigame as a per-frame state machine. A timer image fills over waitTime
 * seconds for the first side, then the player must swipe upward with the left mouse button to
 * flip, after which the timer restarts for the second side. When it fills again, the minigame
 * reports Coocked to the station that started it and destroys itself. OnMiniGameStart must be
 * called to set that station and switch the game into the miniGame state.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Enums.MiniGame;
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Interfaces;
using UnityEngine;
using UnityEngine.UI;

public class BurgerFlip : MonoBehaviour, IMinigame
{
    public IStation targetStation;
    /// <summary>
    /// Phases advance in order side1, flip, side2, done; burgerState starts at side1 as its default
    /// value.
    /// </summary>
    enum BurgerState
    {
        side1, flip, side2, done
    }
    BurgerState burgerState;
    public float waitTime;
    public Image burgerTimer;
    public GameObject flipItText;
    public GameObject doneText;
    public Image burgerImage;
    bool isFlipped;
    public Vector2 MouseDown, MouseUp;

    private void Update()
    {
        switch (burgerState)
        {
            case BurgerState.side1:
                if (burgerTimer.fillAmount >= 1)
                {
                    burgerState = BurgerState.flip;
                }
                else
                {
                    Wait(waitTime);
                }
                break;
            case BurgerState.flip:
                if (!isFlipped)
                {
                    flipItText.SetActive(true);
                    // Press and release can fall on different frames, so the press position is
                    // kept in MouseDown until the release arrives.
                    if (Input.GetKeyDown(KeyCode.Mouse0))
                    {
                        MouseDown = Input.mousePosition;
                    }
                    if (Input.GetKeyUp(KeyCode.Mouse0))
                    {
                        MouseUp = Input.mousePosition;
                        FlipBurger(MouseDown, MouseUp);
                    }

                }
                else
                {
                    flipItText.SetActive(false);
                    burgerState = BurgerState.side2;
                    // Resetting the fill makes side2 time a fresh full cycle.
                    burgerTimer.fillAmount = 0;
                }
                break;
            case BurgerState.side2:
                if (burgerTimer.fillAmount >= 1)
                {
                    burgerState = BurgerState.done;
                }
                else
                {
                    Wait(waitTime);
                }
                break;
            case BurgerState.done:
                doneText.SetActive(true);
                doneText.SetActive(false);
                // Without a station, the done branch repeats every frame and the object stays.
                if (targetStation != null)
                {
                    targetStation.OnMiniGameFinish(CookState.Coocked);
                    Destroy(gameObject);
                }

                break;
            default:
                break;
        }
    }

    void Wait(float time)
    {
        // Adds 1/time of the fill per second: with time 5 at 60 fps, each frame adds about 0.0033,
        // so the fill reaches 1 after 5 seconds.
        burgerTimer.fillAmount += 1 / time * Time.deltaTime;
    }

    /// <summary>
    /// Mouse y grows upward, so only a swipe ending higher flips.
    /// </summary>
    void FlipBurger(Vector2 MousePositionDown, Vector2 MousePositionUp)
    {
        if (MousePositionDown.y < MousePositionUp.y)
        {
            // A 180 degree turn about x shows the image upside down as the second side.
            burgerImage.transform.rotation = Quaternion.Euler(180, 0, 0);
            Debug.Log("flipped burger complete !");
            isFlipped = true;
        }

    }

    public void OnMiniGameStart(IStation _targetStation)
    {
        targetStation = _targetStation;

        GameManager.SwitchState(GameStates.miniGame);
    }
}
