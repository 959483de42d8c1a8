/*
 * Plays the mixing scene by dragging each ingredient to the bowl and checks the pours, a missed
 * drop, the blender and the move to the pouring scene.
 */
using UnityEngine;
using Xunit;

public class MixingTests : Play
{
    [Fact]
    public void EachIngredientPoursInTurnThenTheBlenderMixesAndNextLoadsPouring()
    {
        Start(4);
        // The 2.5 s wait comes before the first drag, and each pour then gets a six-second wait.
        Run("wait 2.5", "drag Flour 0.97 -0.03", "wait 6");
        Assert.Equal(1.5f, Of("Flour_in_Bowl").localScale.x, 2);
        Run("drag Sugar -0.54 -0.57", "wait 6", "drag Chocolate 0.36 -0.29", "wait 6", "drag Milk -0.84 0.01", "wait 6",
            "drag Egg -0.1 -0.21", "wait 3");
        // The egg shows its broken sprite, and its bowl copy is fully opaque.
        Assert.Equal("egg_broken", GameObject.Find("Egg").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, GameObject.Find("Egg_in_Bowl").GetComponent<SpriteRenderer>().color.a);
        Run("drag Blender 0.2 -0.5", "wait 4", "click Next_Button", "wait 1");
        InOrder("sound: Flour_Sound", "sound: Sugar_Sound", "sound: Chocolate_Sound", "sound: Milk_Sound", "sound: Egg_Break_Sound",
            "sound: Blender_Sound", "particles: Fragments", "sound: Winning_Sound", "sound: Button_Sound", "load scene 5 (Scene3)");
    }

    [Fact]
    public void AMissedDropSnapsBackAndTheBlenderPausesOutsideTheBowl()
    {
        Start(4);
        // Point (2, 3) is off the bowl, so the flour goes back to its start without sound or pour.
        Run("wait 2.5", "drag Flour 2 3", "wait 4");
        // Comparing ToString text compares both points at their printed precision.
        Assert.Equal(new Vector2(-2.2f, 1.33f).ToString(), ((Vector2)Of("Flour").position).ToString());
        Assert.Equal(0, Count("sound: Flour_Sound"));
        Assert.Equal(0, Of("Flour_in_Bowl").localScale.x);

        // This message goes straight to the Scene2 object instead of pouring every ingredient.
        GameObject.Find("Scene2").SendMessage("wait1");
        Run("wait 1.6");
        var mixture = GameObject.Find("Mixture").GetComponent<tk2dSprite>();
        Host.Press("Blender");
        Host.MoveTo(0.2f, -0.5f);
        Engine.Run(1.2f);
        // The pointer leaves the bowl while the blender is still held, so the mixture frame must
        // stay put for four seconds.
        Host.MoveTo(0.2f, 1);
        string paused = mixture.CurrentSprite.name;
        Engine.Run(4);
        Assert.Equal(paused, mixture.CurrentSprite.name);
        Assert.NotEqual("egg_sugar_mixer04", paused);
        // Back over the bowl, the animation resumes and ends on its last frame.
        Host.MoveTo(0.2f, -0.5f);
        Engine.Run(4);
        Assert.Equal("egg_sugar_mixer04", mixture.CurrentSprite.name);
    }
}
