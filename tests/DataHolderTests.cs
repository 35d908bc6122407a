/*
 * Checks that DataHolder carries the sound setting and the best score from one launch to the next.
 * Each test makes a holder, changes it, destroys its object and makes another, which must read
 * what was saved in the test's folder. A data.dat that holds a serialized object of another class
 * loads as defaults and is overwritten by the next save.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DataHolderTests : PlayerTest
{
    [Serializable]
    class PlayerData
    {
        public int Score = 999;
    }

    [Fact]
    public void SoundAndANewBestAreLoadedByTheNextLaunch()
    {
        var first = new GameObject("DataHolder").AddComponent<DataHolder>();
        Run("wait 0.1");
        first.TurnSound();
        Assert.True(first.setScore(120));
        // setScore is true only for a new best: in an empty folder 120 beats the start, and 90
        // then does not, so 120 is what the next holder reads.
        Assert.False(first.setScore(90));
        Object.Destroy(first.gameObject);

        var next = new GameObject("DataHolder").AddComponent<DataHolder>();
        Assert.Same(next, DataHolder.holder);
        Assert.False(next.IsSoundTurn);
        Assert.Equal(120, next.MaxScore);
    }

    [Fact]
    public void ASaveHoldingAnotherTypeIsRefusedAndWrittenOver()
    {
        using (var file = File.Create(Path.Combine(folder, "data.dat")))
            new BinaryFormatter().Serialize(file, new PlayerData());

        var holder = new GameObject("DataHolder").AddComponent<DataHolder>();
        Run("wait 0.1");
        Assert.Same(holder, DataHolder.holder);
        Assert.Equal(0, holder.MaxScore);
        Assert.True(holder.IsSoundTurn);
        holder.TurnSound();
        Object.Destroy(holder.gameObject);

        Assert.False(new GameObject("DataHolder").AddComponent<DataHolder>().IsSoundTurn);
    }
}
