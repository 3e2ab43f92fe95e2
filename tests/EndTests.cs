/*
 * Checks two end-of-game behaviours. The rating callout appears after a three-second delay, but
 * only when the stored switch allows it and the player has not rated yet. The post-processing
 * material factory builds, names, caches and destroys one material per shader.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class EndTests : SceneTest
{
    /// <summary>
    /// Only "YES" together with AlreadyRated 0 shows the callout; a "NO" switch or an earlier
    /// rating keeps it hidden.
    /// </summary>
    [Theory]
    [InlineData("YES", 0, true)]
    [InlineData("NO", 0, false)]
    [InlineData("YES", 1, false)]
    public void RateCalloutShowsAfterThreeSecondsWhenAllowedAndNotRated(string canRate, int alreadyRated, bool shown)
    {
        PlayerPrefs.SetString("CanRate", canRate);
        PlayerPrefs.SetInt("AlreadyRated", alreadyRated);
        // The flag is cleared first, so the assertion after the first frame proves that the scene
        // set it.
        GameManager.Instance.b_isRateCall = false;
        GameObject callout = null;
        Open("riceboxeat", () =>
        {
            Make("last", typeof(LastScene));
            callout = new GameObject("callout");
            callout.SetActive(false);
            Make("rate", typeof(RateUSDailouge)).GetComponent<RateUSDailouge>().callout = callout;
        });
        Player.Frame();
        Assert.True(GameManager.Instance.b_isRateCall);
        // At 2.95 s the callout is still hidden, and 0.1 s later (3.05 s) it has been shown if
        // allowed, which brackets the three-second delay.
        Player.Run(2.95);
        Assert.False(callout.activeSelf);
        Player.Run(0.1);
        Assert.Equal(shown, callout.activeSelf);
    }

    [Fact]
    public void MaterialFactoryCachesOneMaterialPerShaderUntilDisposed()
    {
        // The shaders are created before the factory asks for them by name.
        new Shader("Hidden/Post FX/Bloom");
        new Shader("Grain");
        var factory = new MaterialFactory();
        var bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        // The name is "PostFX - " plus the part after the last '/', so "Hidden/Post FX/Bloom"
        // gives "Bloom" and "Grain", which has no slash, stays "Grain".
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        var grain = factory.Get("Grain");
        Assert.Equal("PostFX - Grain", grain.name);
        factory.Dispose();
        // Unity's == reports destroyed objects as null, so Dispose destroyed both cached
        // materials, and the next Get builds a new one.
        Assert.True(bloom == null && grain == null);
        var fresh = factory.Get("Hidden/Post FX/Bloom");
        Assert.NotSame(bloom, fresh);
        Assert.False(fresh == null);
    }

    [Fact]
    public void MaterialFactoryThrowsForAnUnknownShaderAndCachesNothing()
    {
        var factory = new MaterialFactory();
        // A failed lookup leaves no cache entry, so once the shader exists the same name returns a
        // proper material.
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Later"));
        new Shader("Hidden/Post FX/Later");
        Assert.Equal("PostFX - Later", factory.Get("Hidden/Post FX/Later").name);
    }
}
