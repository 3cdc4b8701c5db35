/*
 * Serving plate: any food piece entering its trigger is bound to the plate and checked against
 * GameManager's current order. A piece whose food type matches is destroyed, the order's reward is
 * added to the score, the done sound plays and the picker's Search is called. Other pieces just
 * stay bound until they leave.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Interfaces;
using UnityEngine;

public class DinnerPlate : MonoBehaviour, IStation {
    public AudioSource doneSound;
    public RecepiePicker picker;

    void OnTriggerEnter(Collider other)
    {
        FoodPiece foodPiece = other.gameObject.GetComponent<FoodPiece>();
        if (foodPiece != null)
        {
            foodPiece.CurrenKookingStation = this;
            foodPiece.CurrenKookingStation.AddItem(foodPiece);
        }
    }
    void OnTriggerExit(Collider other)
    {
        FoodPiece foodPiece = other.gameObject.GetComponent<FoodPiece>();
        if (foodPiece != null && foodPiece.CurrenKookingStation == (IStation)this)
        {
            foodPiece.CurrenKookingStation.RemoveItem(foodPiece);
        }
    }
    public void RemoveItem(FoodPiece item)
    {
        item.CurrenKookingStation = null;
    }

    public void AddItem(FoodPiece item)
    {
        // Assumes currentOrder is set; with Reward 1, a score of 4 becomes 5.
        if(GameManager.instance.currentOrder.excpectedRecipie == item.foodType)
        {
            Destroy(item.gameObject);
            GameManager.instance.score = GameManager.instance.score + GameManager.instance.currentOrder.Reward;
            doneSound.Play();
            picker.Search();
        }
    }

    public GameObject GetItem()
    {
        return null;
    }
    public void OnMiniGameFinish(Assets.Scripts.Enums.MiniGame.CookState State)
    {
    }
}
