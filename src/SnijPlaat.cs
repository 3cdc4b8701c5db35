/*
 * Cutting board that combines ingredients: pieces entering its trigger join an overlap list, and
 * after each addition the whole list is matched against all recipes. On a match, one piece per
 * required food type is destroyed and removed from the list, and the recipe's result spawns at the
 * average position of those pieces. Pieces leaving the trigger are taken off the list and unbound.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Enums;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Recipies.Recipie;
using UnityEngine;

public class SnijPlaat : MonoBehaviour, IStation {

    [SerializeField]
    List<FoodPiece> overLappingObjects = new List<FoodPiece>();

    //physics interactions
    void OnTriggerEnter(Collider other) {

        FoodPiece foodPiece = other.gameObject.GetComponent<FoodPiece>();
        if(foodPiece != null) {
            foodPiece.CurrenKookingStation = this;
            foodPiece.CurrenKookingStation.AddItem(foodPiece);
        }
       
    }
    void OnTriggerExit(Collider other) {
        FoodPiece foodPiece = other.gameObject.GetComponent<FoodPiece>();
        if(foodPiece != null) {
            RemoveItem(foodPiece);
        }
    }
    
    Vector3 CalculateCenterPoint(List<FoodPiece> foodPieces) {
        Vector3 _result = new Vector3();
        foreach(FoodPiece item in foodPieces) {
            _result += item.transform.position;
        }
        _result /= foodPieces.Count;
        return _result;
    }
    public void RemoveItem(FoodPiece item) {
        overLappingObjects.Remove(item);
        item.CurrenKookingStation = null;
    }
    /*enters an FoodPiece Objects,
     * calculate average position from all objects
     * Checks Recipie on collected Ingredients if complete spawn Result prefav on center posistion
     * Destroys Ingredients
     */
    public void AddItem(FoodPiece item) {
        overLappingObjects.Add(item);

        // FindRecipie also drops destroyed pieces from this list. Pieces of types outside a recipe
        // do not block a match, so pieces A, B and C match a recipe that needs A and B.
        Recipie foundRecipie = Recipie.FindRecipie(overLappingObjects);
        //found recipie
        if(foundRecipie != null) {
            Recipie.MakeRecipie(overLappingObjects, foundRecipie);
            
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
