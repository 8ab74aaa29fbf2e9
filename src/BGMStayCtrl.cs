/*
 * Static helpers choose which MasterAudio playlist plays. Each helper calls StartPlaylist when the
 * one playlist controller is stopped or is on a different playlist, so asking for the playlist
 * already playing does nothing. changeBGMWithSeasons decides whether a season track applies: in
 * the Cover level only while the scene-select or achievement widget is on top, and always in the
 * ingame level. changeSceneMusic then maps the user's nowScene to one of the four season names
 * held in the static fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class BGMStayCtrl : MonoBehaviour {
	public static string MusicName = "Cover";
	public static string spring = "Spring";
	public static string summer = "Summer";
	public static string autumn = "Autumn";
	public static string winter = "Winter";
	static Dictionary<string,int> gx;
	
	void Awake () {
	}
	// Use this for initialization
	void Start () {
	}
    public static void PlayBGM() {
        if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing) {
            MasterAudio.StartPlaylist(MusicName);
        }
        // This second test catches a playlist that is playing but is not MusicName: with Spring
        // playing and MusicName set to Cover, the first test fails and this one starts Cover.
        if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName) {
            MasterAudio.StartPlaylist(MusicName);
        }
    }
    public static void changeBGM(string nameMusic) {
        if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing) {
            MasterAudio.StartPlaylist(nameMusic);
        }
        if (MasterAudio.OnlyPlaylistController.PlaylistName != nameMusic) {
            MasterAudio.StartPlaylist(nameMusic);
        }
    }

    public static void changeBGMWithSeasons()
    {
        if (Application.loadedLevelName == "Cover")
        {
            // Stack size is checked first so that GetTopWidget is only asked for when at least one
            // widget is pushed.
            if (eeGames.Widget.WidgetManager.Instance.nowStackSize > 0)
            {
                if (eeGames.Widget.WidgetManager.Instance.GetTopWidget() == eeGames.Widget.WidgetManager.Instance.GetWidget(eeGames.Widget.WidgetName.SCENESELECT) ||
                    eeGames.Widget.WidgetManager.Instance.GetTopWidget() == eeGames.Widget.WidgetManager.Instance.GetWidget(eeGames.Widget.WidgetName.ACHIEVEMENT))
                {

                    changeSceneMusic();
                }
            }
        }
        else if (Application.loadedLevelName == "ingame")
        {
            changeSceneMusic();
        }
    }

    private static void changeSceneMusic()
    {
        string sceneIndex = MainData.Sington().GetUserData().nowScene;
        string playMusic = String.Empty;
        // scene1 to scene4 give Spring, Summer, Autumn and Winter; any other value leaves
        // playMusic at String.Empty.
        switch (sceneIndex)
        {
            case "scene1":
                playMusic = spring;
                break;
            case "scene2":
                playMusic = summer;
                break;
            case "scene3":
                playMusic = autumn;
                break;
            case "scene4":
                playMusic = winter;
                break;
            default:break;
        }

        if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
        {
            MasterAudio.StartPlaylist(playMusic);
        }
        if (MasterAudio.OnlyPlaylistController.PlaylistName != playMusic)
        {
            MasterAudio.StartPlaylist(playMusic);
        }
    }
}
