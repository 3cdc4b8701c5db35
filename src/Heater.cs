/*
 * Heating station: a food piece entering its trigger is matched by food type against the heating
 * recipes. The first match starts that recipe's minigame unless one is already running. The
 * station keeps the piece and the recipe until the minigame reports back through OnMiniGameFinish.
 * That call clears the busy flag, returns the game to Play and, depending on the cook result,
 * replaces the piece with the success or failure prefab or leaves it as it is.
 */
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Recipies.HeatableRecipie;
using UnityEngine;

public class Heater : MonoBehaviour, IStation {
    FoodPiece minigameFoodPiece;
    HeatableRecipie foundHeatingRecipie;
    bool ActiveMiniGame;

    void OnTriggerEnter(Collider other) {
        FoodPiece foodPiece = other.gameObject.GetComponent<FoodPiece>();
        if(foodPiece != null) {
            foodPiece.CurrenKookingStation = this;
            foodPiece.CurrenKookingStation.AddItem(foodPiece);
        }
    }
    void OnTriggerExit(Collider other) {
        FoodPiece foodPiece = other.gameObject.GetComponent<FoodPiece>();
        // Only pieces bound to this station are unbound, so a piece that has since entered another
        // station keeps that binding.
        if(foodPiece != null && foodPiece.CurrenKookingStation == (IStation)this) {
            foodPiece.CurrenKookingStation.RemoveItem(foodPiece);
        }
    }
    public void RemoveItem(FoodPiece item) {
        item.CurrenKookingStation = null;
    }

    /// <summary>
    /// The found recipe is kept with its piece, so a piece entering while a minigame runs does not
    /// change what the finish step makes.
    /// </summary>
    public void AddItem(FoodPiece item) {
        HeatableRecipie recipie = HeatableRecipie.FindRecipie(item);
        // While a minigame runs, later pieces are still bound to the station but start nothing and
        // are not remembered.
        if(recipie != null && !ActiveMiniGame) {
            foundHeatingRecipie = recipie;
            minigameFoodPiece = item;
            ActiveMiniGame = true;
            foundHeatingRecipie.OnStartminiGame(item.gameObject, this);
        }
    }

    public void OnMiniGameFinish(Assets.Scripts.Enums.MiniGame.CookState State)
    {
        ActiveMiniGame = false;
        GameManager.SwitchState(GameStates.Play);
        // The piece may have been destroyed during the minigame; Unity's null check is true for a
        // destroyed object, so nothing is spawned.
        if (minigameFoodPiece == null)
        {
            return;
        }
        switch (State)
        {
            // An undercooked result leaves the piece unchanged where it is.
            case Assets.Scripts.Enums.MiniGame.CookState.UnderCoocked:
                
                break;
            case Assets.Scripts.Enums.MiniGame.CookState.OverCoocked:
                // Results spawn at the piece's world position with no rotation, and then the piece
                // itself is removed.
                Instantiate(foundHeatingRecipie.FailedPrefab, minigameFoodPiece.gameObject.transform.position, Quaternion.identity);
                Destroy(minigameFoodPiece.gameObject);
                break;
            case Assets.Scripts.Enums.MiniGame.CookState.Coocked:
                Instantiate(foundHeatingRecipie.succesPrefab, minigameFoodPiece.gameObject.transform.position, Quaternion.identity);
                Destroy(minigameFoodPiece.gameObject);
                break;
        }
    }

    public GameObject GetItem()
    {
        // Returns the piece of the last started minigame, or null once that piece is destroyed.
        return minigameFoodPiece == null ? null : minigameFoodPiece.gameObject;
    }
}
