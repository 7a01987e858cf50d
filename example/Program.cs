// The start: plays Unity's part for the main menu scene. It lays the scene out as the scene file holds it, runs
// the player loop and presses what a player presses, printing after each step what the scene shows.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Makes a child object with the given name under parent and returns the one component of type
    /// T added to it. Shown and Print later find these objects by that name.
    /// </summary>
    static T Part<T>(string name, Transform parent) where T : Component
    {
        GameObject part = new GameObject(name);
        part.transform.parent = parent;
        return part.AddComponent<T>();
    }

    /// <summary>
    /// A part counts as shown only at full scale, within the 1e-5 tolerance of Vector3 equality. A
    /// panel partway through scaling, or at zero, prints as hidden.
    /// </summary>
    static string Shown(string part)
    {
        return part + (GameObject.Find(part).transform.localScale == Vector3.one ? " shown" : " hidden");
    }

    static void Print(string step, Coins coins)
    {
        // The full line is printed only while Cover is the loaded level. Once another level loads,
        // the cover objects are destroyed at the end of that frame, so only the level name is
        // printed.
        Console.WriteLine(step + ": " + (Application.loadedLevelName == "Cover"
            ? Shown("Cover") + ", " + Shown("Setting") + ", " + Shown("FreeModePanel")
              + ", sound muted " + SoundSetting.MixerMuted + ", music muted " + SoundSetting.MusicMuted
              + ", coins " + coins.text.text + ", playlist " + MasterAudio.OnlyPlaylistController.PlaylistName
              + ", free mode " + (GameObject.Find("FreeModeLocked").activeSelf ? "locked" : "unlocked")
              + ", hard mode " + (GameObject.Find("HardModeLocked").activeSelf ? "locked" : "unlocked")
            : "loaded level " + Application.loadedLevelName));
    }

    static void Main()
    {
        // Cover is loaded before any object is made, because LoadLevel destroys the root objects
        // that exist at that moment. The level name it sets is the one Print checks.
        Application.LoadLevel("Cover");
        GameObject scene = new GameObject("Cover");
        // Laid out inactive, so that the scripts wake with their fields set, as after a scene load.
        scene.SetActive(false);
        Cover cover = scene.AddComponent<Cover>();
        scene.AddComponent<UITween>();
        cover.sound = Part<Toggle>("Sound", scene.transform);
        cover.music = Part<Toggle>("Music", scene.transform);
        cover.LockFreemodeImage = Part<Image>("FreeModeLocked", scene.transform).gameObject;
        cover.nomalFreemodeImage = Part<Image>("FreeMode", scene.transform).gameObject;
        cover.hardModeLockStateItem.Add(Part<Image>("HardModeLocked", scene.transform).gameObject);
        cover.hardModeUnlockStateItem.Add(Part<Image>("HardMode", scene.transform).gameObject);
        cover.hardModeUnlockPanel = Part<UnlockTypePanel>("HardModeUnlockPanel", scene.transform);
        // Setting and FreeModePanel start at scale zero, so Shown prints them as hidden until
        // something scales them to one.
        Part<UITween>("Setting", scene.transform).transform.localScale = Vector3.zero;
        Part<UITween>("FreeModePanel", scene.transform).transform.localScale = Vector3.zero;
        Coins coins = Part<Coins>("Coins", scene.transform);
        coins.text = coins.gameObject.AddComponent<Text>();
        coins.addButton = coins.gameObject.AddComponent<Button>();
        coins.bg = coins.gameObject.AddComponent<Image>();
        Part<PlaylistController>("PlaylistController", scene.transform);
        Part<BGMStayCtrl>("BGM", scene.transform);
        scene.SetActive(true);

        // Ten frames of 0.02 s, 0.2 s of game time in all, run Awake and Start and advance
        // whatever they began before the first print.
        Engine.Step(10);
        Print("Start", coins);
        cover.OnSetting();
        Engine.Step();
        Print("Setting", coins);
        // isOn is set before OnSound is called with it, so the handler sees the toggle already
        // off, as it would after a click.
        cover.sound.isOn = false;
        cover.OnSound(cover.sound.isOn);
        Engine.Step();
        Print("Sound off", coins);
        cover.OnFreeMode();
        Engine.Step();
        Print("Free mode", coins);
        cover.OnRealMoneyBuy();
        Engine.Step();
        // The label is built after the frame has run, so it shows the key that the buy call
        // billed.
        Print("Buy free mode (" + ZallalinSDK.Instance().lastBilledKey + ", unpaid)", coins);
        // Play is pressed last; if it loads another level, Print reports only that level's name.
        cover.OnPlayer();
        Engine.Step();
        Print("Play", coins);
    }
}
