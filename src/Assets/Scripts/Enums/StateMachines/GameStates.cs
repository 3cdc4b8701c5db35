/*
 * Game modes passed to GameManager.SwitchState, such as miniGame while a minigame runs.
 */
namespace  Assets.Scripts.Enums.StateMachines
{
    public enum GameStates
    {
        Play,
        pause,
        gameOver,
        lobby,
        miniGame,
        Tutorial,
    }
}
