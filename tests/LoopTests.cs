using Stubs;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoopTests
{
    [Fact]
    public void AnimationwaitShowsItsObjectAfterSixSeconds()
    {
        GameObject menu = null;
        Engine.Start(("Main 1", () => new GameObject("Intro").AddComponent<animationwait>().mainmenu = menu = new GameObject("Menu")));
        for (int frame = 0; frame < 354; frame++)
            Engine.Frame(1 / 60f);
        Assert.False(menu.activeSelf);
        for (int frame = 0; frame < 12; frame++)
            Engine.Frame(1 / 60f);
        Assert.True(menu.activeSelf);
    }
}
