/*
 * Contract for one sound playback channel that plays sounds by name and controls volume and a mute
 * flag.
 */
using UnityEngine;

public interface ISoundLayer
{
    void Play(string sound_name);

    void Stop();

    void SetVolume(float volume);

    void Destroy();

    void SetMult(bool bMute);
}
