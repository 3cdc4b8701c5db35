/*
 * Contract for objects a player acts on with interact and right mouse actions, plus an offset
 * setter.
 */
namespace Assets.Scripts.Interfaces
{
    public interface IInteractable
    {
        void OnItemInteract(PlayerController owningPlayer);

        void OnItemRightMouseButton(PlayerController owningPlayer);

        void UpdateObjectOffset(float newPosistion);
    }
}
