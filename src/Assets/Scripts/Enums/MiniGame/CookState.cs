/*
 * Three cooking outcomes a minigame reports back to its station.
 */
namespace Assets.Scripts.Enums.MiniGame
{
    public enum CookState
    {
        UnderCoocked,
        OverCoocked,
        Coocked
    }
}
