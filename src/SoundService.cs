/*
 * Declares background music control, one-shot effect playback and looping effect sources for
 * audio.
 */
using UnityEngine;

public interface SoundService
{
    bool isBgmPlaying { get; }

    void PlayBGM();
    void StopBGM();

    AudioClip PlayEffect(string name);
    AudioClip PlayEffectAndMuteBGM(string name);
    AudioSource GetEffectLoop(string name);
}
