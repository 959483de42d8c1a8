/*
 * Drives scene 7 through scripted clicks, waits, drags and pinches, and checks the decorated cake,
 * the pieces placed on it and the lines the run logs. Each test opens the scene with Start(7) and
 * feeds command strings to Run. It then reads sprite names and transform values, and checks the
 * logged lines with Count and InOrder. The tests cover three paths: a pick of every kind that ends
 * at Next_Button and scene 8, a pick of four kinds with no chocolate that brings no Next, and five
 * bites of the cake that bring the end buttons with their ads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DecoratingTests : Play
{
    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden or missing name makes this throw on
    /// the null.
    /// </summary>
    static tk2dSprite Tk2d(string name) => GameObject.Find(name).GetComponent<tk2dSprite>();

    /// <summary>
    /// Index 0 is the container's first child, which the first test expects to be the Topping1
    /// piece.
    /// </summary>
    static Transform[] Pieces() => Enumerable.Range(0, Of("Topping_Container").childCount).Select(Of("Topping_Container").GetChild).ToArray();

    [Fact]
    public void EachKindIsPickedPiecesAreMovedTurnedAndScaledThenNextCarriesTheCake()
    {
        Start(7);
        Run("wait 1", "click Melt_Icon", "click Melt4", "wait 0.3");
        Assert.Equal("Melt4", Tk2d("Melt_Chocolate_on_Cake").CurrentSprite.name);
        // The last argument is a precision: both values are rounded to two decimals before they
        // are compared.
        Assert.Equal(0.70f, Of("Melt_Chocolate_on_Cake").localPosition.y, 2);
        Run("click BG_Icon", "click BG2", "wait 0.3", "click Topping_Icon", "click Topping1", "wait 0.3", "click Fruit_Icon", "click Fruit3", "wait 0.5");
        Assert.False(GameObject.Find("melt_box") != null || GameObject.Find("fruit_box") != null);
        Assert.Equal("BG2", Tk2d("BG").CurrentSprite.name);
        Assert.Equal(new[] { "Topping1", "Fruit3" }, Pieces().Select(p => p.GetComponent<tk2dSprite>().CurrentSprite.name));
        Assert.All(Pieces(), p => Assert.InRange(p.localPosition.y, -0.5f, 0.28f));
        Assert.True(GameObject.Find("ROTATE").GetComponent<SpriteRenderer>().enabled);
        Run("drag pref_obj(Clone) 5 5", "pinch pref_obj(Clone) 2 45");
        Assert.Equal("(2.16, 0.48)", ((Vector2)Pieces()[0].position).ToString());
        Assert.Equal(45, Pieces()[0].eulerAngles.z, 1);
        Assert.Equal(2, Pieces()[0].localScale.x, 1);
        Assert.False(Pieces()[0].GetComponent<Lean.Touch.LeanScale>().enabled || Pieces()[0].GetComponent<Lean.Touch.LeanRotate>().enabled);
        Assert.Equal(0, Count("particles: part"));
        Run("click Chocolate_Icon", "click Choc2", "wait 1.5", "click Melt_Icon", "click Melt1", "wait 0.5", "click Next_Button", "wait 1");
        Assert.Equal(1, Count("particles: part"));
        InOrder("sound: Winning_Sound", "Next_Button arrived at (2.69, 1.70)", "sound: Button_Sound", "load scene 8 (Scene6)");
        Assert.Equal(3, Pieces().Length);
    }

    [Fact]
    public void FourKindsPickedBringNoNext()
    {
        Start(7);
        foreach (var (icon, card) in new[] { ("Melt_Icon", "Melt1"), ("BG_Icon", "BG1"), ("Topping_Icon", "Topping2"), ("Fruit_Icon", "Fruit1"), ("Topping_Icon", "Topping3"), ("Melt_Icon", "Melt9") })
            Run("click " + icon, "click " + card, "wait 0.3");
        Run("wait 2", "click Next_Button", "wait 1");
        Assert.Equal(0, Count("sound: Winning_Sound"));
        // An x of 8 is off screen. The camera gives 1280 / 2 / 6.4 = 100 pixels a unit, so the
        // 720-pixel width spans only x from -3.6 to 3.6, and the button never came in.
        Assert.Equal(8, Of("Next_Button").position.x);
        Assert.Equal(0, Count("load scene 8 (Scene6)"));
    }

    [Fact]
    public void FiveBitesBringTheEndButtonsEachWithItsAd()
    {
        Start(7);
        Run("click BG_Icon", "click BG3", "wait 0.3", "click Topping_Icon", "click Topping1", "wait 0.5");
        // Sends next_btn to Scene5 directly rather than through a button click.
        GameObject.Find("Scene5").SendMessage("next_btn");
        Run("wait 1");
        Assert.Equal("BG3", Tk2d("BG").CurrentSprite.name);
        var piece = Pieces().Single();
        Assert.False(piece.GetComponent<BoxCollider>().enabled);
        Assert.Null(piece.GetComponent<Lean.Touch.LeanRotate>());
        Assert.Null(piece.GetComponent<Lean.Touch.LeanScale>());
        // Four clicks on Cake leave Eat_Again off screen, and the fifth click brings it in.
        Run("click Cake", "click Cake", "click Cake", "click Cake", "wait 1.5");
        Assert.Equal(8, Of("Eat_Again").position.x);
        Run("click Cake", "wait 1.5", "click Eat_Again", "wait 1");
        InOrder("Eat_Again arrived at (1.97, 2.70)", "sound: Button_Sound", "ad: Unity ad shown", "load scene 8 (Scene6)");
        Run("click Cake", "click Cake", "click Cake", "click Cake", "wait 1.5");
        // Home_Button waits off the left edge, at -8, for the same reason Eat_Again waited at 8.
        Assert.Equal(-8, Of("Home_Button").position.x);
        Run("click Cake", "wait 1.5", "click Home_Button", "wait 1");
        InOrder("load scene 8 (Scene6)", "ad: AdMob interstitial shown", "sound: Button_Sound", "ad: AdMob interstitial loaded (interstitial)", "load scene 0 (MainMenu)");
        Assert.Null(GameObject.Find("Cake"));
    }
}
