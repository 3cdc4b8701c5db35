/*
 * Contract for minigames, started with the station that receives their result.
 */
using Assets.Scripts.Enums;

namespace Assets.Scripts.Interfaces
{
    public interface IMinigame
    {
        void OnMiniGameStart(IStation _targetStation);
    }
}
