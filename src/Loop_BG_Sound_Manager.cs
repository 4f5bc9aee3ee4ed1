using UnityEngine;

/// <summary>
/// The looping music. The main menu instantiates it as "LoopBGSoundManager" and it stays across
/// scenes. It plays only while music is on in the settings.
/// </summary>
public class Loop_BG_Sound_Manager : MonoBehaviour
{
    public enum PLAY_LIST
    {
        GAME_BG
    };

    public AudioSource audioSource;
    public AudioClip clip;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
    }

    void Start()
    {
        PlayAudio(PLAY_LIST.GAME_BG);
    }

    /// <summary>
    /// Does nothing while music is off. Like SoundManager, it records the playing track's id.
    /// </summary>
    public void PlayAudio(PLAY_LIST soundId)
    {
        if (Settings.get().isMusicOn)
        {
            if (clip != null)
            {
                audioSource.clip = clip;
            }
            audioSource.loop = true;
            audioSource.Play();
            LocalStorage.Instance.SetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID, (int)soundId);
        }
    }

    public void StopAudio()
    {
        audioSource.Stop();
        // -1 marks that no background track is playing.
        LocalStorage.Instance.SetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID, -1);
    }
}
