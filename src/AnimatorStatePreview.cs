/*
 * Plays or cross-fades Animator states by name on the assigned targetAnimator. A static helper
 * trims a path down to its file name.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimatorStatePreview : MonoBehaviour
{
    public Animator targetAnimator;
    public List<string> stateList = new List<string>();
    public List<AnimationClip> animationClips = new List<AnimationClip>();
    public float crossfadeTime = 0.5f;
    

    public void PlayState(string stateName)
    {
        targetAnimator.Play(stateName);
    }

    public void CrossState(string stateName,float transitionDuration)
    {
        targetAnimator.CrossFade(stateName, transitionDuration);
    }

    public static List<T> GetSelectedTypeObject<T>() where T:Object
    {
        List<T> list = new List<T>();
        return list;
    }

    /// <summary>
    /// The forward slash is checked first, and a backslash counts only when no forward slash
    /// exists. For example, "a\b/c.anim" gives "c.anim" and "a\b\c" gives "c"; a string with
    /// neither separator is returned unchanged.
    /// </summary>
    static string GetFileName(string source)
    {
        if (source.LastIndexOf("/") != -1)
        {
            source = source.Substring(source.LastIndexOf("/") + 1);
        }
        else if (source.LastIndexOf("\\") != -1)
        {
            source = source.Substring(source.LastIndexOf("\\") + 1);
        }
        return source;
    }
}
