/*
 * Plays the Kitchen scene into two minigames, burger flipping and salami cutting, and checks that
 * the direction and count of swipes decide when each one ends and what food it leaves.
 */
using System.Linq;
using Assets.Scripts.Enums.StateMachines;
using UnityEngine.UI;
using Xunit;

public class MinigameTests : Play
{
    static GameStates State => GameManager.instance.CurrentState;

    [Fact]
    public void BurgerFlipFlipsOnAnUpwardSwipeAndCooksBothSides()
    {
        Start();
        Run("send HudManager PlayGame", "look 54 0", "key Mouse0", "look -18 0", "key Mouse0", "wait 1");
        Assert.Equal(GameStates.miniGame, State);
        // One second in, the fill is expected to be partway, so the test allows 0.3 to 0.7 rather
        // than an exact value.
        Assert.InRange(Find("Timer").GetComponent<Image>().fillAmount, 0.3f, 0.7f);
        Run("wait 1.5");
        Assert.True(Shown("FlipIt"));
        // A downward swipe must not flip the burger; only the upward one after it does.
        Run(Swipe(0, -200));
        Assert.True(Shown("FlipIt"));
        Run(Swipe(0, 200));
        Run("wait 0.1");
        Assert.False(Shown("FlipIt"));
        Assert.True(Shown("RawArmadilloBurger(Clone)"));
        Run("wait 2.5");
        Assert.Equal(GameStates.Play, State);
        Assert.False(Shown("BurgerFlip(Clone)") || Shown("RawArmadilloBurger(Clone)"));
        Assert.Equal(1.35f, Find("ArmadilloBurger(Clone)").transform.position.y, 2);
    }

    [Fact]
    public void SalamiCutTakesTwelveDownwardSwipes()
    {
        Start();
        Run("send HudManager PlayGame", "look 45 0", "key Mouse0", "look -9 0", "key Mouse0", "wait 0.5");
        Run(Swipe(0, 200));
        // With the upward swipe above not counted, 11 downward swipes leave the game running and
        // the 12th finishes it.
        foreach (var _ in Enumerable.Range(0, 11)) Run(Swipe(0, -200));
        Assert.Equal(GameStates.miniGame, State);
        Assert.True(Shown("SalamiCutting(Clone)"));
        Run(Swipe(0, -200));
        Run("wait 0.1");
        Assert.Equal(GameStates.Play, State);
        Assert.False(Shown("SalamiCutting(Clone)") || Shown("Salami(Clone)"));
        Assert.True(Shown("SalamiCut(Clone)"));
    }
}
