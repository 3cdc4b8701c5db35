/*
 * Contract for stations holding food items; minigames read the item from it and report a CookState
 * when they finish.
 */
using Assets.Scripts.Enums.MiniGame;
using UnityEngine;

namespace Assets.Scripts.Interfaces
{
    public interface IStation
    {
        void RemoveItem(FoodPiece item);
        void AddItem(FoodPiece item);
        GameObject GetItem();

        void OnMiniGameFinish(CookState State);
    }
}
