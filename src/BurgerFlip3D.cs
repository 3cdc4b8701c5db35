/*
 * Runs a 3D burger-flip minigame on the item held by a station. A fill image grows by 0.3 per
 * second, and a left-button swipe ending left of where it started triggers the flip. The fill at
 * that moment decides the outcome: at or below 0.4 reports undercooked, at or above 0.6 burnt, and
 * in between a coroutine tosses and rotates the burger before reporting cooked. The outcomes go
 * through CompleteBurger, which picks the CookState from the recorded failure cause and destroys
 * the minigame object.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Enums.MiniGame;
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Interfaces;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BurgerFlip3D : MonoBehaviour, IMinigame
{
    GameObject burger;
    Rigidbody burgerBody;
    IStation targetStation;
    Vector2 mouseDown;
    Vector2 mouseUp;
    public Image flipImage;
    /// <summary>
    /// Set to 1 once a valid flip starts; from then on Update returns early and handles no input.
    /// </summary>
    int flipSide = 0;
    /// <summary>
    /// Failure cause read by CompleteBurger: "burn", "undercook", or empty for a cooked burger.
    /// </summary>
    string state = string.Empty;

    void Update()
    {
        // Stops timing and input when there is no burger or a flip is already under way, so the
        // coroutine can finish undisturbed.
        if (burger == null || flipSide > 0)
        {
            return;
        }
        // At 0.3 per second the fill reaches 0.4 after about 1.33 s and 0.6 after 2 s, leaving a
        // window of about 0.67 s for a good flip.
        flipImage.fillAmount = flipImage.fillAmount + 0.3f * Time.deltaTime;

        if (flipSide != 1)
        {

            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                mouseDown = mouseUp = Input.mousePosition;
            }
            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                mouseUp = Input.mousePosition;
            }

            // Both positions keep their last values and are compared every frame; a press sets
            // both, so only a release left of the press triggers.
            if (mouseUp[0] < mouseDown[0])
            {
                
                FlipBurger();
            }
        }
        else if(flipSide == 1 && Input.GetKeyDown(KeyCode.Mouse0))
        {
            if(flipImage.fillAmount <= 0.4)
            {
                FailBurger("undercook");
            }
            if(flipImage.fillAmount >= 0.6)
            {
                FailBurger("burn");
            }
            if (flipImage.fillAmount <= 0.4 && flipImage.fillAmount >= 0.6)
            {
                CompleteBurger();
            }
        }
    }

    void FlipBurger()
    {
        if (flipSide == 1)
        { return; }

        // Burnt is checked first, then undercooked. Example: a fill of 0.5 passes both checks and
        // starts the flip, while exactly 0.6 counts as burnt and exactly 0.4 as undercooked.
        if (flipImage.fillAmount >= 0.6)
        {
            FailBurger("burn");
            return;
        }
        if (flipImage.fillAmount <= 0.4)
        {
            FailBurger("undercook");
            return;
        }
        if (flipImage.fillAmount >= 0.4 && flipImage.fillAmount <= 0.6)
        {
            flipSide = 1;
            flipImage.gameObject.SetActive(false);
            // Started by name, so the coroutine method must keep the name VisualFlip.
            StartCoroutine("VisualFlip");
        }
    }

    IEnumerator VisualFlip()
    {
        int rotation = 0;
        // An upward force of 150 on y tosses the burger through its Rigidbody.
        burgerBody.AddForce(new Vector3(0, 150, 0));

        // Turns 30 degrees every 0.1 s: rotation goes 30, 60, 90, 120, 150 and stops, so five
        // steps turn the burger 150 degrees in about 0.5 s.
        while (rotation <= 140)
        {
            rotation += 30;
            burger.transform.Rotate(30, 0, 0);
            yield return new WaitForSeconds(0.1f);
        }

        CompleteBurger();
    }

    void CompleteBurger()
    {
        // state stays empty after a valid flip, so the default branch reports Coocked.
        switch (state)
        {
            case "burn":
                GameManager.SwitchState(GameStates.Play);
                targetStation.OnMiniGameFinish(CookState.OverCoocked);
                print("testburn");
                // DestroyImmediate removes the object right away rather than at the end of the
                // frame.
                DestroyImmediate(gameObject);
                break;
            case "undercook":

                GameManager.SwitchState(GameStates.Play);
                targetStation.OnMiniGameFinish(CookState.UnderCoocked);
                print("testunder");
                DestroyImmediate(gameObject);
                break;
            default:
                targetStation.OnMiniGameFinish(CookState.Coocked);
                print("testfinal");
                DestroyImmediate(gameObject);
                break;
        }
    }

    /// <summary>
    /// Records the cause first so the switch in CompleteBurger reports the matching CookState.
    /// </summary>
    void FailBurger(string cause)
    {
        state = cause;
        CompleteBurger();
    }
    void ResetTimer()
    {
        flipImage.fillAmount = 0;
    }

    public void OnMiniGameStart(IStation _targetStation)
    {
        targetStation = _targetStation;
        burger = _targetStation.GetItem();
        // The Rigidbody is looked up only when an item exists; VisualFlip uses it for the toss.
        burgerBody = burger != null ? burger.GetComponent<Rigidbody>() : null;

        // With no item on the station the minigame removes itself and the state stays as it was.
        if (burger == null)
        {
            Destroy(gameObject);
            return;
        }

        GameManager.SwitchState(GameStates.miniGame);
    }
}
