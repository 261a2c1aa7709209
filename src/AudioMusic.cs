/*
 * Plays background music. Start loads the gameplay clip into the attached AudioSource and plays
 * it, and PlayGameOver stops that music and plays the game-over clip once.
 */
using UnityEngine;


public class AudioMusic : MonoBehaviour {

    public static AudioMusic instance;

    public AudioClip gamePlayClip;
    public AudioClip gameOverClip;

    private void Awake()
    {
        instance = this;
    }

    void Start () {
        GetComponent<AudioSource>().clip = gamePlayClip;
        GetComponent<AudioSource>().Play();
    }

    public void PlayGameOver()
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().PlayOneShot(gameOverClip);
    }

    public void StopMusic()
    {
        GetComponent<AudioSource>().Stop();
    }
}
