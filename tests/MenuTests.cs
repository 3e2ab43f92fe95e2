/*
 * Drives the main menu and selection scenes. It covers the background music and blinking eyes, the
 * link buttons and the Escape key. It also covers the tap effect that persists across loads and
 * the scene each script's back key returns to.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MainMenuPlaysMusicBlinksAndOpensItsLinks()
    {
        Player.Load("MainMenu");
        Player.Frame();
        Assert.True(Get<AudioSource>("BGS").isPlaying);
        var eyes = Get<MainMenu>("MainMenu").Eyess;
        // The eyes start open and flip every 0.5 s.
        foreach (bool open in new[] { true, false, true, false })
        {
            Assert.Equal(open, eyes.activeSelf);
            Player.Run(0.5);
        }
        Tap("MainMenu", "moregames");
        Tap("MainMenu", "privicy");
        // Both links are recorded in Player.Urls in the order they were tapped.
        Assert.Equal(new[] { "https://play.google.com/store/apps/developer?id=Example+Studio", "https://studio.example/privacy-policy" }, Player.Urls);
        Tap("MainMenu", "play");
        Assert.Equal("selection", Scene());
        // The music object survives the load into "selection".
        var music = GameObject.Find("BGS");
        Assert.NotNull(music);
        // Holding Escape for 0.05 s is enough to return to MainMenu.
        Input.held.Add(KeyCode.Escape);
        Player.Run(0.05);
        Assert.Equal("MainMenu", Scene());
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        // Back in the menu, the kept music is the only one: no second "BGS" is left once it is renamed.
        music.name = "kept";
        Assert.Null(GameObject.Find("BGS"));
    }

    [Fact]
    public void TapEffectMovesToThePressAndStaysAcrossScenes()
    {
        Player.Load("MainMenu");
        Player.Frame();
        // The effect's renderer is expected at sorting order 20.
        Assert.Equal(20, Get<Renderer>("Click_Particale").sortingOrder);
        // The press is given through Pixel, and the effect is expected at local (2, -1.5) with z
        // fixed at -5.
        Input.mousePosition = Pixel(2, -1.5f);
        Input.mouseDown = true;
        Player.Frame();
        var position = GameObject.Find("Click_Particale").transform.localPosition;
        Near(2, position.x, 0.001f);
        Near(-1.5f, position.y, 0.001f);
        Assert.Equal(-5, position.z);
        Assert.True(Get<ParticleSystem>("Click_Particale").isPlaying);
        // The effect object is still found after the selection scene loads.
        Player.Load("selection");
        var effect = GameObject.Find("Click_Particale");
        Assert.NotNull(effect);
        Player.Load("MainMenu");
        Player.Frame();
        // As with the music, reloading the menu leaves no second effect once the kept one is
        // renamed.
        effect.name = "kept";
        Assert.Null(GameObject.Find("Click_Particale"));
    }

    [Fact]
    public void SelectionHalvesTheMusicAndLoadsEachDish()
    {
        Player.Load("MainMenu");
        Player.Frame();
        // Button names and scene names differ in one case: "noodls" opens "noodlecookin".
        foreach (var (button, scene) in new[] { ("meatballs", "meatballs"), ("noodls", "noodlecookin"), ("rice", "rice") })
        {
            Player.Load("selection");
            Player.Frame();
            // The volume is checked on each of three visits, so it is set to 0.5 rather than
            // halved again each time.
            Assert.Equal(0.5f, Get<AudioSource>("BGS").volume);
            Tap("selection", button);
            Assert.Equal(scene, Scene());
        }
    }

    /// <summary>
    /// From build index 6, every script goes back to index 5 except noodlecooking and rice1, which
    /// go to index 1.
    /// </summary>
    [Theory]
    [InlineData(typeof(selection), 5)] [InlineData(typeof(meatballs), 5)] [InlineData(typeof(molding), 5)]
    [InlineData(typeof(frying), 5)] [InlineData(typeof(decoration), 5)] [InlineData(typeof(lunchbox1), 5)]
    [InlineData(typeof(lunchboxeat), 5)] [InlineData(typeof(noodmolding), 5)] [InlineData(typeof(nooddecoration), 5)]
    [InlineData(typeof(noodlbox1), 5)] [InlineData(typeof(noodleboxeat), 5)] [InlineData(typeof(ricemolding), 5)]
    [InlineData(typeof(ricedecoration), 5)] [InlineData(typeof(ricebox), 5)] [InlineData(typeof(riceboxeat), 5)]
    [InlineData(typeof(lunchbox), 5)] [InlineData(typeof(noodles), 5)] [InlineData(typeof(LastScene), 5)]
    [InlineData(typeof(noodlecooking), 1)] [InlineData(typeof(rice1), 1)]
    public void BackKeyLoadsTheSceneBefore(Type script, int expected)
    {
        // Every scene holds the script, and the key stays held for several frames: one press goes back once.
        foreach (var scene in Player.Build) Player.Fillers[scene] = () => Make("game", script);
        Player.Load(Player.Build[6]);
        Input.held.Add(KeyCode.Escape);
        // 0.1 s of holding spans several frames, yet the level changes only once.
        Player.Run(0.1);
        Assert.Equal(expected, Application.loadedLevel);
    }
}
