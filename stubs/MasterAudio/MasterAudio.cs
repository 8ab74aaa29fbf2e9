// Stand-in for Dark Tonic's Master Audio: a device stand-in that plays nothing and prints one
// line for each sound or playlist it would start, with its volume (kept in PlayerPrefs).
using System.Globalization;
using UnityEngine;

public static class MasterAudio
{
    static PlaylistController controller;

    public static PlaylistController OnlyPlaylistController
    {
        get { return controller ?? (controller = new PlaylistController()); }
    }

    public static void PlaySound(string name)
    {
        float v = PersistentAudioSettings.MixerVolume;
        if (v != 0) Debug.Log("[audio] sound " + name + " at volume " + v.ToString(CultureInfo.InvariantCulture));
    }

    public static void StartPlaylist(string name)
    {
        OnlyPlaylistController.PlaylistName = name;
        OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
        Debug.Log("[audio] playlist " + name + " at volume " + PersistentAudioSettings.MusicVolume.ToString(CultureInfo.InvariantCulture));
    }
}

public class PlaylistController
{
    public enum PlaylistStates { Stopped, Playing, Paused }
    public string PlaylistName = "";
    public PlaylistStates PlaylistState = PlaylistStates.Stopped;
}

public static class PersistentAudioSettings
{
    public static float MixerVolume
    {
        get { return PlayerPrefs.GetFloat("MA_mixerVolume", 1f); }
        set { PlayerPrefs.SetFloat("MA_mixerVolume", value); }
    }

    public static float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MA_musicVolume", 1f); }
        set { PlayerPrefs.SetFloat("MA_musicVolume", value); }
    }
}
