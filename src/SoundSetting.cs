using UnityEngine;

/// <summary>
/// The sound and music mute settings, kept in PlayerPrefs and applied to the audio.
/// </summary>
public static class SoundSetting
{
    public static bool MixerMuted
    {
        get { return PlayerPrefs.GetInt("MixerMuted", 0) == 1; }
        set
        {
            PlayerPrefs.SetInt("MixerMuted", value ? 1 : 0);
            MasterAudio.MixerMuted = value;
        }
    }

    public static bool MusicMuted
    {
        get { return PlayerPrefs.GetInt("MusicMuted", 0) == 1; }
        set
        {
            PlayerPrefs.SetInt("MusicMuted", value ? 1 : 0);
            MasterAudio.PlaylistsMuted = value;
        }
    }
}
