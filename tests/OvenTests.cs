/*
 * Plays the pouring and baking scenes and checks the mold fill, the oven door, the cake change and
 * the ordered lines up to the decorating scene.
 */
using UnityEngine;
using Xunit;

public class OvenTests : Play
{
    [Fact]
    public void TheBowlPoursIntoTheMoldAndNextLoadsBaking()
    {
        Start(5);
        // Dragging the bowl onto the mold empties Mixture and fills Mixture2 to (0.9, 1).
        Run("wait 3", "drag Bowl 0.03 -0.31", "wait 7");
        Assert.Equal(0, Of("Mixture").localScale.x);
        Assert.Equal("(0.90, 1.00)", ((Vector2)Of("Mixture2").localScale).ToString());
        Run("click Next_Button", "wait 1");
        InOrder("sound: Pouring_Sound", "particles: Fragments", "sound: Winning_Sound", "Next_Button arrived at (2.55, 3.74)",
            "sound: Button_Sound", "load scene 6 (Scene4)");
    }

    [Fact]
    public void TheDoorOpensOnceTheMoldBakesIntoACakeAndNextLoadsDecorating()
    {
        Start(6);
        // The door is clicked twice in quick order, and the indication is gone afterwards.
        Run("click Oven_Door", "wait 0.1", "click Oven_Door", "wait 1.5");
        Assert.Null(GameObject.Find("Indication"));
        // After seven seconds in the oven, the cake is opaque and Mixture2 has faded out.
        Run("drag Mold -0.42 -0.94", "wait 7");
        Assert.Equal(1, GameObject.Find("Cake").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0, GameObject.Find("Mixture2").GetComponent<SpriteRenderer>().color.a);
        Run("wait 9", "click Next_Button", "wait 1");
        // The mold moves once, and its pick sound plays once.
        Assert.Equal(1, Count("Mold arrived at (1.91, -2.08)"));
        Assert.Equal(1, Count("sound: Pick_Sound"));
        InOrder("sound: Oven_Sound", "sound: Timer_Sound", "sound: Oven_Done_Sound", "particles: Smoke", "sound: Winning_Sound",
            "sound: Button_Sound", "load scene 7 (Scene5)");
    }
}
