/*
 * Plays one of three clips once on its audio source, for a completed stage, a completed level or a
 * loss.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    public AudioSource audioSource;
    public AudioClip stageClip;
    public AudioClip levelClip;
    public AudioClip lostClip;

    public void StageComplete()
    {
        audioSource.PlayOneShot(stageClip);
    }

    public void LevelComplete()
    {
        audioSource.PlayOneShot(levelClip);
    }

    public void Lost()
    {
        audioSource.PlayOneShot(lostClip);
    }
}
