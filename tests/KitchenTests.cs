/*
 * Runs the kitchen headless, as the player would. KitchenTest rebuilds the static scene and runs
 * one frame before each test. Say hands a phrase to the started recognizers and runs one 0.1 s
 * frame, so queued destroys and new Start calls take effect; Wait advances time in 0.25 s frames;
 * Named and One find scene objects by name, and One asserts there is exactly one. Tests run one at
 * a time because Engine and the recognizers are static and shared. KitchenTests checks the
 * commands for hints, music, quitting, resetting, pans, recipe cards, eggs, items and sweeping,
 * and checks that unmatched phrases change nothing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Windows.Speech;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in the kitchen as the program builds it, with the listener started.
public abstract class KitchenTest
{
    protected KitchenTest()
    {
        Kitchen.Load();
        Engine.Frame(0.1f);
    }

    protected static void Say(string phrase)
    {
        KeywordRecognizer.Hear(phrase);
        Engine.Frame(0.1f);
    }

    protected static void Wait(float seconds)
    {
        // Rounds up to whole 0.25 s frames: Wait(1) runs four frames, and Wait(0.3f) runs two,
        // that is 0.5 s.
        for (var t = 0f; t < seconds; t += 0.25f) Engine.Frame(0.25f);
    }

    protected static GameObject[] Named(string name) => Engine.objects.Where(o => o.name == name).ToArray();

    protected static GameObject One(string name) => Assert.Single(Named(name));
}

public class KitchenTests : KitchenTest
{
    [Fact]
    public void HintsShowAndHide()
    {
        Say("commands");
        Assert.True(One("Hints").activeSelf);
        Say("hide hints");
        Assert.False(One("Hints").activeSelf);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Say("leave game");
        Assert.True(Engine.quit);
        // quit is static, so it is cleared for the tests that follow.
        Engine.quit = false;
    }

    [Fact]
    public void ResetBuildsTheKitchenAgain()
    {
        Say("add egg");
        Say("start again");
        // The reset is expected to remove the earlier egg, so the next add leaves exactly one.
        Assert.Empty(Named("Egg(Clone)"));
        Say("add egg");
        Assert.Single(Named("Egg(Clone)"));
        // After the reset there is still one listener, not two.
        One("Listener");
    }

    [Fact]
    public void MusicTurnsOffAndOn()
    {
        Say("music off");
        Assert.False(One("Music Player").activeSelf);
        Say("resume music");
        Assert.True(One("Music Player").activeSelf);
    }

    [Fact]
    public void BreakingEggsTakesWholeOnesAndLeavesBrokenOnes()
    {
        Say("two eggs");
        Say("crack three eggs");
        Assert.Empty(Named("Egg(Clone)"));
        Assert.Equal(3, Named("Broken Egg(Clone)").Length);
    }

    [Fact]
    public void AddingEggsTakesBrokenOnesAndLeavesWholeOnes()
    {
        Say("crack three eggs");
        Say("spawn two eggs");
        Assert.Single(Named("Broken Egg(Clone)"));
        Assert.Equal(2, Named("Egg(Clone)").Length);
    }

    [Fact]
    public void OnePanIsInUseAtATime()
    {
        Say("boiling pan");
        Assert.True(One("Boiling Pan").activeSelf);
        Assert.False(One("Frying Pan").activeSelf);
        Say("use frying pan");
        Assert.True(One("Frying Pan").activeSelf);
        Assert.False(One("Boiling Pan").activeSelf);
    }

    [Fact]
    public void PanMovesLeaveOnlyTheLastTriggerSet()
    {
        var pan = One("Frying Pan").GetComponent<Animator>();
        Say("flip pot");
        // Each pan move is expected to clear the earlier trigger, leaving only its own.
        Assert.Equal(new[] { "Flippening" }, pan.triggers);
        Say("move pan left");
        Assert.Equal(new[] { "PanLeft" }, pan.triggers);
    }

    [Fact]
    public void RecipeCardsShowAndClose()
    {
        Say("show all recipes");
        Say("put away omelette recipe");
        Assert.Equal(new[] { "Close" }, One("Omelette Recipe").GetComponent<Animator>().triggers);
        foreach (var card in new[] { "Scrambled Egg Recipe", "Boiled Egg Recipe", "Fried Egg Recipe" })
            Assert.Equal(new[] { "Show" }, One(card).GetComponent<Animator>().triggers);
    }

    [Fact]
    public void ItemsAppearAtTheSpawnPoint()
    {
        Say("cheese");
        Say("add milk");
        Assert.Equal(One("Egg Spawn Point").transform.position, One("Cheese(Clone)").transform.position);
        Assert.Equal(One("Egg Spawn Point").transform.position, One("Milk Carton(Clone)").transform.position);
    }

    [Fact]
    public void ClearingTheTableSweepsTheEggsAway()
    {
        Say("two eggs");
        Say("clean mess");
        // The sweeper appears at the listener's spot, x = 2, which is 2 from the origin and inside
        // its 3.5 reach of a 0.5-radius item.
        Assert.Equal(One("Listener").transform.position, One("Sweeper(Clone)").transform.position);
        Assert.Empty(Named("Egg(Clone)"));
        // The frying pan, though inside that reach, is expected to stay.
        One("Frying Pan");
    }

    [Fact]
    public void UnrecognisedPhrasesDoNothing()
    {
        var before = Engine.objects.Select(o => (o, o.activeSelf)).ToArray();
        Say("brake eg");
        // An empty phrase trims to nothing and matches no keyword.
        Say("");
        // The pairs compare each object by reference along with its active flag, so nothing may be
        // added, removed or switched.
        Assert.Equal(before, Engine.objects.Select(o => (o, o.activeSelf)).ToArray());
    }
}
