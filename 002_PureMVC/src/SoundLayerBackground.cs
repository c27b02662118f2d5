/// <summary>
/// The background music layer: one audio source that loops the music it was last given. SetMult
/// mutes or unmutes the music.
/// </summary>
public class SoundLayerBackground : ISoundLayer
{
    private SoundServer mSoundServer;
    private UnityEngine.AudioSource mSoundPlayer;

    public SoundLayerBackground(SoundServer sound_server)
    {
        this.mSoundServer = sound_server;
        this.mSoundPlayer = this.mSoundServer.CreateSoundPlayer();
        this.SetVolume(1f);
    }

    public void Play(string sound_name)
    {
        this.mSoundServer.Play(this.mSoundPlayer, sound_name, true);
    }

    public void Stop()
    {
        this.mSoundServer.Stop(this.mSoundPlayer);
    }

    public void SetVolume(float volume)
    {
        this.mSoundPlayer.volume = volume;
    }

    public void Destroy()
    {
        this.mSoundServer.DestroySoundPlayer(this.mSoundPlayer);
    }

    public void SetMult(bool bMute)
    {
        this.mSoundServer.Mute(this.mSoundPlayer, bMute);
    }
}
