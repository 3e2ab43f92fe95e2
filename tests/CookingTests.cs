/*
 * Drives the meatballs and rice1 cooking scenes from start to next scene, entirely through the
 * SceneTest helpers. Each test opens a scene whose objects Kitchen builds, then advances game time
 * with Player.Frame and Player.Run. It taps buttons, drags shakers and the spoon with DragTo, and
 * checks scales, positions, particles and which ids were played at the expected moments. Because
 * the timing checks add up along a test, moving one Run call shifts every later expectation in
 * that test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CookingTests : SceneTest
{
    /// <summary>A cooking scene: the script, its parts, the shakers, a bowl around the origin and a mixing sprite.</summary>
    static void Kitchen<T>(string spoon, string mixer, int mixFrames) where T : Component
    {
        // Kitchen fills the scene when it is opened, so every test starts from the same objects:
        // shakers and spoon at (3, 3), away from the bowl.
        Effects();
        Make("game", typeof(T));
        Make("plate", typeof(tk2dButton));
        Make("plate1", typeof(tk2dButton));
        Parts(1, "onion meat r");
        Parts(0, "onl mel rl salf rf sal papr");
        Make("s", typeof(ParticleSystem));
        Make("p", typeof(ParticleSystem));
        Make("salt").transform.position = new Vector3(3, 3);
        Make("paper").transform.position = new Vector3(3, 3);
        Make(spoon, typeof(Drag)).transform.position = new Vector3(3, 3);
        // A centre at the origin and a size of (2, 6) put the bowl at x -1 to 1 and y -3 to 3.
        // Drops at (0.2, 0.5) land inside it, and the drop at (2.5, -1) lands outside.
        Make("bowl", typeof(Renderer)).GetComponent<Renderer>().bounds = new Bounds(new Vector3(0, 0), new Vector3(2, 6, 1));
        var mixing = Make(mixer, typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
        // With mixFrames 6 the names run mix1 to mix6, and the same array serves as both sprite
        // collection and clip. Mix expects mix1 first and the last name at the end.
        var frames = Enumerable.Range(1, mixFrames).Select(i => "mix" + i).ToArray();
        mixing.GetComponent<tk2dSprite>().collection = frames;
        mixing.GetComponent<tk2dSpriteAnimator>().clip = frames;
        // The mixer stays hidden at scale 0 until mixing starts; Mix checks that it reaches 1.
        mixing.transform.localScale = new Vector3(0, 0, 0);
    }

    /// <summary>Presses on the object, moves the pointer to the world point and lets go, as a player drags.</summary>
    static void DragTo(string name, float x, float y)
    {
        var dragged = GameObject.Find(name);
        // The press starts at the object's current world spot, turned into screen pixels by Pixel.
        Input.mousePosition = Pixel(dragged.transform.position.x, dragged.transform.position.y);
        dragged.SendMessage("OnMouseDown");
        Player.Frame();
        Input.mousePosition = Pixel(x, y);
        dragged.SendMessage("OnMouseDrag");
        // Once the drop has removed Drag, the object may have nothing that takes OnMouseUp, and
        // SendMessage would then record an error.
        if (dragged.GetComponent<Drag>() != null) dragged.SendMessage("OnMouseUp");
        Player.Frame();
    }

    static void Position(float x, float y, string name)
    {
        var position = GameObject.Find(name).transform.position;
        Near(x, position.x, 0.001f);
        Near(y, position.y, 0.001f);
    }

    /// <summary>The plate's timed steps: one part shrinks from 1 s to 4 s, the other grows from 1.5 s, effects at 3.8 s.</summary>
    static void Plate(string shrinks, string grows)
    {
        Tap("game", "plate");
        Assert.True(Played("1"));
        Assert.False(Get<tk2dButton>("plate").enabled);
        // From the tap, 2.5 s is halfway through the 1 s to 4 s shrink, giving 0.5. At 3.65 s the
        // grow is done but sp has not started. At 3.85 s the effects play, and at 6.15 s the
        // shrink has ended.
        Player.Run(2.5);
        Near(0.5f, Scale(shrinks));
        Player.Run(1.15);
        Assert.Equal(1, Scale(grows));
        Assert.False(Get<ParticleSystem>("sp").isPlaying);
        Player.Run(0.2);
        Assert.True(Get<ParticleSystem>("sp").isPlaying && Get<AudioSource>("mg").isPlaying);
        Player.Run(2.3);
        Assert.Equal(0, Scale(shrinks));
        Assert.True(Played("5"));
    }

    /// <summary>A shaker dropped into the bowl: it loses Drag, moves to the drop point, its particles play and its part grows from 1 s to 2.5 s, then sp and mg (again at 3 s).</summary>
    static void Drop(string shaker, string particles, string grows)
    {
        // Cleared so the check after the drop shows sp starting again.
        Get<ParticleSystem>("sp").isPlaying = false;
        DragTo(shaker, 0.2f, 0.5f);
        Assert.Null(Get<Drag>(shaker));
        Assert.True(Get<ParticleSystem>(particles).isPlaying);
        Player.Run(0.3);
        Position(0.3650661f, 0.5213721f, shaker);
        // At 0.3 + 1.45 = 1.75 s the 1 s to 2.5 s grow is halfway; the 0.03 tolerance allows for
        // frame steps.
        Player.Run(1.45);
        Near(0.5f, Scale(grows), 0.03f);
        // At 2.45 s sp is still off and at 2.55 s it is on, which places the effects at 2.5 s; the
        // final 0.6 s reaches past 3 s.
        Player.Run(0.7);
        Assert.False(Get<ParticleSystem>("sp").isPlaying);
        Player.Run(0.1);
        Assert.Equal(1, Scale(grows));
        Assert.True(Get<ParticleSystem>("sp").isPlaying);
        Player.Run(0.6);
    }

    /// <summary>The spoon: clamped to its row, mixing in the bowl until the last frame, then away to x 6 and the next scene.</summary>
    static void Mix(string spoon, float minX, float row, string mixer, string lastFrame, string shrinks, string next)
    {
        // (-5, 4) lies beyond the spoon's limits, so it stops at minX on its row.
        DragTo(spoon, -5, 4);
        Position(minX, row, spoon);
        Assert.Equal("mix1", Get<tk2dSprite>(mixer).CurrentSprite.name);
        DragTo(spoon, 0.5f, 0);
        Position(0.5f, row, spoon);
        // After 1.3 s of mixing, the mixer is fully shown, the listed parts are gone and the last
        // frame is up. The next drag then ends mixing.
        Player.Run(1.3);
        Assert.Equal(1, Scale(mixer));
        Assert.All(shrinks.Split(' '), part => Assert.Equal(0, Scale(part)));
        Assert.Equal(lastFrame, Get<tk2dSprite>(mixer).CurrentSprite.name);
        Assert.False(Played("13"));
        DragTo(spoon, 0.3f, 0);
        Assert.Null(Get<tk2dSpriteAnimator>(mixer));
        Assert.Null(Get<Drag>(spoon));
        Assert.True(Played("13"));
        Player.Run(2);
        Position(6, row, spoon);
        Tap("game", "next");
        Assert.True(Get<ParticleSystem>("np").isPlaying);
        // The scene changes between 0.95 s and 1.05 s after next is tapped.
        Player.Run(0.95);
        Assert.NotEqual(next, Scene());
        Player.Run(0.1);
        Assert.Equal(next, Scene());
    }

    [Fact]
    public void MeatballsCookThroughEveryStep()
    {
        Open("meatballs", () => Kitchen<meatballs>("spone", "mixing", 6));
        Player.Frame();
        Plate("onion", "onl");
        Player.Frame();
        Assert.True(Played("2"));
        Tap("game", "plate1");
        Assert.True(Played("3"));
        Assert.False(Get<tk2dButton>("plate1").enabled);
        // 7.05 s after plate1, meat has shrunk away, mel is shown and plate1 has slid to x 6.
        Player.Run(7.05);
        Assert.Equal(0, Scale("meat"));
        Assert.Equal(1, Scale("mel"));
        Position(6, 0, "plate1");
        Assert.True(Played("8") && Played("21"));
        Assert.NotNull(Get<Drag>("salt"));
        Player.Run(1.5);
        Assert.Equal(1, Scale("salf"));
        Drop("salt", "s", "sal");
        Assert.True(Played("9"));
        Assert.False(Played("21"));
        Assert.Null(GameObject.Find("salf"));
        Tap("game", "paperdrage");
        Assert.True(Played("22") && Played("10"));
        Drop("paper", "p", "papr");
        Assert.True(Played("11") && Played("24") && Played("38"));
        Tap("game", "spondrage");
        Assert.True(Played("12"));
        Mix("spone", -1.895099f, -2.001599f, "mixing", "mix6", "onl mel sal papr", "molding");
    }

    [Fact]
    public void RiceCooksThroughEveryStep()
    {
        Open("rice", () => Kitchen<rice1>("ricesp", "mixr", 5));
        Player.Frame();
        Plate("r", "rl");
        Assert.True(Played("8") && Played("30"));
        Assert.NotNull(Get<Drag>("salt"));
        Player.Run(1);
        Assert.Equal(1, Scale("rf"));
        Drop("salt", "s", "sal");
        Assert.Null(GameObject.Find("rf"));
        Tap("game", "paperdrage");
        Assert.True(Played("31") && Played("10"));
        Drop("paper", "p", "papr");
        Tap("game", "spondrage");
        Assert.True(Played("12"));
        Mix("ricesp", -2.13f, -1.101037f, "mixr", "mix5", "sal papr rl", "ricemolding");
    }

    [Fact]
    public void ShakerDroppedOutsideTheBowlOnlyFollowsThePointer()
    {
        Open("meatballs", () => Kitchen<meatballs>("spone", "mixing", 6));
        Player.Frame();
        Tap("game", "plate1");
        Player.Run(7.05);
        // x 2.5 is right of the bowl's edge at 1, so the shaker keeps Drag and only follows the
        // pointer.
        DragTo("salt", 2.5f, -1);
        Player.Run(3);
        Position(2.5f, -1, "salt");
        Assert.NotNull(Get<Drag>("salt"));
        Assert.False(Played("9") || Get<ParticleSystem>("s").isPlaying);
        Assert.Equal(0, Scale("sal"));
    }
}
