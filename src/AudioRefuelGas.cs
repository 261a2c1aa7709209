/*
 * Plays the refuel sound and a looping low-gas alert on one AudioSource that is kept across scene
 * loads.
 */
using UnityEngine;

public class AudioRefuelGas : MonoBehaviour
{
    public static AudioRefuelGas instance;

    void Awake()
    {
        DontDestroyOnLoad(this);
        ac = GetComponent<AudioSource>();
        instance = this;
    }

    public AudioClip audioRefuelGas;
    public AudioClip audioGasAlert;

    AudioSource ac;

    public void PlayGetGas()
    {
        ac.Stop();
        // Clearing the loop flag set by the alert stops a later Play call from repeating the clip.
        ac.loop = false;
        ac.PlayOneShot(audioRefuelGas);
    }

    public void PlayGasAlert()
    {
        // Once the game is over, the alert is stopped instead of started.
        if (GameController.instance.GameOver)
        {
            ac.Stop();
            ac.loop = false;
            return;
        }

        if (!ac.isPlaying)
        {
            // The alert is set as the clip and started with Play, because PlayOneShot ignores the
            // loop setting.
            ac.clip = audioGasAlert;
            ac.loop = true;
            ac.Play();
        }
    }

    public void Play()
    {
        ac.Play();
    }

    public void Stop()
    {
        ac.Stop();
    }
}
