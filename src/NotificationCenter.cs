/*
 * Holds one shared default center that maps each notification name to the components registered
 * for it. Posting a name sends it as a message to each of those components' game objects.
 */
using System.Collections.Generic;
using ExtensityMethodLibrary;
using UnityEngine;

/// <summary>
/// Posting a notification calls the method of its name on each observer still alive.
/// </summary>
public class NotificationCenter
{
    public static readonly NotificationCenter DefaultCenter = new NotificationCenter();

    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        // The list keeps duplicates, so an observer added twice for a name gets the message twice.
        observers[name].Add(observer);
    }

    public void PostNotification(Component sender, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            return;
        }
        ExtensityMethod.ClearNullItem(ref list);
        // The loop runs over a copy, so a handler can add observers for this name without breaking
        // it.
        foreach (Component observer in list.ToArray())
        {
            // SendMessage reaches every script on the observer's game object, so a method of this
            // name on another component there is called too.
            observer.gameObject.SendMessage(name);
        }
    }
}
