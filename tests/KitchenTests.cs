/*
 * Plays the Kitchen scene through text commands and checks what results: which named objects
 * exist, the text of UI labels, the GameManager state and score, cursor and camera settings, and
 * object positions. Each test builds a fresh game with Start or PlayRound, drives it with Run, and
 * waits so timed game code has run before asserting. The tests share static engine state and the
 * AssetsSave.json file, so tests that depend on saved scores first delete or write that file.
 */
using System.IO;
using System.Linq;
using Assets.Scripts.Enums;
using Assets.Scripts.Enums.StateMachines;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitchenTests : Play
{
    static GameStates State => GameManager.instance.CurrentState;

    /// <summary>
    /// The 0.1 s wait lets the round begin before a test sends further commands.
    /// </summary>
    void PlayRound()
    {
        Start();
        Run("send HudManager PlayGame", "wait 0.1");
    }

    /// <summary>Cooks a burger on the heater and makes it into a CompleteBurger on the cutting board.</summary>
    void MakeBurger()
    {
        // The look offsets in this method add up to zero (18+18-36 and 9-9 across, -3+3 up), so
        // the view ends where the round started and callers can aim from there.
        Run("look 18 0", "key Mouse0", "look 18 0", "key Mouse0", "wait 1.5");
        // Swiping at 1.5 s cooks the burger: the heater test shows that a swipe at 0.5 s leaves it
        // raw and one after a 2.5 s wait burns it.
        Run(Swipe(-200, 0));
        Run("wait 1", "look 0 -3", "key Mouse0", "look 0 3", "look -36 0", "key Mouse0", "wait 1");
        Run("look 9 0", "key Mouse0", "look -9 0", "key Mouse0", "wait 1");
    }

    [Fact]
    public void MainMenuTogglesCreditsAndSettingsAndQuits()
    {
        // Without a save file no high scores exist, which the HighScores check below relies on.
        File.Delete("AssetsSave.json");
        Start();
        Run("wait 0.1");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("HighScores"));
        Run("send HudManager Credits");
        Assert.True(Shown("Credits"));
        Run("send HudManager Credits", "send MainMenu ToggleSettings");
        Assert.False(Shown("Credits"));
        Assert.True(Shown("Settings"));
        Run("send MainMenu ToggleSettings");
        Assert.False(Shown("Settings"));
        // Engine.quit is the flag the stub Application.Quit sets, so this checks that the game
        // asked to quit.
        Run("send HudManager Quit true");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TutorialTurnsPagesWithSpaceThenReturnsToTheLobby()
    {
        Start();
        Run("send HudManager StartTutorial", "wait 0.1");
        Assert.True(Shown("Tutorial1"));
        Run("key Space");
        Assert.False(Shown("Tutorial1"));
        Assert.True(Shown("Tutorial2"));
        Run("key Space", "wait 0.1");
        Assert.Equal(GameStates.lobby, State);
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void RoundCountsDownAndEndsInTheGameOverMenu()
    {
        PlayRound();
        Run("wait 1");
        Assert.True(Shown("PlayHud"));
        Assert.False(Shown("MainMenu"));
        Assert.StartsWith("Current Order \n", Text("OrderText"));
        // About 1.1 s have passed, so the counter shows 59; the 60 s wait then runs the round past
        // its end, and the score text reports one minute.
        Assert.Equal("Time Left \n59", Text("TimeText"));
        Assert.Equal("Points \n0", Text("PointsText"));
        Run("wait 60");
        Assert.True(Shown("GameOverMenu"));
        Assert.Equal("You got 0 points in 1 minute!", Text("ScoreText"));
    }

    [Fact]
    public void PiecesAreTakenCarriedDroppedAndThrown()
    {
        PlayRound();
        Run("look 18 0", "wait 0.1");
        Assert.True(Shown("FoundCursor"));
        Run("key Mouse0", "wait 0.1");
        var first = Find("RawBurger(Clone)");
        // A taken piece is a clone parented to the Camera object, which is how the test checks
        // that it is being carried.
        Assert.Equal("Camera", first.transform.parent.gameObject.name);
        Assert.True(Shown("DropCursor"));

        Run("look 0 18", "wait 0.1", "key Mouse0");
        Assert.True(Shown("CantDropCursor"));
        Assert.NotNull(first.transform.parent);

        Run("look 0 -18", "key Mouse0");
        Assert.Null(first.transform.parent);
        // The piece dropped on the floor stays for now but is expected gone a second later; first
        // still holds the reference, so first == null holds only through the engine Object's
        // equality.
        Assert.Single(Engine.Scene(), g => g.name == "RawBurger(Clone)");
        Run("wait 1");
        Assert.True(first == null);

        Run("key Mouse0", "look -18 0", "key Mouse0", "wait 1");
        var dropped = Find("RawBurger(Clone)").transform;
        Assert.Null(dropped.parent);
        // Compared as printed text rather than exact floats; the same spot is where the
        // CompleteBurger appears later.
        Assert.Equal(new Vector3(0, 1.35f, 0.95f).ToString(), dropped.position.ToString());

        Run("look 9 0", "key Mouse0", "look -9 0", "key Mouse1");
        var thrown = Find("BurgerBun(Clone)");
        Assert.Equal(2.5f, thrown.GetComponent<Rigidbody>().velocity.z, 2);
        Run("wait 1.5");
        Assert.True(thrown == null);
    }

    [Fact]
    public void CuttingBoardMakesABookRecipe()
    {
        PlayRound();
        MakeBurger();
        Assert.Equal(GameStates.Play, State);
        Assert.False(Shown("BurgerBun(Clone)") || Shown("MeatBurger(Clone)"));
        Assert.Equal(new Vector3(0, 1.35f, 0.95f).ToString(), Find("CompleteBurger(Clone)").transform.position.ToString());
    }

    [Fact]
    public void HeaterFlipsInTheWindowAndBurnsOrLeavesRawOutsideIt()
    {
        PlayRound();
        // The 0.5 s wait and a click at the screen point 500 500 start the heater minigame, and
        // Swipe also begins from that point.
        Run("look 18 0", "key Mouse0", "look 18 0", "key Mouse0", "wait 0.5", "mouse 500 500", "key Mouse0");
        Assert.Equal(GameStates.miniGame, State);
        Run(Swipe(-200, 0));
        Run("wait 0.1");
        Assert.Equal(GameStates.Play, State);
        Assert.False(Shown("BurgerFlip3D(Clone)"));
        Assert.True(Shown("RawBurger(Clone)"));

        // Here the swipe comes after a 2.5 s wait, and the test expects a burned burger instead of
        // a raw one.
        Run("look 0 -3", "key Mouse0", "look 0 3", "key Mouse0", "wait 2.5");
        Run(Swipe(-200, 0));
        Run("wait 0.1");
        Assert.Equal(GameStates.Play, State);
        Assert.True(Shown("BurnedBurger(Clone)"));
        Assert.False(Shown("RawBurger(Clone)"));

        // A bun dropped from above lands while this burger's minigame runs.
        Run("look -27 0", "key Mouse0", "look 27 3", "key Mouse0", "look -18 -3", "key Mouse0", "look 18 0", "key Mouse0", "wait 1.5");
        Run(Swipe(-200, 0));
        Run("wait 1");
        Assert.Equal(GameStates.Play, State);
        Assert.True(Shown("MeatBurger(Clone)") && Shown("BurgerBun(Clone)"));
    }

    [Fact]
    public void ServingTheOrderScoresAndAnotherDishStays()
    {
        PlayRound();
        MakeBurger();
        Run("look 0 -3", "key Mouse0", "look 0 3");
        // The test treats the order as varying, so it asks for a new one up to 50 times until it
        // wants a CompleteBurger; if none comes, the label check below fails.
        for (int i = 0; i < 50 && GameManager.instance.currentOrder.excpectedRecipie != FoodType.CompleteBurger; i++)
            Run("send DinnerPlate Search");
        Assert.Equal("Current Order \nBurger", Text("OrderText"));
        Run("look -9 0", "key Mouse0", "wait 1");
        Assert.False(Shown("CompleteBurger(Clone)"));
        Assert.Equal(1, GameManager.instance.score);
        Assert.Equal("Points \n1", Text("PointsText"));
        Assert.True(Find("DinnerPlate").GetComponent<AudioSource>().isPlaying);

        // A bun that is not the ordered dish stays on the plate and adds nothing to the score.
        Run("look 18 0", "key Mouse0", "look -18 0", "key Mouse0", "wait 1");
        Assert.True(Shown("BurgerBun(Clone)"));
        Assert.Equal(1, GameManager.instance.score);
    }

    [Fact]
    public void CookingBookTurnsPagesAndCloses()
    {
        PlayRound();
        Run("look 0 18", "key Mouse0");
        Assert.Equal(GameStates.miniGame, State);
        Assert.Equal("Burger", Text("Name"));
        Assert.Equal("MeatBurger", Text("Ingredient2"));
        Run("send KookBoek(Clone) Nextpage", "send KookBoek(Clone) Nextpage");
        Assert.Equal("Cheeseburger", Text("Name"));
        Run("send KookBoek(Clone) Previouspage");
        Assert.Equal("Burger", Text("Name"));
        Run("send KookBoek(Clone) Close", "wait 0.1");
        Assert.False(Shown("KookBoek(Clone)"));
        Assert.Equal(GameStates.Play, State);
        Assert.True(Shown("PlayHud"));
    }

    [Fact]
    public void PauseFreesTheCursorAndContinuesOrQuitsToTheLobby()
    {
        PlayRound();
        Run("key Escape", "wait 0.1");
        Assert.True(Shown("PauseMenu"));
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
        Run("send HudManager Continue", "wait 0.1");
        Assert.Equal(GameStates.Play, State);
        Assert.True(Shown("PlayHud"));
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Run("key Escape", "send HudManager Quit false", "wait 0.1");
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void SettingsShowAndWriteBackTheManagersValues()
    {
        Start();
        Run("wait 0.1", "send MainMenu ToggleSettings");
        Assert.Equal("5", Text("SensitivityText"));
        Assert.Equal("90", Text("FieldOfViewText"));
        Run("set Sensitivity 2", "set FieldOfView 70", "send Settings UpdateSettings");
        Assert.Equal((2f, 70f), (GameManager.instance.sensitivity, GameManager.instance.fieldOfView));
        Run("send HudManager PlayGame", "look 45 0");
        // With sensitivity 2, a horizontal look of 45 is expected to leave the player facing +x,
        // and the camera takes the new field of view.
        Assert.Equal(new Vector3(1, 0, 0).ToString(), Find("Player").transform.forward.ToString());
        Assert.Equal(70, Find("Camera").GetComponent<Camera>().fieldOfView);
    }

    [Fact]
    public void HighScoreNeedsANameAndIsListedHighestFirst()
    {
        File.WriteAllText("AssetsSave.json", "{\"allScore\":[{\"playerName\":\"Bob\",\"score\":5}]}");
        PlayRound();
        // 61 s ends the round; set PlayerName with no value leaves the field empty, which the
        // submit must refuse.
        Run("wait 61", "set PlayerName", "send HudManager SubmitHighScore");
        Assert.Equal("Name is not allowed to be empty", Text("ErrorText"));
        Run("set PlayerName Ann Lee", "send HudManager SubmitHighScore", "wait 0.1");
        Assert.True(Shown("MainMenu"));
        // Bob's 5 ranks above Ann Lee's 0, and with only two entries there is no third row.
        Assert.Equal(new[] { "Bob", "5", "Ann Lee", "0" }, new[] { "Name1", "Score1", "Name2", "Score2" }.Select(Text));
        Assert.False(Shown("Name3"));
    }
}
