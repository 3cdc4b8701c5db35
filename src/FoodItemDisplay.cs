/*
 * Dispenses items: when an empty-handed player interacts, it creates a copy of ObjectToSpawn and
 * passes the interaction on to that copy.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Enums;

public class FoodItemDisplay : MonoBehaviour, IInteractable
{
    public GameObject ObjectToSpawn;
    
    public void OnItemInteract(PlayerController owningPlayer)
    {
        if(owningPlayer.holdingObject != null)
        {
            return;
        }
        if(ObjectToSpawn == null)
        {
            return;
        }      
        GameObject obj = Instantiate(ObjectToSpawn, Vector3.zero, Quaternion.identity);
        // The spawned prefab must carry an IInteractable component, or GetComponent returns null
        // and this call throws.
        obj.GetComponent<IInteractable>().OnItemInteract(owningPlayer);
    }

    public void OnItemRightMouseButton(PlayerController owningPlayer)
    {
    }

    public void UpdateObjectOffset(float newPosistion)
    {
    }
}
