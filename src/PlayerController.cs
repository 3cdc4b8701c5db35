using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Interfaces;
using UnityEngine;

/// <summary>
/// First-person player: turns with the mouse, finds what the camera looks at and takes, drops or
/// throws items with the mouse buttons.
/// </summary>
public class PlayerController : MonoBehaviour {
    public Camera owningCamera;
    [HideInInspector]
    public IInteractable holdingObject;
    [HideInInspector]
    public IInteractable hitObjectInterface;

    void Awake() {
        // HudManager waits for the player to register itself with the manager.
        GameManager.instance.player = this;
    }

    void Update() {
        if(GameManager.instance.CurrentState != GameStates.Play) {
            return;
        }
        // The body turns left and right, the camera up and down.
        transform.Rotate(0, Input.GetAxis("Mouse X") * GameManager.instance.sensitivity, 0);
        owningCamera.transform.Rotate(-Input.GetAxis("Mouse Y") * GameManager.instance.sensitivity, 0, 0);
        owningCamera.fieldOfView = GameManager.instance.fieldOfView;

        RaycastHit hit;
        bool found = Physics.Raycast(new Ray(owningCamera.transform.position, owningCamera.transform.forward), out hit, GameManager.maxItemDistnance, ~0, QueryTriggerInteraction.Ignore);
        if(holdingObject != null) {
            holdingObject.UpdateObjectOffset(found ? hit.distance : GameManager.maxItemDistnance);
        } else {
            hitObjectInterface = found ? hit.collider.GetComponent<IInteractable>() : null;
        }

        if(Input.GetKeyDown(KeyCode.Mouse0)) {
            // A held item is dropped, else the item looked at is taken.
            if(holdingObject != null) {
                holdingObject.OnItemInteract(this);
            } else if(hitObjectInterface != null) {
                hitObjectInterface.OnItemInteract(this);
            }
        }
        if(Input.GetKeyDown(KeyCode.Mouse1) && holdingObject != null) {
            holdingObject.OnItemRightMouseButton(this);
        }
        if(Input.GetKeyDown(KeyCode.Escape)) {
            GameManager.SwitchState(GameStates.pause);
        }
    }
}
