/*
 * Plays background music on one audio source and sound effects on another, each chosen by its
 * index into a clip array.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip[] bgmtrack;
    public AudioClip[] setrack;

    public bool[] bgmloopf;

    public AudioSource bgmSource;
    public AudioSource seSource;

    void Start()
    {
    }

    public void bgmPlay(int track, float vol)
    {
        bgmSource.clip = bgmtrack[track];
        bgmSource.volume = vol;
        // bgmloopf is indexed in step with bgmtrack, so both arrays need an entry for every track
        // number that is used.
        bgmSource.loop = bgmloopf[track];
        bgmSource.Play();
    }

    public void bgmVolC(float vol)
    {
        bgmSource.volume = vol;
    }

    public void bgmStop()
    {
        bgmSource.Stop();
    }

    public bool bgmCheck()
    {
        return bgmSource.isPlaying;
    }

    public void sePlay(int track, float vol)
    {
        seSource.PlayOneShot(setrack[track], vol);
    }
}
