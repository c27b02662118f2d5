/// <summary>
/// The layer of one-shot game effects: a ring of track_number audio sources from the SoundServer.
/// Play takes the front source, starts the sound without looping and puts the source back at the
/// end, so that up to track_number effects sound at once. Stop, SetVolume, SetMult and Destroy
/// apply to every source.
/// </summary>
public class SoundLayerEffect : ISoundLayer
{
    private SoundServer mSoundServer;
    private System.Collections.Generic.Queue<UnityEngine.AudioSource> mSoundPlayers;

    public SoundLayerEffect(SoundServer sound_server, int track_number)
    {
        this.mSoundServer = sound_server;
        this.mSoundPlayers = new System.Collections.Generic.Queue<UnityEngine.AudioSource>(track_number);
        while (track_number > 0)
        {
            this.mSoundPlayers.Enqueue(this.mSoundServer.CreateSoundPlayer());
            track_number--;
        }
        this.SetVolume(1f);
    }

    public void Play(string sound_name)
    {
        UnityEngine.AudioSource sound_player = this.mSoundPlayers.Dequeue();
        this.mSoundServer.Play(sound_player, sound_name, false);
        this.mSoundPlayers.Enqueue(sound_player);
    }

    public void Stop()
    {
        foreach (UnityEngine.AudioSource sound_player in this.mSoundPlayers)
        {
            this.mSoundServer.Stop(sound_player);
        }
    }

    public void SetVolume(float volume)
    {
        foreach (UnityEngine.AudioSource sound_player in this.mSoundPlayers)
        {
            sound_player.volume = volume;
        }
    }

    public void Destroy()
    {
        foreach (UnityEngine.AudioSource sound_player in this.mSoundPlayers)
        {
            this.mSoundServer.DestroySoundPlayer(sound_player);
        }
    }

    public void SetMult(bool bMute)
    {
        foreach (UnityEngine.AudioSource sound_player in this.mSoundPlayers)
        {
            this.mSoundServer.Mute(sound_player, bMute);
        }
    }
}
