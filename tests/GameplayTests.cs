/*
 * Plays the Level scene with Program's commands and checks the falling block and its preview,
 * steering, landing, merges of equal numbers, the clearing of a one-colour row, the faster fall at
 * a high score, milestone overlays, game over and GenerateBegining's board. Boards are set up with
 * Put, which places a landed block at a column and a grid row; row 2 is the floor row, where a
 * block rests at y 1.5. Drop steers the falling block with the arrow keys, clicks, and waits until
 * the block has landed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : PlayerTest
{
    [Fact]
    public void ABlockSpawnsAtTheTopAndTheNextIsPreviewed()
    {
        var game = Play();
        var block = Falling();
        var next = Find<NextBlock>();

        Assert.InRange(block.transform.position.y, 9.5f, 10f);
        Assert.InRange(block.type, 1, 5);
        Assert.Contains(block.colorType, new[] { 1, 2 });
        // The colour is read from the child cube's material: colorType 1 shows BiColor's first
        // colour and 2 its second.
        Assert.Equal(block.colorType == 1 ? game.BiColor.dColor.firstColor : game.BiColor.dColor.secondColor, block.transform.GetChild(0).GetComponent<Renderer>().material.color);
        Assert.Contains($"next: {next.type}:{next.colorType}", Run("show"));

        int type = next.type, colorType = next.colorType;
        Drop(0);
        Until(() => Falling() != null);
        // Once the first block has landed, the block that spawns next has the type and colour that
        // the preview showed.
        Assert.True(Is(Falling(), type, colorType));
    }

    [Fact]
    public void KeysTapsAndPressesSteerAndDropTheBlock()
    {
        var game = Play();
        var block = Falling();
        // makeNewTestBlock(1, 0) leaves a landed block in column 1 on the floor row, and that
        // block is what refuses the move right near the floor further down.
        game.makeNewTestBlock(1, 0);

        // Five lefts are enough to reach column 0 from the spawn column, and the edge holds the
        // block there.
        Run("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow");
        Assert.Equal(0, block.transform.position.x);
        // At 150 pixels a unit, with pixel 990 at x 5, pixel x 713 is world x 3.15 and 515 is
        // 1.83, so this tap and the later hold move the block to column 3 and column 2.
        Run("tap 713 900");
        Assert.Equal(3, block.transform.position.x);
        Run("key RightArrow", "key RightArrow", "key RightArrow");
        // From column 3, three rights stop at column 4, the right edge.
        Assert.Equal(4, block.transform.position.x);

        float y = block.transform.position.y;
        Run("hold 515 900 0.3");
        Assert.Equal(2, block.transform.position.x);
        // The hold is 20 frames (Began, 18 Stationary for 0.3 seconds, Ended), and over them the
        // block falls more than 1.5 units; after the release its speed is back to the game's
        // deltaMove.
        Assert.True(y - block.transform.position.y > 1.5f);
        Assert.Equal(game.deltaMove, block.deltaMove);

        Run("key LeftArrow", "key LeftArrow");
        Until(() => block.transform.position.y < 2.45f);
        // Low in column 0 the move right is refused, because column 1 holds the block put there at
        // the start.
        Run("key RightArrow");
        Assert.Equal(0, block.transform.position.x);

        Until(() => Falling() != block && Falling() != null);
        Run("click");
        // A click on a newly spawned block sets its speed to fastSpeed.
        Assert.Equal(Falling().fastSpeed, Falling().deltaMove);
    }

    [Fact]
    public void ABlockLandsOnTheFloorOrOnABlockAndTheNextSpawns()
    {
        var game = Play();
        Put(game, 3, 2, 9, 1);

        var first = Drop(0);
        // The type-9 block at column 3 cannot merge with a falling 1 to 5. The first drop rests on
        // the floor at y 1.5, grid row 2, and the second rests on the type-9 block at y 2.5, row
        // 3.
        Assert.Equal(1.5f, first.transform.position.y, 3);
        Assert.Same(first, Game.grid[0, 2]);

        var second = Drop(3);
        Assert.Equal(2.5f, second.transform.position.y, 3);
        Assert.Same(second, Game.grid[3, 3]);

        Until(() => Falling() != null);
        Assert.NotSame(second, Falling());
    }

    [Fact]
    public void LandingOnTheSameNumberMergesInAChainAndReportsReaching6()
    {
        var game = Play();
        int type = Falling().type, bottom = System.Math.Max(5, type + 1);
        // bottom is at least 5 and above the falling type, so rows from 2 up hold bottom down to
        // type. For example, a falling 3 gives 5, 4, 3, and its landing merges 3 into 4, then 4
        // into 5, then 5 into 6 at row 2.
        for (int t = bottom; t >= type; t--) Put(game, 0, 2 + bottom - t, t, 1);

        var block = Drop(0);
        Run("wait 2");

        Assert.Contains("sound: splash", Printed);
        Assert.True(Is(Game.grid[0, 2], bottom + 1, block.colorType));
        Assert.Null(Game.grid[0, 3]);
        // Each merge scores the two equal numbers it joins. For a falling 3 that is (3 + 4 + 5) *
        // 2 = 24.
        Assert.Equal(Enumerable.Range(type, bottom + 1 - type).Sum() * 2, game.score);
        Assert.True(Social.Progress.ContainsKey("ACHIEVEMENT_ID_REACH_6"));
    }

    [Fact]
    public void AFullRowOfOneColourClearsAndTheBlocksAboveSettle()
    {
        var game = Play();
        var next = Find<NextBlock>();
        // Row 2 is filled in columns 0 to 3 with 7, 8, 9 and 10 in the preview's colour. The first
        // drop lands above column 0, and the previewed block, dropped into column 4, completes the
        // row.
        for (int x = 0; x < 4; x++) Put(game, x, 2, 7 + x, next.colorType);

        var above = Drop(0);
        int type = next.type;
        Drop(4);
        Run("wait 2");

        Assert.Contains("sound: row", Printed);
        // A cleared row scores its numbers: 7 + 8 + 9 + 10 = 34, plus the type of the block that
        // completed it. The block above column 0 then falls to row 2.
        Assert.Equal(34 + type, game.score);
        Assert.Same(above, Game.grid[0, 2]);
        Assert.Equal(1.5f, above.transform.position.y, 3);
        Assert.Equal(new Block[] { above, null, null, null, null }, Enumerable.Range(0, 5).Select(x => Game.grid[x, 2]));
    }

    [Fact]
    public void TheFallSpeedsUpFrom600Points()
    {
        var game = Play();
        game.score = 650;
        // Passing a milestone brings up the win overlay, so closeWin is pressed before the drop to
        // let play go on.
        Run("wait 0.1", "press Pause.closeWin", "wait 0.3");

        Drop(0);
        Until(() => Falling() != null);
        // From 600 points, a spawned block falls with a deltaMove of -0.06.
        Assert.Equal(-0.06f, Falling().deltaMove);
    }

    [Fact]
    public void MilestonesShowTheWinOverlayAndReportTheAchievement()
    {
        var game = Play();
        game.score = 300;
        // Setting the score is enough. Within 0.6 seconds the overlay shows the score reached,
        // plays the congratulation sound, reports the achievement and pauses the game; after it is
        // closed, 1000 brings it up again.
        var screen = Run("wait 0.6", "show");

        Assert.Contains("WinHeader: Congratulations!", screen);
        Assert.Contains("WinText: You earned 300 points", screen);
        Assert.Contains("sound: congrats", screen);
        Assert.True(Social.Progress.ContainsKey("CgkIpImas4MQEAIQAQ"));
        Assert.True(Pause.pause);

        Assert.DoesNotContain("WinText", Run("press Pause.closeWin", "wait 0.3", "show"));
        Assert.False(Pause.pause);

        game.score = 1000;
        Assert.Contains("WinText: You earned 1000 points", Run("wait 0.6", "show"));
    }

    [Fact]
    public void GameOverSavesTheBestScoreShowsAnAdAndTheOverlay()
    {
        var game = Play();
        // Without input the blocks pile up on their own until game over, and the test needs only a
        // score above zero.
        Until(() => game.isGamedOvered);
        var screen = Run("wait 0.5", "show");
        int score = game.score;

        Assert.True(score > 0);
        Assert.Contains("Advertisement.Show: an ad was shown", Printed);
        Assert.Equal(score, Social.Scores["CgkIpImas4MQEAIQBg"]);
        Assert.Contains($"ScoreGameOver: {score}", screen);
        // In a fresh save folder the first finished game is a new best, so the new-record art
        // shows.
        Assert.Contains("NewRecordEng: [new_record_en]", screen);

        Run("press Pause.pushRestart", "wait 0.1");
        Assert.Equal("Level", Engine.SceneName);
        Assert.Equal(0, Find<Game>().score);
        Run("press Pause.pushHome", "wait 0.1");
        Assert.Equal("GameOver", Engine.SceneName);

        // The next launch reads that best score and counts one finished game.
        Launch();
        Assert.Equal(score, DataHolder.holder.MaxScore);
        Assert.Equal(1, DataHolder.holder.countOfPlay);
    }

    [Fact]
    public void GenerateBeginingBuildsItsStartingBoard()
    {
        Play();
        // GenerateBegining lays out a fixed board. Rows 2 and 3 are full in columns 0 to 3, with 7
        // of colour 2 and 8 of colour 1. The same pair fills rows 4 and 5 in the even columns
        // only, and 3, 2 and 1 go up column 4.
        Run("press Game.GenerateBegining");

        for (int x = 0; x < 4; x++)
        {
            Assert.True(Is(Game.grid[x, 2], 7, 2));
            Assert.True(Is(Game.grid[x, 3], 8, 1));
            Assert.Equal(x % 2 == 0, Is(Game.grid[x, 4], 7, 2));
            Assert.Equal(x % 2 == 0, Is(Game.grid[x, 5], 8, 1));
        }
        Assert.True(Is(Game.grid[4, 2], 3, 1) && Is(Game.grid[4, 3], 2, 2) && Is(Game.grid[4, 4], 1, 1));
    }
}
