/*
 * Drives the app through scripted input and screen dumps, following the first-run tutorial to
 * normal play and checking that a stored pass skips it on the next launch.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : PlayerTest
{
    [Fact]
    public void TheFirstLaunchTeachesEachStageThenPlayGoesOn()
    {
        Launch();
        Run("press MenuSystem.PlayAgain", "wait 0.8");
        var game = Find<Game>();
        var tutorial = Find<Tutorial>();
        var screen = Run("show");
        Assert.Contains("TutorText: Tap a column to move the block there", screen);
        Assert.DoesNotContain("CloseTutorBtn", screen);

        // The close button appears only after another 0.7 seconds, and dismissing it releases the
        // first block, a 2 of colour 1 in column 2.
        Assert.Contains("CloseTutorBtn: Tap to continue", Run("wait 0.7", "show"));
        Run("tap 515 900", "wait 0.3", "click");
        var first = Falling();
        Assert.True(Is(first, 2, 1));
        Assert.Equal(2, first.transform.position.x);
        Assert.Equal(game.deltaMove, first.deltaMove);

        // The stages are reached in the order 3, 1, 2.
        Until(() => tutorial.stage == 3);
        Assert.Contains("TutorText: Press and hold to drop the block fast", Run("wait 1.1", "show"));
        Run("hold 515 900 0.8");
        Assert.False(first.enabled);

        Until(() => tutorial.stage == 1);
        Assert.True(Is(Falling(), 2, 2));
        Assert.Equal(2, Falling().transform.position.x);
        Assert.Contains("TutorText: Equal numbers merge into the next number", Run("wait 1.1", "show"));
        Run("tap 515 900");

        Until(() => tutorial.stage == 2);
        screen = Run("wait 1.1", "show");
        // The second 2 has merged into a 3 in column 2 without scoring, and the next-block preview
        // stays hidden.
        Assert.True(Is(Game.grid[2, 2], 3, 2));
        Assert.Equal(0, game.score);
        Assert.Contains("next: hidden", screen);
        Assert.Contains("TutorText: A full row of one colour or one number clears", screen);
        Assert.Contains("TutorText: A row of one number scores double", Run("tap 515 900", "wait 1.1", "show"));

        // The last tap ends the tutorial, sending the event, the beginner achievement and the
        // stored pass.
        Assert.Contains("Analytics: EndTutotial", Run("tap 515 900", "wait 0.5"));
        Assert.True(Social.Progress.ContainsKey(GPGSIds.achievement_beginner));
        Assert.True(DataHolder.holder.IsTutorialPassed);
        Until(() => Find<NextBlock>().isVisible);
        screen = Run("show");
        Assert.Contains("ScoreLabel: 0", screen);
        Assert.DoesNotContain("TutorText", screen);
    }

    [Fact]
    public void ALaterLaunchGoesStraightToPlay()
    {
        Launch();
        // The pass is stored before the second Launch, which must read it to skip the tutorial.
        DataHolder.holder.passTutorial();
        Launch();
        Run("press MenuSystem.PlayAgain", "wait 1");

        Assert.False(Find<Tutorial>().enabled);
        Assert.False(Pause.pause);
        Assert.DoesNotContain("TutorText", Run("show"));
    }
}
