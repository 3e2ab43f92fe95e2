/*
 * Walks the shaping scenes through their taps. Both plates are tapped, each part is shown, then
 * two two-tap shaping presses run, one per hand. Finally the next button loads the following
 * scene. Also checks that the pan scenes show their pan and move on.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Xunit;

public class ShapingTests : SceneTest
{
    /// <summary>
    /// Two taps of a shaping message: the first scales both parts to 0.8, the second hides one and
    /// brings the other to 1, turns the hand's button off, sends the hand to y -10 and plays the ids.
    /// </summary>
    static void Shape(string message, string hand, string steps, bool effects)
    {
        // steps holds "kept hidden id id": the two parts, then the ids that the second tap plays.
        var names = steps.Split(' ');
        string kept = names[0], hidden = names[1];
        // The particle and tween records are cleared, so the later checks see only this shaping.
        Get<ParticleSystem>("sp").isPlaying = false;
        DOTween.Playing.Clear();
        Tap("game", message);
        Player.Run(0.6);
        Assert.Equal(0.8f, Scale(kept));
        Assert.Equal(0.8f, Scale(hidden));
        // The first tap only scales the parts and plays none of the ids.
        Assert.False(Played(names[2]));
        Tap("game", message);
        Assert.False(Get<tk2dButton>(hand).enabled);
        Assert.True(Played(names[2]) && Played(names[3]));
        Player.Run(1.6);
        Assert.Equal(1, Scale(kept));
        Assert.Equal(0, Scale(hidden));
        Assert.Equal(-10, GameObject.Find(hand).transform.position.y);
        Assert.Equal(effects, Get<ParticleSystem>("sp").isPlaying && Get<AudioSource>("mg").isPlaying);
    }

    [Theory]
    [InlineData(typeof(molding), "frying", "pf:fp modf:modf", "fp", "metl meat 4 8", "kity metl 10 13", true)]
    [InlineData(typeof(noodmolding), "nooddecoration", "pa1:nf hdf:hd", "hd", "nkity noodi 10 13", "kity metl 10 13", false)]
    [InlineData(typeof(ricemolding), "ricedecoration", "bof:bf bof1:bf1 hd1:hd1", "hd1", "ricl ricep1 4 8", "rik ricl 13 18", true)]
    public void ShapingTakesTwoTapsAPart(Type script, string next, string shows, string removed, string press, string mod, bool effects)
    {
        Open(script.Name, () =>
        {
            Effects();
            Make("game", script);
            foreach (var name in new[] { "plate", "plate1", "hand", "hand2" }) Make(name, typeof(tk2dButton));
            // The parts come from the press and mod steps with the numeric ids dropped and
            // duplicates removed, so "metl meat 4 8 kity metl 10 13" gives "metl meat kity".
            Parts(1, string.Join(" ", (press + " " + mod).Split(' ').Where(name => !char.IsDigit(name[0])).Distinct()));
            // Each "button:target" pair gives its target, so "pf:fp modf:modf" gives "fp modf".
            Parts(0, string.Join(" ", Array.ConvertAll(shows.Split(' '), s => s.Split(':')[1])));
        });
        Player.Frame();
        Tap("game", "plate");
        Tap("game", "plate1");
        // The two plate taps play ids 1 and 3 and leave both plate buttons disabled.
        Assert.True(Played("1") && Played("3"));
        Assert.False(Get<tk2dButton>("plate").enabled || Get<tk2dButton>("plate1").enabled);
        foreach (var show in shows.Split(' '))
        {
            Tap("game", show.Split(':')[0]);
            Player.Frame();
            Assert.Equal(1, Scale(show.Split(':')[1]));
        }
        Shape("press1", "hand", press, effects);
        // The first shaping destroys the removed part.
        Assert.Null(GameObject.Find(removed));
        Shape("mod", "hand2", mod, effects);
        Tap("game", "next");
        Assert.True(Get<ParticleSystem>("np").isPlaying);
        // The next scene loads after 1 s, once the "np" particles have started.
        Player.Run(1);
        Assert.Equal(next, Scene());
    }

    [Theory]
    [InlineData(typeof(frying), "frying", "panf", "decoration")]
    [InlineData(typeof(noodlecooking), "noodlecookin", "pann", "noodmolding")]
    public void PanShowsAndNextLoads(Type script, string scene, string pan, string next)
    {
        Open(scene, () =>
        {
            Effects();
            Make("game", script);
            Parts(0, pan);
        });
        // Tapping the pan brings it to scale 1 by the next frame.
        Tap("game", pan);
        Player.Frame();
        Assert.Equal(1, Scale(pan));
        Tap("game", "next");
        Assert.True(Get<ParticleSystem>("np").isPlaying);
        Player.Run(1);
        Assert.Equal(next, Scene());
    }
}
