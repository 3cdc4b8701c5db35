/*
 * Interactable that spawns its prefab when used and puts the game in the miniGame state, where the
 * countdown keeps running; its other interaction callbacks are empty.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Save;
using Assets.Scripts.Enums.StateMachines;

public class CookingBookItem : MonoBehaviour, IInteractable {

    public GameObject toSpawn;


    public void OnItemInteract(PlayerController owningPlayer)
    {
        
        
        
        Instantiate(toSpawn);
        GameManager.SwitchState(GameStates.miniGame);
    }

    public void OnItemRightMouseButton(PlayerController owningPlayer)
    {
    }

    public void UpdateObjectOffset(float newPosistion)
    {
    }
}
