/*
 * Makes a food object that players pick up, hold in front of their camera, drop or throw.
 * Interacting toggles between held (kinematic, collider off, parented to the camera, stored as the
 * player's holdingObject) and free physics. While held, UpdateObjectOffset slides it along the
 * camera's local z axis. Right-click runs the same toggle and then adds a forward impulse. Pieces
 * that fall below y = -1 are destroyed.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Enums;

public class FoodPiece : MonoBehaviour, IInteractable
{
    
    public FoodType foodType;

    [HideInInspector]
    public IStation CurrenKookingStation;
    
    private Rigidbody rb;
    private BoxCollider bc;
    private Bounds colliderBounds;
    private float[] objectOffset;

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        bc = GetComponent<BoxCollider>();
        colliderBounds = bc.bounds;
        gameObject.layer = 8;
        objectOffset = new float[2] { GameManager.minItemDistnance, GameManager.maxItemDistnance };
    }

    void Update()
    {
        if(transform.position.y < -1f)
        {
            Destroy(gameObject);
        }
    }

    public void OnItemInteract(PlayerController owningPlayer)
    {
        if(owningPlayer.holdingObject == null)
        {
            rb.isKinematic = true;
            bc.enabled = false;
            rb.interpolation = RigidbodyInterpolation.None;
            rb.collisionDetectionMode = CollisionDetectionMode.Discrete;
            gameObject.transform.SetParent(owningPlayer.owningCamera.gameObject.transform);
            owningPlayer.holdingObject = GetComponent<IInteractable>();
            if (CurrenKookingStation != null)
            {
                CurrenKookingStation.RemoveItem(this);
            }
        }
        else
        {
            // Dropping is refused while the piece sits at the minimum hold distance, so it must be
            // pushed farther out than objectOffset[0] first.
            if (transform.localPosition.z > objectOffset[0])
            {
                gameObject.transform.SetParent(null);
                owningPlayer.holdingObject = null;
                bc.enabled = true;
                rb.isKinematic = false;
                rb.interpolation = RigidbodyInterpolation.Interpolate;
                rb.collisionDetectionMode = CollisionDetectionMode.Continuous;
            }
        }
    }

    public void UpdateObjectOffset(float newPosistion)
    {
        // Subtracts the collider's half-depth so the near face sits at the requested distance. For
        // example, with extents.z 0.25 and a request of 3, z becomes 2.75 before it is clamped to
        // the GameManager range.
        transform.localPosition = new Vector3(0, 0, Mathf.Clamp(newPosistion - colliderBounds.extents.z, objectOffset[0], objectOffset[1]));
    }

    public void OnItemRightMouseButton(PlayerController owningPlayer)
    {
        OnItemInteract(owningPlayer);
        rb.AddForce(owningPlayer.owningCamera.transform.forward * 2.5f, ForceMode.Impulse);
    }
}
