/*
 * Checks the looping iTween swings, the delayed DOTween jumps and shakes, the sprite blinks and
 * frame animations, and the pinch zoom. It does this by stepping the engine's clock and sampling
 * values. Watch advances one 0.02-second frame at a time and records a reading after each step,
 * and AssertSwings bounds the lowest and highest of those readings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : Play
{
    /// <summary>The values a reading takes, frame by frame, over some seconds.</summary>
    static List<float> Watch(Func<float> reading, float seconds)
    {
        var seen = new List<float>();
        for (int i = 0; i < seconds / Time.deltaTime; i++)
        {
            Engine.Step();
            seen.Add(reading());
        }
        return seen;
    }

    /// <summary>
    /// Only the extremes are checked, each within the tolerance, so the shape of the swing between
    /// them is left free.
    /// </summary>
    static void AssertSwings(List<float> seen, float low, float high, float tolerance = 0.005f)
    {
        Assert.Equal(low, seen.Min(), tolerance);
        Assert.Equal(high, seen.Max(), tolerance);
    }

    [Fact]
    public void TheITweenLoopsSwingPulseAndBobEndlessly()
    {
        Start(0);
        Run("wait 0.1");
        // Negative angles can be read because the stub's eulerAngles keeps raw values instead of
        // wrapping them to 0 to 360.
        AssertSwings(Watch(() => Of("Title").eulerAngles.z, 4), -5, 5);
        var scales = Watch(() => Of("Play_Button").localScale.x, 4);
        Assert.Equal(1, scales.Min(), 2);
        Assert.InRange(scales.Max(), 1.1f, 1.2f);
        Start(4);
        float y = Of("B_Indication").position.y;
        AssertSwings(Watch(() => Of("B_Indication").position.y, 3), y - 0.2f, y);
        Start(5);
        Run("wait 1.6");
        AssertSwings(Watch(() => Of("Bowl_Indication").eulerAngles.z, 3), -5, 5, 0.2f);
        Start(6);
        var seen = Watch(() => Of("Indication").localScale.x, 2);
        AssertSwings(seen, 0.98f, 1);
        // More than two frames near 1 show that the pulse returns to full size repeatedly, not
        // just once.
        Assert.True(seen.Count(x => x > 0.999f) > 2);
    }

    [Fact]
    public void TheDOTweenEffectsJumpAfterTheirDelayAndShakeBackToTheStart()
    {
        Start(0);
        Run("wait 0.9");
        Assert.Equal(-8, Of("Rate_Button").position.y);
        Run("wait 1");
        Assert.Equal(new Vector3(2.5f, -4.5f).ToString(), Of("Rate_Button").position.ToString());
        Start(1);
        // Sums how far Melt is from (0, 1) in position and from one in scale, so the value is 0
        // only once both have settled.
        var offsets = Watch(() => (Of("Melt").position - new Vector3(0, 1)).magnitude + (Of("Melt").localScale - Vector3.one).magnitude, 1.2f);
        // The first 20 frames cover 0.4 seconds, within which the shake must show.
        Assert.True(offsets.Take(20).Max() > 0.05f);
        Assert.Equal(0, offsets.Last(), 3);
    }

    [Fact]
    public void TheSpriteEffectsBlinkAndStepThroughTheirFrames()
    {
        Start(7);
        var alphas = Watch(() => GameObject.Find("Melt_Icon").GetComponent<tk2dSprite>().color.a, 10);
        // Only 0 and 1 ever appear, so the blink switches alpha rather than fading it.
        Assert.Equal(new[] { 0f, 1f }, alphas.Distinct().OrderBy(a => a));
        Start(0);
        var title = GameObject.Find("Title").GetComponent<SpriteRenderer>();
        Run("wait 1.5", "click Title");
        var names = new List<string>();
        // Over 80 frames, which is 1.6 seconds, a name is kept only when it differs from the last
        // one kept, so each frame appears once.
        for (int i = 0; i < 80; i++) { Engine.Step(); if (names.LastOrDefault() != title.sprite?.name) names.Add(title.sprite?.name); }
        Assert.Equal(Enumerable.Range(0, 14).Select(i => "title" + i), names);
        GameObject.Find("Title").GetComponent<BlinkAnimation>().repeatAnimation("Title");
        Run("wait 0.15");
        Assert.Equal("title13", title.sprite.name);
        Run("wait 1.5");
        Assert.Equal("title0", title.sprite.name);
    }

    [Fact]
    public void PinchZoomGrowsOnASpreadAndShrinksOnAPinchNeverBelowItsLimit()
    {
        Start(7);
        Run("pinch 1 2 0");
        Assert.Equal(2, Of("1").localScale.x, 2);
        Assert.StartsWith("-", GameObject.Find("text").GetComponent<UnityEngine.UI.Text>().text);
        Run("pinch 1 0.5 0");
        Assert.Equal(1, Of("1").localScale.x, 2);
        Run("pinch 1 0.5 0");
        Assert.InRange(Of("1").localScale.x, 1, 1.05f);
        Input.touches = new[] { new Touch { position = new Vector2(0, 0), deltaPosition = new Vector2(-10, 0) }, new Touch { position = new Vector2(100, 0) } };
        float released = Of("1").localScale.x;
        Run("wait 0.2");
        Assert.Equal(released, Of("1").localScale.x);
    }
}
