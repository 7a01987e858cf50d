// Stand-in for the MasterAudio package, which no registry here serves. Audio output is a device: this keeps the
// playlist state and the mute flags, and plays no sound.
using UnityEngine;

/// <summary>The scene's playlist controller.</summary>
public class PlaylistController : MonoBehaviour
{
    public enum PlaylistStates { Stopped, Playing }

    public PlaylistStates PlaylistState;
    public string PlaylistName;
}

public static class MasterAudio
{
    public static bool MixerMuted, PlaylistsMuted;

    public static PlaylistController OnlyPlaylistController => Object.FindObjectOfType<PlaylistController>();

    public static void StartPlaylist(string playlistName)
    {
        OnlyPlaylistController.PlaylistName = playlistName;
        OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
    }
}
