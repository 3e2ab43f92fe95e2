// The start: plays the host's part for the first scenes (the build's scene list and what fills
// MainMenu and selection), then taps through them and prints what the game did.
using System;
using UnityEngine;

public static class Game
{
    /// <summary>
    /// The position in this array is the build index: Scenes[Application.loadedLevel] gives the
    /// loaded scene's name, and LoadLevel fails for any name not listed here.
    /// </summary>
    public static readonly string[] Scenes =
    {
        "MainMenu", "selection", "meatballs", "molding", "frying", "decoration", "lunchbox1",
        "lunchboxeat", "noodlecookin", "noodmolding", "nooddecoration", "noodlbox1", "noodboxeat",
        "rice", "ricemolding", "ricedecoration", "ricebox1", "riceboxeat",
    };

    /// <summary>Sets the build's scene list and the code that fills MainMenu and selection.</summary>
    public static void SetUp(string promotionListUrl)
    {
        Player.Build.AddRange(Scenes);
        // A null URL, meaning no program argument, leaves MainMenu without a GetSplashLink object.
        GetSplashLink.mainServerUrl = promotionListUrl;
        Player.Fillers["MainMenu"] = () =>
        {
            MainCamera();
            var music = new GameObject("BGS");
            music.AddComponent<AudioSource>();
            music.AddComponent<BgSoundScript>();
            // Main later finds this Eyess object by name and prints its activeSelf.
            new GameObject("MainMenu").AddComponent<MainMenu>().Eyess = new GameObject("Eyess");
            var tap = new GameObject("Click_Particale");
            tap.AddComponent<Renderer>();
            tap.AddComponent<ParticleSystem>();
            tap.AddComponent<Click_Particle_Script>();
            // A null URL leaves this object out of the scene.
            if (promotionListUrl != null) new GameObject("GetSplashLink").AddComponent<GetSplashLink>();
        };
        Player.Fillers["selection"] = () =>
        {
            MainCamera();
            new GameObject("selection").AddComponent<selection>();
        };
    }

    static void MainCamera()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    static void Main(string[] args)
    {
        // The first argument, if any, is the promotion list URL.
        SetUp(args.Length > 0 ? args[0] : null);
        Player.Load("MainMenu");
        var eyes = GameObject.Find("Eyess");
        // Six steps of 0.25 s cover 1.5 s of game time, printing the eyes' state after each step.
        for (int i = 0; i < 6; i++)
        {
            Player.Run(0.25);
            Console.WriteLine("Eyes open: " + eyes.activeSelf);
        }
        Console.WriteLine("Music playing: " + GameObject.Find("BGS").GetComponent<AudioSource>().isPlaying);
        Console.WriteLine("CanshowCustomPopup: \"" + PlayerPrefs.GetString("CanshowCustomPopup") + "\"");

        // This is pixel (960, 180). With the camera at the origin and orthographicSize 5, one
        // pixel is 10/720 world units, so the stub maps it to about (4.44, -2.5).
        Input.mousePosition = new Vector3(Screen.width * 0.75f, Screen.height * 0.25f);
        Input.mouseDown = true;
        Player.Frame();
        var effect = GameObject.Find("Click_Particale");
        Console.WriteLine("Tap effect at " + effect.transform.localPosition + ", playing: " + effect.GetComponent<ParticleSystem>().isPlaying);

        // After the 0.5 s run, selection's objects must exist, because the next Find relies on
        // them.
        GameObject.Find("MainMenu").SendMessage("play");
        Player.Run(0.5);
        Console.WriteLine("Music volume: " + GameObject.Find("BGS").GetComponent<AudioSource>().volume);
        GameObject.Find("selection").SendMessage("meatballs");
        Player.Frame();
        Console.WriteLine("Now in scene " + Application.loadedLevel + ": " + Scenes[Application.loadedLevel]);
    }
}
