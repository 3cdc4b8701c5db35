/*
 * Checks game rules directly rather than through play: recipe matching on a list of pieces,
 * high-score ordering and saving, and the colours the HueCube and HighlightNearestFace scenes give
 * their meshes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Recipies.Recipie;
using Assets.Scripts.Save;
using ProBuilder2.Common;
using UnityEngine;
using Xunit;
using static Assets.Scripts.Enums.FoodType;

public class RulesTests : Play
{
    /// <summary>
    /// Each piece gets a body and a collider and starts 10 units up, placed along x so positions
    /// can be traced through a recipe.
    /// </summary>
    static FoodPiece Piece(Assets.Scripts.Enums.FoodType type, float x = 0)
    {
        var g = new GameObject(type.ToString());
        g.transform.position = new Vector3(x, 10, 0);
        g.AddComponent<Rigidbody>();
        g.AddComponent<BoxCollider>();
        var piece = g.AddComponent<FoodPiece>();
        piece.foodType = type;
        return piece;
    }

    [Fact]
    public void RecipesMatchEachRequiredTypeOnceAndUseOnePieceOfEach()
    {
        Start();
        // Two MeatBurgers match no recipe, since each required type counts only once.
        Assert.Null(Recipie.FindRecipie(new List<FoodPiece> { Piece(MeatBurger), Piece(MeatBurger) }));

        FoodPiece bun = Piece(BurgerBun, 0), meat = Piece(MeatBurger, 2), extra = Piece(MeatBurger, 4), cheese = Piece(Kaas, 6);
        var board = new List<FoodPiece> { bun, null, null, meat, extra, cheese };
        var recipe = Recipie.FindRecipie(board);
        Assert.Equal("Burger", recipe.receptNaam);
        // Finding the recipe also drops the null slots from the board, taking it from 6 entries to
        // 4.
        Assert.Equal(4, board.Count);

        Recipie.MakeRecipie(board, recipe);
        Run("wait 0.02");
        Assert.Equal(new[] { extra, cheese }, board);
        Assert.True(bun == null && meat == null);
        // The burger appears at x 1, halfway between the bun at 0 and the meat at 2 that it used;
        // the extra meat and the cheese stay on the board.
        Assert.Equal(1, Find("CompleteBurger(Clone)").transform.position.x, 3);
    }

    [Fact]
    public void ScoresStayHighestFirstWithTiesBehind()
    {
        var all = new AllPlayerScore();
        foreach (var (name, score) in new[] { ("a", 50), ("b", 90), ("c", 70), ("d", 70) })
            all.AddScore(new PlayerScore(name, score));
        // Scores 90, 70, 70, 50 give b, c, d, a: the later 70 (d) goes behind the earlier one (c).
        Assert.Equal("bcda", string.Concat(all.allScore.Select(s => s.playerName)));
    }

    [Fact]
    public void HighScoresRoundTripThroughTheFileOnlyWithAManager()
    {
        File.Delete("AssetsSave.json");
        Start("HueCube");
        // The HueCube scene has no GameManager, so saving fails; with the file deleted, loading
        // gives null.
        Assert.False(PlayerHighScoreSaver.SaveScore("Nobody"));
        Assert.Null(PlayerHighScoreSaver.LoadScore());

        Start();
        GameManager.instance.score = 7;
        Assert.True(PlayerHighScoreSaver.SaveScore("Ann"));
        GameManager.instance.score = 9;
        Assert.True(PlayerHighScoreSaver.SaveScore("Bob"));
        var saved = PlayerHighScoreSaver.LoadScore().allScore;
        Assert.Equal(new[] { ("Bob", 9), ("Ann", 7) }, saved.Select(s => (s.playerName, s.score)));
    }

    [Fact]
    public void HueCubeGivesEachCornerItsOwnHue()
    {
        Start("HueCube");
        Run("wait 0.02");
        var pb = Find("Cube").GetComponent<pb_Object>();
        // 24 vertices are six faces of four; each shared-index group is one corner, all its copies
        // must hold one colour, and there must be eight distinct colours in all.
        Assert.Equal(24, pb.vertices.Length);
        var hues = pb.sharedIndices.Select(g => g.array.Select(i => pb.colors[i]).Distinct().Single()).ToList();
        Assert.Equal(8, hues.Distinct().Count());
    }

    [Fact]
    public void HighlightNearestFaceColoursOnlyTheNearestFaceBlue()
    {
        Start("HighlightNearestFace");
        var mover = Find("HighlightNearestFace").transform;
        for (int second = 0; second < 3; second++)
        {
            Run("wait 1");
            var pb = Find("Plane").GetComponent<pb_Object>();
            var point = pb.transform.InverseTransformPoint(mover.position);
            // The nearest face is the one whose four vertices have a mean closest to the mover, in
            // the plane's local space; only those four vertices are expected blue and the rest
            // white.
            var nearest = pb.faces.OrderBy(f => Vector3.Distance(point, f.distinctIndices.Aggregate(Vector3.zero, (s, i) => s + pb.vertices[i]) / 4)).First();
            Assert.Equal(nearest.distinctIndices, Enumerable.Range(0, pb.colors.Length).Where(i => pb.colors[i].Equals(Color.blue)));
            Assert.Equal(pb.colors.Length - 4, pb.colors.Count(c => c.Equals(Color.white)));
        }
    }
}
