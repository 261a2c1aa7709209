/*
 * Plays one-off game sound effects through a single AudioSource, reached by other scripts through
 * the static instance. Some calls stop the source first so their clip cuts off whatever is
 * playing. Others are skipped while the source is already playing, so repeated calls don't pile
 * up.
 */
using UnityEngine;

public class AudioEffect : MonoBehaviour
{
    public static AudioEffect instance;

    const string audioABList = "current";

    private AudioSource AC;
    public AudioClip audioBikeIdle;
    public AudioClip audioBikeAccelerate;
    public AudioClip audioBikeBrake;
    public AudioClip audioBikeCrash;
    public AudioClip audioBodyFall;
    public AudioClip audioBodyBonesBreak;
    public AudioClip audioOnClick;
    public AudioClip audioGetCoin;
    public AudioClip audioSplash;

    /// <summary>
    /// Keeps the object across scene loads, caches the source and publishes the instance; the
    /// latest Awake to run wins.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this);
        ac = GetComponent<AudioSource>();
        instance = this;
    }

    AudioSource ac;
    bool fall;

    public void PlayOnClick()
    {
        ac.Stop();
        ac.PlayOneShot(audioOnClick);
    }

    public void PlayBikeIdle()
    {
        if (!ac.isPlaying)
        {
            ac.PlayOneShot(audioBikeIdle);
        }
    }

    public void PlayBikeAccelerate()
    {
        if (!ac.isPlaying)
        {
            ac.PlayOneShot(audioBikeAccelerate);
        }
    }

    public void PlayBikeBrake()
    {
        ac.Stop();
        ac.PlayOneShot(audioBikeBrake);
    }

    public void PlayBikeCrash()
    {
        ac.Stop();
        ac.PlayOneShot(audioBikeCrash);
    }

    public void PlayBodyFall()
    {
        ac.Stop();
        ac.PlayOneShot(audioBodyFall);
    }

    public void PlayBodyBonesBreak()
    {
        ac.Stop();
        ac.PlayOneShot(audioBodyBonesBreak);
    }

    public void StopAudioEffect()
    {
        ac.Stop();
    }

    public void RiderFall()
    {
        // The fall flag is set here and never cleared, so the body-fall sound plays only on the
        // first call.
        if (!fall)
        {
            fall = true;
            PlayBodyFall();
        }
    }


    public void PlayGetCoin()
    {
        if (!ac.isPlaying)
        {
            // The source is shared, so looping is switched off before this clip plays.
            ac.loop = false;
            ac.PlayOneShot(audioGetCoin);
        }
    }

    public void PlaySplash()
    {
        if (!ac.isPlaying)
        {
            ac.PlayOneShot(audioSplash);
        }
    }

}
