/*
 * Controls the game's audio through two child objects: the first child's AudioSource plays music
 * and also carries the AudioListener, and the second child's AudioSource plays one-shot effects.
 * The on/off state for effects and for music lives in the static isSound and isMusic flags. Awake
 * loads these flags from PlayerPrefs, and every toggle writes them back, swaps a button sprite and
 * mutes the matching source. Other scripts reach the class through the lazily found instance
 * property and call the play_ methods, each of which fires one serialized clip on the effects
 * source.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_Manager : MonoBehaviour {
    /// <summary>
    /// Awake fills these in from the children, not from the Inspector, and the effects source is
    /// looked up only when a second child exists.
    /// </summary>
    private AudioSource audioSource_sound, audioSource_music;
    private AudioListener audioListener;
    void Awake () {
        if(transform.GetChild(0) != null)
        {                                   
            audioSource_music = transform.GetChild(0).GetComponent<AudioSource>();
            audioListener = transform.GetChild(0).GetComponent<AudioListener>();
        }       
        // Child 1 is optional here; with a single child the effects source stays null, and the
        // toggle and slider handlers check for that.
        if(transform.childCount > 1)
        {                   
            audioSource_sound = transform.GetChild(1).GetComponent<AudioSource>();
        }        
        // These run after the sources are looked up, because both loaders mute the sources and set
        // the button sprites from the stored flags.
        get_sound_Preferences();
        get_music_Preferences();
    }    
    [SerializeField]
    bool isSlider;
    [SerializeField]
    Slider sound_slider, music_slider;
    [SerializeField]
    bool isSoundBtn;
    [SerializeField]
    Image soundImg;
    [SerializeField]
    Sprite soundOn,soundOff;
    [SerializeField]
    bool isMusicBtn;
    [SerializeField]
    Image musicImg;
    [SerializeField]
    Sprite musicOn,musicOff;
    /// <summary>
    /// These flags are static, so every Sound_Manager shares the state and it survives scene loads;
    /// Awake overwrites it from PlayerPrefs.
    /// </summary>
    public static bool isSound = true;
    public static bool isMusic=true;

    /// <summary>
    /// Flips isSound, then brings the sprite, the effects source's mute and every extra source's
    /// enabled flag into line with the new value.
    /// </summary>
    public void soundBtnClick()
    {
        if(isSound)
        {
            isSound = false;
            if(soundImg != null)
                soundImg.sprite = soundOff;                
            if(audioSource_sound != null)
                audioSource_sound.mute = true;

            // The extra sources are disabled rather than muted, so they stop playing entirely
            // while sound is off.
            for (int i = 0; i < extraAudioSource.Length; i++)
            {
                extraAudioSource[i].enabled = false;
            }            
        }
        else
        {
            isSound = true;
            if(soundImg != null)
                soundImg.sprite = soundOn;
            if(audioSource_sound != null)
                audioSource_sound.mute = false;

            for (int i = 0; i < extraAudioSource.Length; i++)
            {
                extraAudioSource[i].enabled = true;
            }            
        }    
        // The click plays after the mute has been applied, so it is silent when sound is turned
        // off and audible when sound is turned on.
        set_sound_Prefrences();      
        play_buttonClick_Sound();
    }
    public void MusicBtnClick()
    {
        if(isMusic)
        {
            isMusic = false;
            if(musicImg != null)
                musicImg.sprite = musicOff;                
            if(audioSource_music != null)
                audioSource_music.mute = true;
        }
        else
        {
            isMusic = true;
            if(musicImg != null)
                musicImg.sprite = musicOn;
            if(audioSource_music != null)
                audioSource_music.mute = false;
        }    
        set_music_Prefrences();
        play_buttonClick_Sound();
        
    }
    /// <summary>
    /// Slider handler that copies the slider value straight into the effects volume; the save that
    /// follows stores only the on/off flag, not the volume.
    /// </summary>
    public void sound_Vol_change()
    {
        if(audioSource_sound != null && sound_slider != null)
            audioSource_sound.volume = sound_slider.value;

        set_sound_Prefrences();
    }
    public void music_Vol_change()
    {         
        if(audioSource_music != null && music_slider != null)
            audioSource_music.volume = music_slider.value;
        
        set_music_Prefrences();
    }

     /// <summary>
     /// Writes isSound to PlayerPrefs as 1 or 0 and returns it; the handlers in this class do not
     /// use the return value.
     /// </summary>
     private bool set_sound_Prefrences()
    {
        if(PlayerPrefs.HasKey("isSound"))
        {
            if (isSound)
            {   
                PlayerPrefs.SetInt("isSound",1);                    
                return true;
             }
             else
             {   
                PlayerPrefs.SetInt("isSound", 0);                
                return false;
              }          
        }
        else
        {   
            // When the key is absent, sound is forced on and stored as 1 whatever isSound held;
            // get_sound_Preferences creates the key in Awake, so this branch applies only if the
            // key has since been removed.
            PlayerPrefs.SetInt("isSound", 1);
            isSound = true;
            return true;
        }        
    }
     /// <summary>
     /// Uses the same scheme as set_sound_Prefrences, but with the isMusic key and flag.
     /// </summary>
     private bool set_music_Prefrences()
    {
          if(PlayerPrefs.HasKey("isMusic"))
          {
        if (isMusic)
         {   
            PlayerPrefs.SetInt("isMusic",1);                
            return true;
         }
         else
         {   
             PlayerPrefs.SetInt("isMusic", 0);                
             return false;
          }
          }
          else
          {
              PlayerPrefs.SetInt("isMusic", 1);
              isMusic = true;
              return true;
          }
    }
    /// <summary>
    /// Reads the isSound key, where 1 means on and any other stored value means off, and applies it
    /// to the flag, the effects source, the sound sprite and the extra sources, then returns the
    /// resulting state. It expects audioSource_sound and soundImg to be assigned.
    /// </summary>
    private bool get_sound_Preferences()
    {
        if(PlayerPrefs.HasKey("isSound"))
        {
            if(PlayerPrefs.GetInt("isSound") == 1)
            {
                isSound = true;                
                audioSource_sound.mute = false;
                soundImg.sprite = soundOn;

                for (int i = 0; i < extraAudioSource.Length; i++)
                {
                    extraAudioSource[i].enabled = true;
                }                
                return true;
            }
            else
            {                
                isSound = false;                
                audioSource_sound.mute = true;
                soundImg.sprite = soundOff;  

                for (int i = 0; i < extraAudioSource.Length; i++)
                {
                    extraAudioSource[i].enabled = false;
                }                          
                return false;
            }
        }
        else
        {
            // On first run it stores 1, so sound defaults to on.
            PlayerPrefs.SetInt("isSound", 1);
            isSound = true;
            audioSource_sound.mute = false;
            soundImg.sprite = soundOn;

            for (int i = 0; i < extraAudioSource.Length; i++)
            {
                extraAudioSource[i].enabled = true;
            }                        
            return true;
        }        
    }

    /// <summary>
    /// Music counterpart of get_sound_Preferences, using the isMusic key, the music source and the
    /// music sprite, with no extra sources involved; it expects audioSource_music and musicImg to
    /// be assigned.
    /// </summary>
    private bool get_music_Preferences()
    {
        if (PlayerPrefs.HasKey("isMusic"))
        {
            if (PlayerPrefs.GetInt("isMusic") == 1)
            {
                isMusic = true;              
                audioSource_music.mute = false;
                musicImg.sprite = musicOn;
                       
                return true;
            }
            else
            {                
                isMusic = false;             
                audioSource_music.mute = true;
                musicImg.sprite = musicOff;                        
                
                return false;
            }           
        }    
        else
        {
            PlayerPrefs.SetInt("isMusic", 1);
            isMusic = true;
            audioSource_music.mute = false;
            musicImg.sprite = musicOn;

            return true;
        }           
    }
     /// <summary>
     /// Picks the engine clip by index from planeEnginSound and hands it to the AeroplaneAudio on
     /// the active gameplay plane, so index must fall within the array.
     /// </summary>
     public void setPlaneEngineSound(int index)
     {
         Game_Manager.instance.gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneAudio>().m_EngineSound = planeEnginSound[index];
     }
     
     #region playing audio

     #region singleton
     //singleton  for callling audio anywhere
    static Sound_Manager Instance;
    /// <summary>
    /// Lazy accessor: on first use it finds a Sound_Manager in the scene and marks its object
    /// DontDestroyOnLoad so it persists across scenes; later calls return the cached reference.
    /// </summary>
    public static Sound_Manager instance
    {
        get
        {
            if(Instance== null)
            {
                Instance = FindObjectOfType<Sound_Manager>();
                DontDestroyOnLoad(Instance.gameObject);
            }
            return Instance;
        }
    }
    #endregion


    //plane engine
     [SerializeField]
     AudioClip[] planeEnginSound;

    /// <summary>
    /// Assigns the menu clip to the music source and starts it; whether it loops depends on the
    /// source's own settings.
    /// </summary>
    public void play_menu_Music()
    {
        audioSource_music.clip = menuSound;
        audioSource_music.Play();
    }
    /// <summary>
    /// Gameplay has no music track here, so the music source is stopped and its clip cleared.
    /// </summary>
    public void play_gamePlay_Music()
    {
        audioSource_music.Stop();
        audioSource_music.clip = null;

    }
    [SerializeField]
    AudioClip buttonSound;
    /// <summary>
    /// Every effect below uses PlayOneShot on the effects source, so effects overlap instead of
    /// cutting each other off, and the mute set in soundBtnClick silences them.
    /// </summary>
    public void play_buttonClick_Sound()
    {
        audioSource_sound.PlayOneShot(buttonSound);        
    }
    [SerializeField]
    AudioClip menuSound;
    [SerializeField]
    AudioClip coinSound;
    public void play_coinADD_Sound()
    {
        audioSource_sound.PlayOneShot(coinSound);
    }
     [SerializeField]
    AudioClip starSound;
    public void play_starADD_Sound()
    {
        audioSource_sound.PlayOneShot(starSound);
    }

    [SerializeField]
    AudioClip planeSelectedSound_unlockPlane,planeUnselectSound_lockPlane;
    public void play_planeSelectedSound_unlockPlane_Sound()
    {
        audioSource_sound.PlayOneShot(planeSelectedSound_unlockPlane);
    }
        public void play_planeUnselectedSound_lockPlane_Sound()
    {
        audioSource_sound.PlayOneShot(planeUnselectSound_lockPlane);
    }

    [SerializeField]
    AudioClip noEnoughCoinSound,upgradePlaneSound;
    public void play_noEnoughCoin_Sound()
    {
        audioSource_sound.PlayOneShot(noEnoughCoinSound);
    }
     public void play_upgradePlane_Sound()
    {
        audioSource_sound.PlayOneShot(upgradePlaneSound);
    }
    
    [SerializeField]
    AudioClip successSound;
    public void play_success_Sound()
    {
        audioSource_sound.PlayOneShot(successSound);
    }

    [SerializeField]
    AudioClip popUpSound;
    public void play_popUp_Sound()
    {
        // This clip plays at half the source volume.
        audioSource_sound.PlayOneShot(popUpSound,0.5f);
    }

    [SerializeField]
    AudioClip destroyPlaneSound;
    public void play_destroyPlane_Sound()
    {
        audioSource_sound.PlayOneShot(destroyPlaneSound);
    }
    [SerializeField]
    AudioClip levelCompleteSound,levelFailSound;
    public void play_levelFail_Sound()
    {
        audioSource_sound.PlayOneShot(levelFailSound);
    }
    public void play_levelComplete_Sound()
    {
        audioSource_sound.PlayOneShot(levelCompleteSound);
    }

    [SerializeField]
    AudioClip collectBaloonSound,collectCheckPointSound;
    public void play_collectBaloon_Sound()
    {
          audioSource_sound.PlayOneShot(collectBaloonSound);
    }

    [SerializeField]
    AudioClip waterThroughSound;
    public void play_collectCheckPoint_Sound()
    {
          audioSource_sound.PlayOneShot(collectCheckPointSound);
    }

    public void play_WaterThrough_Sound()
    {
          audioSource_sound.PlayOneShot(waterThroughSound);
    }

    [SerializeField]
    AudioClip boosterEnableSound,boosterDisableSound;
    public void play_boosterEnable_Sound()
    {
        // Both booster clips play at 0.6 of the source volume.
        audioSource_sound.PlayOneShot(boosterEnableSound,0.6f);
    }
        public void play_boosterDisable_Sound()
    {
        audioSource_sound.PlayOneShot(boosterDisableSound,0.6f);
    }

    [SerializeField]
    AudioClip swipeSound;
    public void play_swipe_Sound()
    {
          audioSource_sound.PlayOneShot(swipeSound);
    }

    [SerializeField]
    AudioClip starCompleteSound;
    public void play_starComplete_Sound()
    {
        audioSource_sound.PlayOneShot(starCompleteSound);
    }

    /// <summary>
    /// Additional sources whose enabled flag follows isSound in soundBtnClick and
    /// get_sound_Preferences; the loader in Awake already iterates over this array.
    /// </summary>
    public AudioSource[] extraAudioSource;

    #endregion
}
