/*
 * Gives every test class a common base whose constructor resets the engine and puts the run's user
 * data, the billing flags and cross-platform input back to their start, so no test sees another's
 * leftovers. Helpers build components, positioned points and notification listeners, and compare
 * vectors within a tolerance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine stand-in keeps static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a fresh scene, with the run's user data, input and billing back at their start.</summary>
public abstract class Scene
{
    protected readonly UserData data = Main.Sington().GetUserData();

    protected Scene()
    {
        Engine.Reset();
        data.money = data.gold = 0;
        data.hardModeUnlock = data.inHardMode = false;
        data.isDayTime = true;
        ZallalinSDK.Instance().paid = ZallalinSDK.Instance().adReady = false;
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        CrossPlatformInputManager.SetAxis("Vertical", 0);
        // Releases Jump so no test starts with it held.
        CrossPlatformInputManager.SetButtonUp("Jump");
    }

    protected static T Make<T>(string name = "Item", Transform parent = null) where T : Component
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    protected static Transform At(float x, float y, float z, Transform parent = null)
    {
        Transform point = new GameObject("Point").transform;
        point.parent = parent;
        point.position = new Vector3(x, y, z);
        return point;
    }

    protected static Listener Listen(params string[] names)
    {
        Listener listener = Make<Listener>("Listener");
        foreach (string name in names)
        {
            NotificationCenter.DefaultCenter.AddObserver(listener, name);
        }
        return listener;
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        // Passes when the distance between the vectors is under 0.001, so (1.23, 0, 0) matches
        // (1.2305, 0, 0); the message prints all three components of both.
        Assert.True((expected - actual).magnitude < 1e-3f, $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
    }
}

/// <summary>Hears the notifications posted to it.</summary>
public class Listener : MonoBehaviour
{
    /// <summary>
    /// Names in arrival order, with repeats kept; each method below appends its own name when that
    /// notification reaches the listener.
    /// </summary>
    public List<string> heard = new List<string>();

    void MissionComplete() => heard.Add("MissionComplete");
    void GoodChange() => heard.Add("GoodChange");
    void GoodAdd() => heard.Add("GoodAdd");
    void BusPeopleGoInOver() => heard.Add("BusPeopleGoInOver");
}
