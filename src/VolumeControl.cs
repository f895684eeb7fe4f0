/*
 * Drives the music and sound-effect settings UI. Awake claims the static SoundControl slot if it
 * is empty and finds the mute icons and sliders by name, and Start then shows the stored
 * preferences. The toggle and slider handlers write levels and mute flags into
 * GlobalFunctions.GameControl, apply them to audio and save player data. The toggles also report
 * the change through FlurryManagerOSS. SetMusicPrefs reads the same flags back, so GameControl
 * holds the shared state.
 */
using System;
using UnityEngine;

[Serializable]
public class VolumeControl : MonoBehaviour
{
    public GameObject musicMute;
    public GameObject sfxMute;
    private float musicLevel;
    public GameObject musicSlider;
    public GameObject sfxSlider;
    private float sfxLevel;
    private bool isMusicMute = false;
    private bool isSFXMute = false;
    [NonSerialized]
    public static VolumeControl SoundControl;

    public virtual void Awake()
    {
        // Only the first instance becomes SoundControl. Later instances still run but do not
        // replace it.
        if (SoundControl == null)
        {
            SoundControl = this;
        }
        // Each named object must exist in the scene. Find returns null otherwise, and the
        // handlers' GetComponent calls would then throw.
        sfxMute = GameObject.Find("MuteSFXIcon");
        musicMute = GameObject.Find("MuteMusicIcon");
        musicSlider = GameObject.Find("VolumeSlider");
        sfxSlider = GameObject.Find("SFXSlider");
    }

    public virtual void Start()
    {
        SetMusicPrefs();
    }

    public virtual void Update() { }

    public virtual void ToggleMusicMute()
    {
        isMusicMute = !isMusicMute;
        UISprite cSprite = (UISprite)musicMute.GetComponent(typeof(UISprite));
        if (isMusicMute)
        {
            cSprite.spriteName = "UI_menu_sound_off";
            // Muting sets the stored level to 0 and unmuting sets it to 0.5, not to the level held
            // before muting.
            GlobalFunctions.GameControl.musicLevel = 0;
            GlobalFunctions.GameControl.audio.mute = true;
            FlurryManagerOSS.muteMusic();
        }
        else
        {
            cSprite.spriteName = "UI_menu_sound_on";
            GlobalFunctions.GameControl.musicLevel = 0.5f;
            GlobalFunctions.GameControl.audio.mute = false;
            FlurryManagerOSS.unmuteMusic();
        }
        ((UISlider)musicSlider.GetComponent(typeof(UISlider))).value = GlobalFunctions.GameControl.musicLevel;
        // isMusic holds the mute state, true when muted, and SetMusicPrefs reads it back with the
        // same meaning.
        GlobalFunctions.GameControl.isMusic = isMusicMute;
        GlobalFunctions.GameControl.SavePlayerData();
    }

    public virtual void ToggleSFXMute()
    {
        isSFXMute = !isSFXMute;
        UISprite cSprite = (UISprite)sfxMute.GetComponent(typeof(UISprite));
        if (isSFXMute)
        {
            cSprite.spriteName = "UI_menu_sound_off";
            GlobalFunctions.GameControl.sfxLevel = 0;
            FlurryManagerOSS.muteSFX();
        }
        else
        {
            cSprite.spriteName = "UI_menu_sound_on";
            GlobalFunctions.GameControl.sfxLevel = 0.5f;
            FlurryManagerOSS.unmuteSFX();
        }
        ((UISlider)sfxSlider.GetComponent(typeof(UISlider))).value = GlobalFunctions.GameControl.sfxLevel;
        // The SFX level sets both NGUI's UI sound volume and the global AudioListener volume,
        // which also scales music.
        NGUITools.soundVolume = GlobalFunctions.GameControl.sfxLevel;
        AudioListener.volume = GlobalFunctions.GameControl.sfxLevel;
        GlobalFunctions.GameControl.isSFX = isSFXMute;
        GlobalFunctions.GameControl.SavePlayerData();
    }

    public virtual void MusicVolume()
    {
        // The slider's current 0 to 1 value becomes the music level.
        float level = ((UISlider)musicSlider.GetComponent(typeof(UISlider))).value;
        // Only the AudioSource volume changes here. The mute flag and the icon are left as they
        // are.
        GlobalFunctions.GameControl.audio.volume = level;
        GlobalFunctions.GameControl.musicLevel = level;
        GlobalFunctions.GameControl.SavePlayerData();
    }

    public virtual void SFXVolume()
    {
        float level = ((UISlider)sfxSlider.GetComponent(typeof(UISlider))).value;
        NGUITools.soundVolume = level;
        // As in ToggleSFXMute, the listener volume follows the SFX slider.
        AudioListener.volume = level;
        GlobalFunctions.GameControl.sfxLevel = level;
        GlobalFunctions.GameControl.SavePlayerData();
    }

    public virtual void SetMusicPrefs()
    {
        // Loads the mute flags from GameControl so the next toggle flips from the saved state.
        isMusicMute = GlobalFunctions.GameControl.isMusic;
        isSFXMute = GlobalFunctions.GameControl.isSFX;
        // A muted channel shows the off icon and a slider at 0. Otherwise the slider shows the
        // stored level.
        if (isMusicMute)
        {
            ((UISprite)musicMute.GetComponent(typeof(UISprite))).spriteName = "UI_menu_sound_off";
            ((UISlider)musicSlider.GetComponent(typeof(UISlider))).value = 0;
        }
        else
        {
            ((UISprite)musicMute.GetComponent(typeof(UISprite))).spriteName = "UI_menu_sound_on";
            ((UISlider)musicSlider.GetComponent(typeof(UISlider))).value = GlobalFunctions.GameControl.musicLevel;
        }
        if (isSFXMute)
        {
            ((UISprite)sfxMute.GetComponent(typeof(UISprite))).spriteName = "UI_menu_sound_off";
            ((UISlider)sfxSlider.GetComponent(typeof(UISlider))).value = 0;
        }
        else
        {
            ((UISprite)sfxMute.GetComponent(typeof(UISprite))).spriteName = "UI_menu_sound_on";
            ((UISlider)sfxSlider.GetComponent(typeof(UISlider))).value = GlobalFunctions.GameControl.sfxLevel;
        }
    }
}
