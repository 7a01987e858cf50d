/*
 * Shortly after start, switches the master audio playlist to MusicName when nothing is playing or
 * another playlist is current.
 */
using UnityEngine;

public class BGMStayCtrl : MonoBehaviour {
	public string MusicName = "Cover";
	// Use this for initialization
	void Start () {

		Invoke ("PlayBGM", 0.1f);
	}

	void PlayBGM () {
		if(MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing){
			MasterAudio.StartPlaylist(MusicName);
		}

		if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName) {
			
			MasterAudio.StartPlaylist(MusicName);		
		}
	}
}
