/*
 * Plays background music and short sound effects through three audio sources, reached through a
 * static accessor that Awake sets. The music calls put a new clip on one source and restart it.
 * Effects go through a second source with PlayOneShot, so overlapping effects don't cut each other
 * off. OnMusic and OffMusic switch both volumes and the third source's mute together.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    public AudioSource musicSource;
    public AudioSource soundSource;
    public AudioSource lightningSource;

    public AudioClip menusMusic;
    public AudioClip gameMusic;

    public AudioClip[] DeadHuman;

    public AudioClip zombie;
    public AudioClip human;
    public AudioClip fuel;

    public AudioClip coin;
    public AudioClip button;
    public AudioClip nextprev;

    public AudioClip playgame;
    public AudioClip deadzombie;

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // Each Awake overwrites the field, so the last instance to wake wins, and Instance stays
        // null until an Awake has run.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayMenuMusic()
    {
        musicSource.clip = menusMusic;
        musicSource.Play();
    }

    public void PlayGameMusic()
    {
        musicSource.clip = gameMusic;
        musicSource.Play();
    }

    public void PlayDeadHumanSound()
    {
        // Integer Random.Range excludes its upper bound, so three clips give index 0, 1 or 2; an
        // empty array throws.
        soundSource.PlayOneShot(DeadHuman[Random.Range(0,DeadHuman.Length)]);
    }

    public void PlayGameSound()
    {
        soundSource.PlayOneShot(playgame);
    }

    public void PlayNextPrevSound()
    {
        soundSource.PlayOneShot(nextprev);
    }

    public void PlayHumanSound()
    {
        soundSource.PlayOneShot(DeadHuman[Random.Range(0, DeadHuman.Length)]);
    }

    public void PlayCoinSound()
    {
        soundSource.PlayOneShot(coin);
    }

    public void Playdead()
    {
        soundSource.PlayOneShot(DeadHuman[Random.Range(0, DeadHuman.Length)]);
    }

    public void PlayZombieSound()
    {
        soundSource.PlayOneShot(zombie);
    }

    public void PlayDeadZombieSound()
    {
        soundSource.PlayOneShot(deadzombie);
    }

    public void PlayFuelSound()
    {
        soundSource.PlayOneShot(fuel);
    }

    public void PlayButtonSound()
    {
        soundSource.PlayOneShot(button);
    }

    public void OnMusic()
    {
        musicSource.volume = 1;
        soundSource.volume = 1;
        lightningSource.mute = false;
    }

    public void OffMusic()
    {
        // Volume 0 keeps clips playing silently, so music carries on from where it is when OnMusic
        // sets volume back to 1.
        musicSource.volume = 0;
        soundSource.volume = 0;
        lightningSource.mute = true;
    }
}
