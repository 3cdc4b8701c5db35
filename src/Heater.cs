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
        if(foodPiece != null && foodPiece.CurrenKookingStation != null) {
            foodPiece.CurrenKookingStation.RemoveItem(foodPiece);
        }
    }
    public void RemoveItem(FoodPiece item) {
        item.CurrenKookingStation = null;
    }

    /// <summary>
    /// The found recipe is overwritten on every entry, even while a minigame runs, so the finish
    /// step may use the latest piece's recipe.
    /// </summary>
    public void AddItem(FoodPiece item) {
        foundHeatingRecipie = HeatableRecipie.FindRecipie(item);
        // Only one minigame at a time; the stored piece is not replaced while one is active.
        if(foundHeatingRecipie != null && !ActiveMiniGame) {
            minigameFoodPiece = item;
            ActiveMiniGame = true;
            foundHeatingRecipie.OnStartminiGame(item.gameObject, this);
        }
    }

    public void OnMiniGameFinish(Assets.Scripts.Enums.MiniGame.CookState State)
    {
        ActiveMiniGame = false;
        // Returns to Play before handling the result, even if the piece was destroyed meanwhile.
        GameManager.SwitchState(GameStates.Play);
        if (minigameFoodPiece == null)
        {
            return;
        }
        switch (State)
        {
            // Undercooked leaves the piece unchanged so it can be heated again.
            case Assets.Scripts.Enums.MiniGame.CookState.UnderCoocked:
                
                break;
            case Assets.Scripts.Enums.MiniGame.CookState.OverCoocked:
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
        return minigameFoodPiece == null ? null : minigameFoodPiece.gameObject;
    }
}
