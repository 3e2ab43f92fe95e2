/*
 * Runs the decoration, box and eating scenes of all three dishes. A filler for each scene,
 * registered by the constructor, gives the scene its script, a ScrollRect named P, and eight parts
 * that start hidden with sprites x1 and x2. Pick sends a sprite named x2 with a message, and the
 * GameManager fields are then checked to see how the choices carry from one scene to the next.
 * Next and Scrolls check how long scene changes and panel scrolling take.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DishTests : SceneTest
{
    /// <summary>
    /// Keys are the build's scene names, and values are the script each scene gets; some names
    /// differ from their class names.
    /// </summary>
    static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>
    {
        ["decoration"] = typeof(decoration), ["lunchbox1"] = typeof(lunchbox1), ["lunchboxeat"] = typeof(lunchboxeat),
        ["nooddecoration"] = typeof(nooddecoration), ["noodlbox1"] = typeof(noodlbox1), ["noodboxeat"] = typeof(noodleboxeat),
        ["ricedecoration"] = typeof(ricedecoration), ["ricebox1"] = typeof(ricebox), ["riceboxeat"] = typeof(riceboxeat),
    };

    const string decorations = "clip_cg:clp eye_cg:eye nose_cg:nose mosh_cg:mosh";

    /// <summary>Every decoration, box and eating scene: its script and the parts, each a tk2d sprite of x1 and x2, hidden.</summary>
    public DishTests()
    {
        // xUnit makes a new instance for each test, so the fillers are registered again before
        // every test.
        foreach (var scene in scripts)
            Player.Fillers[scene.Key] = () =>
            {
                Effects();
                Make("game", scene.Value);
                Make("P", typeof(ScrollRect));
                foreach (var name in new[] { "clp", "eye", "nose", "mosh", "box", "box1", "op", "kity1" })
                {
                    var part = Make(name, typeof(tk2dSprite), typeof(BoxCollider));
                    part.GetComponent<tk2dSprite>().collection = new[] { "x1", "x2" };
                    // Parts start hidden at scale 0; Pick expects a picked part to reach scale 1.
                    part.transform.localScale = new Vector3(0, 0, 0);
                }
            };
    }

    /// <summary>Picks sprite x2 for each "message:part"; the part shows it.</summary>
    static void Pick(string picks)
    {
        foreach (var pick in picks.Split(' '))
        {
            // The message name comes before the colon and the part's name after it, as in
            // "eye_cg:eye".
            Tap("game", pick.Split(':')[0], new Sprite { name = "x2" });
            Player.Frame();
            Assert.Equal(1, Scale(pick.Split(':')[1]));
            Assert.Equal("x2", Get<tk2dSprite>(pick.Split(':')[1]).CurrentSprite.name);
        }
    }

    static void Next(string scene)
    {
        Tap("game", "next");
        // One second covers the scene change, and the extra frame lets the new scene run once
        // before the test goes on.
        Player.Run(1);
        Assert.Equal(scene, Scene());
        Player.Frame();
    }

    /// <summary>P stays at 0 for half a second, then scrolls to 1 over 2 s.</summary>
    static void Scrolls()
    {
        var panel = Get<ScrollRect>("P");
        // The scroll starts at 0.5 s and takes 2 s. At 0.45 s it is still 0, at 1.5 s it is (1.5 -
        // 0.5) / 2 = 0.5, and at 2.55 s it has ended at 1.
        Player.Run(0.45);
        Assert.Equal(0, panel.horizontalNormalizedPosition);
        Player.Run(1.05);
        Near(0.5f, panel.horizontalNormalizedPosition);
        Player.Run(1.05);
        Assert.Equal(1, panel.horizontalNormalizedPosition);
        Assert.Equal(1, panel.verticalNormalizedPosition);
    }

    [Theory]
    [InlineData("decoration", "lunchbox1")]
    [InlineData("nooddecoration", "noodlbox1")]
    [InlineData("ricedecoration", "ricebox1")]
    public void DecorationStoresFourPicks(string scene, string next)
    {
        var game = GameManager.Instance;
        // Setting x1 beforehand shows that loading the scene clears all four picks to null.
        game.clip_g = game.eye_g = game.nos_g = game.mosh_g = "x1";
        Player.Load(scene);
        Player.Frame();
        Assert.Null(game.clip_g ?? game.eye_g ?? game.nos_g ?? game.mosh_g);
        // This cuts at the last space, leaving the clip, eye and nose pairs; id 8 is expected only
        // after the fourth pick.
        Pick(decorations.Substring(0, decorations.LastIndexOf(' ')));
        Assert.False(Played("8"));
        Pick("mosh_cg:mosh");
        Assert.True(Played("8"));
        Assert.Equal("x2x2x2x2", game.clip_g + game.eye_g + game.nos_g + game.mosh_g);
        Tap("game", "panalscoral");
        Scrolls();
        Tap("game", "ssp");
        Assert.True(Get<ParticleSystem>("sp").isPlaying && Get<AudioSource>("mg").isPlaying);
        Next(next);
    }

    [Theory]
    [InlineData("lunchbox1", "lunchboxeat")]
    [InlineData("noodlbox1", "noodboxeat")]
    [InlineData("ricebox1", "riceboxeat")]
    public void BoxPickStoresBoxAndLid(string scene, string next)
    {
        GameManager.Instance.box_g = GameManager.Instance.open_g = "x1";
        Player.Load(scene);
        Player.Frame();
        Assert.Null(GameManager.Instance.box_g ?? GameManager.Instance.open_g);
        Scrolls();
        Pick("open_cg:op");
        Assert.False(Played("8"));
        Assert.Equal("x2", GameManager.Instance.open_g);
        Pick("box_cg:box");
        Assert.True(Played("8"));
        Assert.Equal("x2", GameManager.Instance.box_g);
        Tap("game", "ssp");
        Assert.True(Get<ParticleSystem>("sp").isPlaying && Get<AudioSource>("mg").isPlaying);
        Next(next);
    }

    [Theory]
    [InlineData("decoration", "lunchbox1", "lunchboxeat", "box", "lunchbox", "com.example.kitty.lunchbox", false)]
    [InlineData("nooddecoration", "noodlbox1", "noodboxeat", "box1", "lunchboxn", "com.examplegames.kitty.food.lunchbox.cooking.game.kids.fun.cafe", true)]
    [InlineData("ricedecoration", "ricebox1", "riceboxeat", "box", "lunchbox", "com.example.app", true)]
    public void EatScreenShowsThePicksAndOpensTheBox(string decorating, string boxing, string eating, string box, string open, string app, bool effects)
    {
        Player.Load(decorating);
        Player.Frame();
        Pick(decorations);
        Next(boxing);
        Pick("box_cg:box open_cg:op");
        Next(eating);
        foreach (var part in new[] { "clp", "eye", "nose", "mosh", "op", box })
            Assert.Equal("x2", Get<tk2dSprite>(part).CurrentSprite.name);
        Tap("game", open);
        Player.Frame();
        // Each scale here is 0 or 1, so a product of 1 means both op and kity1 are shown.
        Assert.Equal(1, Scale("op") * Scale("kity1"));
        Assert.False(Get<BoxCollider>(box).enabled);
        // The last column says whether the dish's eat scene plays effects on opening; for the
        // first one it expects none.
        Assert.Equal(effects, Get<ParticleSystem>("sp").isPlaying && Get<AudioSource>("mg").isPlaying);
        Tap("game", "ratebtn");
        Assert.Equal("https://play.google.com/store/apps/details?id=" + app, Player.Urls[0]);
        foreach (var button in new[] { "homebtn", "replaybtn" })
        {
            // The eat scene is loaded again each time because the previous tap left it for
            // MainMenu.
            Player.Load(eating);
            Tap("game", button);
            Assert.Equal("MainMenu", Scene());
        }
    }

    [Fact]
    public void EatScreenLogsAPickItsCollectionLacks()
    {
        var game = GameManager.Instance;
        game.clip_g = game.nos_g = game.mosh_g = game.box_g = game.open_g = "x2";
        // lost is not in the parts' collection of x1 and x2.
        game.eye_g = "lost";
        Player.Load("lunchboxeat");
        Player.Frame();
        Assert.Contains(Player.Errors, error => error.Contains("lost"));
        // The unmatched eye keeps its first sprite x1, while a valid pick such as mosh still
        // shows.
        Assert.Equal("x1", Get<tk2dSprite>("eye").CurrentSprite.name);
        Assert.Equal("x2", Get<tk2dSprite>("mosh").CurrentSprite.name);
    }
}
