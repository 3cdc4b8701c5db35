/*
 * Inspector-editable menu order: a display name, the food type the serving plate accepts, and its
 * score reward.
 */
using System;
using UnityEngine;
using Assets.Scripts.Enums;

namespace Assets.Scripts.Recipies.MenuRecipie {
    [System.Serializable]
    public class MenuRecipie {
        public string menuRecipieName;
        public int Reward = 1;
        public FoodType excpectedRecipie;

    }
}
