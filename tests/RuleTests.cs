/*
 * Tests the game's rules by filling grid cells directly with Put and then calling Game methods.
 * The tests cover which rows count as full, what a cleared row scores, when a falling block will
 * splash, how the fall step follows the score, and which progress keys merges report.
 */
using UnityEngine;
using Xunit;

public class RuleTests : PlayerTest
{
    /// <summary>
    /// Fills a row from column 0 rightwards, one (type, colorType) pair per cell; a shorter list
    /// leaves the rest of the row empty, as row 7 does.
    /// </summary>
    static void Row(Game game, int row, params (int type, int colorType)[] cells)
    {
        for (int x = 0; x < cells.Length; x++) Put(game, x, row, cells[x].type, cells[x].colorType);
    }

    [Fact]
    public void ARowClearsWhenFullOfOneNumberOrOneColourAndNothingInItSplashes()
    {
        var game = Play();
        Row(game, 2, (3, 1), (3, 2), (3, 1), (3, 2), (3, 1));
        Row(game, 3, (1, 2), (2, 2), (3, 2), (4, 2), (5, 2));
        Row(game, 4, (1, 1), (2, 2), (1, 1), (2, 2), (1, 1));
        Row(game, 5, (4, 1), (4, 1), (4, 1), (4, 1), (4, 1));
        Row(game, 6, (4, 1), (4, 1), (4, 1), (4, 1), (4, 1));
        Row(game, 7, (4, 1), (4, 1), (4, 1), (4, 1));
        // Rows 5 and 6 are otherwise full of 4s, but one splashing or about-to-splash cell keeps
        // each from counting as full.
        Game.grid[2, 5].isSplashing = true;
        Game.grid[0, 6].WillSplash = true;

        Assert.True(game.IsFullRawAt(2));
        Assert.True(game.IsFullRawAt(3));
        // Row 4 mixes two numbers and two colours, so neither rule holds.
        Assert.False(game.IsFullRawAt(4));
        Assert.False(game.IsFullRawAt(5));
        Assert.False(game.IsFullRawAt(6));
        Assert.False(game.IsFullRawAt(7));
    }

    [Fact]
    public void AClearedRowScoresItsSumDoubledForOneNumber()
    {
        var game = Play();
        Row(game, 2, (1, 1), (2, 1), (3, 1), (4, 1), (5, 1));
        Row(game, 3, (2, 1), (2, 2), (2, 1), (2, 2), (2, 1));

        game.DeleteBlockAt(2);
        // Row 2 is one colour but five numbers, so it scores its plain sum: 1+2+3+4+5 = 15.
        Assert.Equal(15, game.score);
        Assert.Null(Game.grid[4, 2]);
        Assert.False(Social.Progress.ContainsKey("CgkIpImas4MQEAIQDA"));

        game.DeleteBlockAt(3);
        // Row 3 is five 2s, so its sum of 10 doubles to 20 and the total becomes 35; only this
        // one-number clear reports the progress key.
        Assert.Equal(35, game.score);
        Assert.True(Social.Progress.ContainsKey("CgkIpImas4MQEAIQDA"));
    }

    [Fact]
    public void ABlockWillSplashOnlyOverTheSameNumber()
    {
        var game = Play();
        var block = Falling();
        int x = (int)block.transform.position.x;

        game.CheckIfWillSplash(block);
        Assert.False(block.WillSplash);

        var below = Put(game, x, 2, block.type, 2);
        game.CheckIfWillSplash(block);
        Assert.True(block.WillSplash);

        // Only the number below changes, and that alone turns WillSplash back off.
        below.type = block.type + 1;
        game.CheckIfWillSplash(block);
        Assert.False(block.WillSplash);
    }

    [Theory]
    [InlineData(599, -0.05f)]
    [InlineData(600, -0.06f)]
    [InlineData(1200, -0.07f)]
    [InlineData(1800, -0.08f)]
    [InlineData(2400, -0.09f)]
    [InlineData(3000, -0.1f)]
    public void TheFallSpeedStepsEvery600PointsUpToItsCap(int score, float deltaMove)
    {
        var game = Play();
        game.score = score;
        game.SpawnNextBlock();
        Assert.Equal(deltaMove, game.deltaMove);
    }

    [Fact]
    public void MergingInto10Or20ReportsThoseAchievements()
    {
        var game = Play();
        Put(game, 0, 2, 6, 1).SplashWithBottom();
        // Splashing a 6 reports nothing, while splashing a 9 and then a 19 reports the keys for 10
        // and 20.
        Assert.Empty(Social.Progress);

        Put(game, 1, 2, 9, 1).SplashWithBottom();
        Put(game, 2, 2, 19, 1).SplashWithBottom();
        Assert.True(Social.Progress.ContainsKey("ACHIEVEMENT_ID_REACH_10"));
        Assert.True(Social.Progress.ContainsKey("ACHIEVEMENT_ID_REACH_20"));
    }
}
