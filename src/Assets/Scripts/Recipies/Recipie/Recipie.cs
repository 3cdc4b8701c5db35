using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Enums;

namespace Assets.Scripts.Recipies.Recipie {
    [System.Serializable]
    public class Recipie {
        public string receptNaam;
        public List<FoodType> benodigdeIngredienten;
        public GameObject resultPrefab;

        /// <summary>
        /// Matches by distinct food types: a recipe fits when every required type is on the board,
        /// and extra types on the board do not stop a match. Returns the first fit in allRecipies
        /// order, or null.
        /// </summary>
        public static Recipie FindRecipie(List<FoodPiece> _collectedIngredients) {
            //make a clone of allRecipies
            List<Recipie> _allRecies = new List<Recipie>(GameManager.instance.allRecipies);
            //check for empty lists.
            if(_collectedIngredients == null || _allRecies == null || _collectedIngredients.Count == 0 || _allRecies.Count == 0) {
                return null;
            }
            //removes nulls from list
            for(int i=0;i < _collectedIngredients.Count; i++) {
                if(_collectedIngredients[i] == null) {
                    // Removes nulls from the caller's list, not a copy, so the board's own list
                    // loses destroyed pieces too.
                    _collectedIngredients.RemoveAt(i);
                    // Step back so the element that slid into this slot is still checked.
                    i--;
                }
            }
          


            //iterate over all recipies
            for(int i = 0; i < _allRecies.Count; i++) {
                List<FoodType> found = new List<FoodType>();
                for(int j = 0; j< _collectedIngredients.Count; j++) {
                    // Each food type counts once, so two pieces of one type never fill two slots.
                    if(!found.Contains(_collectedIngredients[j].foodType)&&
                        _allRecies[i].benodigdeIngredienten.Contains(_collectedIngredients[j].foodType)
                        ) {
                        found.Add(_collectedIngredients[j].foodType);
                    }
                }
                //found's all ingredients not neccarly thats is our recipie
                if(_allRecies[i].benodigdeIngredienten.Count == found.Count) {
                    bool result = true;
                    //check if thier is alot of type withing the found ingedients but not in the recipie
                    //if yes than this is not our recipie
                    foreach(FoodType type in _allRecies[i].benodigdeIngredienten) {
                        if(!found.Contains(type)) {
                            result = false;
                        }
                    }
                    if(!result) {
                        continue;
                    }
                    //last check done we found our recipie!
                    return GameManager.instance.allRecipies[i];
                }
            }

            //is going to return null cause no recipie is found so coul;dn't be made
            return null;
        }

        /// <summary>
        /// Destroys one piece per required type and spawns the result at their average position;
        /// e.g. pieces at x=0 and x=2 give x=1.
        /// </summary>
        public static void MakeRecipie(List<FoodPiece> _collectedIngredients, Recipie toMakeRecipie) {
            int _found = 0;
            Vector3 _averagePosistion = Vector3.zero;
            
            List<FoodType> found = new List<FoodType>();
            //Destroys the ingredients used in the given recipie
            for(int i = 0; i < _collectedIngredients.Count; i++) {
                if(!found.Contains(_collectedIngredients[i].foodType) && toMakeRecipie.benodigdeIngredienten.Contains(_collectedIngredients[i].foodType)) {
                    _averagePosistion += _collectedIngredients[i].transform.position;
                    found.Add(_collectedIngredients[i].foodType);
                    _found++;
                    GameObject.Destroy(_collectedIngredients[i].gameObject);
                    // Removing from the caller's list keeps the board from holding destroyed
                    // pieces.
                    _collectedIngredients.RemoveAt(i);
                    i--;
                }
            }
            // Guards the divide by zero when no piece matched.
            if(_found == 0) {
                return;
            }
            //makes the recipie
            GameObject.Instantiate(toMakeRecipie.resultPrefab, _averagePosistion / _found, Quaternion.identity);

        }
    }
}
