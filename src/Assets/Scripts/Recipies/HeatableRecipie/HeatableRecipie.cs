using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Enums;


namespace Assets.Scripts.Recipies.HeatableRecipie {
    [System.Serializable]
    public class HeatableRecipie {
        public string name;
        public GameObject succesPrefab, FailedPrefab;
        public FoodType requirment;
        public GameObject minigamePrefab;

        //extra variables
        GameObject target;
        GameObject minigameInstance;
        //functions

        //called when the minigame =has been failed
        public void OnMiniGameFailed() {
            if(FailedPrefab != null) {
                //failed with a prefab
                // Spawned as a child so localPosition zero puts it exactly on the target, then
                // unparented so it survives the target's destruction.
                GameObject failedResultItem = GameObject.Instantiate(FailedPrefab, target.transform);
                failedResultItem.transform.localPosition = Vector3.zero;
                failedResultItem.transform.SetParent(null);
                GameObject.Destroy(target);
                return;
            }
            //failed without a prefab
            GameObject.Destroy(target);
        }
        //called when the minigame =is starting
        public void OnStartminiGame(GameObject _target, IStation _targetStation) {
            // Without a minigame prefab nothing is stored, so target stays as before.
            if(minigamePrefab == null) {
                Debug.LogWarning("missing Minigame on :"+ name +"."+ minigamePrefab);
                return;
            }
            target = _target;
            minigameInstance = GameObject.Instantiate(minigamePrefab);
            IMinigame minigame = minigameInstance.GetComponent<IMinigame>();
            // The spawned object is removed again if it lacks the interface, so no orphan minigame
            // is left.
            if(minigame == null) {
                GameObject.Destroy(minigameInstance);
                Debug.LogWarning("missing IminigameInterface on :" + name + "." + minigamePrefab);
                return;
            }
            minigame.OnMiniGameStart(_targetStation);
        }
        //called when the minigame =has succesfully passed
        public void OnMiniGameSucces() {
            // Same spawn-then-unparent order as the failed case; succesPrefab is assumed set.
            GameObject succesResultItem = GameObject.Instantiate(succesPrefab, target.transform);
            succesResultItem.transform.localPosition = Vector3.zero;
            succesResultItem.transform.SetParent(null);
            GameObject.Destroy(target);
        }

        //returns true if the requirment is met
        public bool CanBeProccesd(FoodType _requirment) {
            if(this.requirment == _requirment) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the first heating recipe whose requirement equals the piece's food type, or
        /// null.
        /// </summary>
        public static HeatableRecipie FindRecipie(FoodPiece _collectedIngredient) {
            List<HeatableRecipie> _allroasables = GameManager.instance.heatingRecipies;
            for(int i = 0; i < _allroasables.Count; i++) {
                if(_allroasables[i].CanBeProccesd(_collectedIngredient.foodType)) {
                    return _allroasables[i];
                }
            }
            return null;
        }

    }
}
