/*
 * Plays game audio through sourceList entry 0 for looping background music and entry 1 for
 * effects. PlayAudio reads the music and sound-effect flags from LocalStorage on each call, so a
 * toggle applies to the next sound. It also records the playing background id, which StopAudio
 * sets back to -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
    public enum PLAY_LIST
    {
        GAME_BG,
        BUTTON_TAP,
        COIN_ANIMATION,
        CORRECT_ANSWER,
        HINT_USED,
        RONALD_SPIN,
        TILES_TAP,
        WRONG_ANSWER

    };

    int BG_SOURCE;
    int ACTION_SOURCE = 1;

    public List<AudioSource> sourceList;
    public List<AudioClip> clipList;
    string currectPlayBgSound;
    int index = 9;
    GameManager gameManager;

    public void PlayAudio(PLAY_LIST soundId)
    {

        bool isMusicOn = LocalStorage.Instance.GetBool(Constants.IS_MUSIC);
        bool isSoundFX = LocalStorage.Instance.GetBool(Constants.IS_SOUND_FX);
        int currentPlayedBgId = LocalStorage.Instance.GetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID);

        if (isMusicOn)
        {
            switch (soundId)
            {
                case PLAY_LIST.GAME_BG:
                    // Background music always uses clipList[0], the GAME_BG slot.
                    sourceList[BG_SOURCE].clip = clipList[0];
                    sourceList[BG_SOURCE].loop = true;
                    sourceList[BG_SOURCE].Play();
                    LocalStorage.Instance.SetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID, (int)soundId);
                    break;
            }
        }

        if (isSoundFX)
        {

            switch (soundId)
            {
                case PLAY_LIST.BUTTON_TAP:
                case PLAY_LIST.COIN_ANIMATION:
                case PLAY_LIST.CORRECT_ANSWER:
                case PLAY_LIST.HINT_USED:
                case PLAY_LIST.RONALD_SPIN:
                case PLAY_LIST.TILES_TAP:
                case PLAY_LIST.WRONG_ANSWER:
                    // The enum value is the clip index; for example, WRONG_ANSWER is 7 and plays
                    // clipList[7]. clipList must therefore follow the enum order with at least
                    // eight clips. PlayOneShot lets effects overlap.
                    sourceList[ACTION_SOURCE].PlayOneShot(clipList[(int)soundId]);
                    break;
            }
        }
    }


    void PlayBamSeries()
    {
        // Starts at clip 9 and moves on by one each call, so clipList needs entries from 9 upward;
        // Play replaces whatever this source was playing.
        sourceList[ACTION_SOURCE].clip = clipList[index++];
        sourceList[ACTION_SOURCE].loop = false;
        sourceList[ACTION_SOURCE].Play();
    }


    // Use this for initialization
    void Start()
    {

    }

    public void StopAudio()
    {
        sourceList[BG_SOURCE].Stop();
        LocalStorage.Instance.SetInt(Constants.CURRENT_PLAYED_BG_SOUND_ID, -1);
    }

    void OnDestroy()
    {
    }

    public void seVolue(float volue)
    {
    }

}
