/*
 * Two settings toggles for effects and music. Start turns each toggle on when its stored volume is
 * not zero. The handlers write the volume back as on or off, using full volume for effects and
 * half for music.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSetting : MonoBehaviour
{

    public Toggle music;
    public Toggle sound;

    // Use this for initialization
    void Start()
    {
        sound.isOn = PersistentAudioSettings.MixerVolume != 0;
        music.isOn = PersistentAudioSettings.MusicVolume != 0;
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void onSound(bool isOn)
    {
        PersistentAudioSettings.MixerVolume = isOn ? 1 : 0;
        Debug.Log("PersistentAudioSettings.MixerVolume" + PersistentAudioSettings.MixerVolume);
    }

    public void onMusic(bool isOn)
    {
        PersistentAudioSettings.MusicVolume = isOn ? 0.5f: 0;
        Debug.Log("PersistentAudioSettings.MusicVolume" + PersistentAudioSettings.MusicVolume);
    }

}
