/// <summary>
/// Keeps a fixed ring of audio sources made by the SoundServer and plays each new sound on the next
/// source in turn. Play and PlayIsLoop take the front source, hand it to the server with the loop
/// flag false or true, and put it back at the end. With three tracks, the fourth sound therefore
/// reuses the first source. Stop, SetVolume, SetMult and Destroy walk every source without changing
/// the queue order. The constructor builds exactly track_number sources and sets them all to full
/// volume. With zero tracks the queue is empty, so Play and PlayIsLoop throw on Dequeue.
/// </summary>
public class SoundLayerLoopEff : ISoundLayer
{
    private SoundServer mSoundServer;
    private System.Collections.Generic.Queue<UnityEngine.AudioSource> mSoundPlayers = new System.Collections.Generic.Queue<UnityEngine.AudioSource>();
    public SoundLayerLoopEff (SoundServer sound_server, int track_number)
    {
        this.mSoundServer = sound_server;
        this.mSoundPlayers = new System.Collections.Generic.Queue<UnityEngine.AudioSource>(track_number);
        while (track_number > 0) {
            this.mSoundPlayers.Enqueue(this.mSoundServer.CreateSoundPlayer());
            track_number--;
        }
        this.SetVolume(1f);
    }
    public void PlayIsLoop (string sound_name)
    {
        UnityEngine.AudioSource sound_player = this.mSoundPlayers.Dequeue();
        this.mSoundServer.Play(sound_player, sound_name, true);
        this.mSoundPlayers.Enqueue(sound_player);
    }
    public void Play (string sound_name)
    {
        UnityEngine.AudioSource sound_player = this.mSoundPlayers.Dequeue();
        this.mSoundServer.Play(sound_player, sound_name, false);
        this.mSoundPlayers.Enqueue(sound_player);
    }
    public void Stop ()
    {
        System.Collections.Generic.Queue<UnityEngine.AudioSource>.Enumerator enumerator = this.mSoundPlayers.GetEnumerator();
        while (enumerator.MoveNext()) {
            UnityEngine.AudioSource sound_player = enumerator.Current;
            this.mSoundServer.Stop(sound_player);
        }
    }
    public void SetVolume (float volume)
    {
        System.Collections.Generic.Queue<UnityEngine.AudioSource>.Enumerator enumerator = this.mSoundPlayers.GetEnumerator();
        while (enumerator.MoveNext()) {
            UnityEngine.AudioSource sound_player = enumerator.Current;
            sound_player.volume = volume;
        }
    }
    public void Destroy ()
    {
        System.Collections.Generic.Queue<UnityEngine.AudioSource>.Enumerator enumerator = this.mSoundPlayers.GetEnumerator();
        while (enumerator.MoveNext()) {
            UnityEngine.AudioSource sound_player = enumerator.Current;
            this.mSoundServer.DestroySoundPlayer(sound_player);
        }
    }
    public void SetMult (bool bMute)
    {
        System.Collections.Generic.Queue<UnityEngine.AudioSource>.Enumerator enumerator = this.mSoundPlayers.GetEnumerator();
        while (enumerator.MoveNext()) {
            UnityEngine.AudioSource sound_player = enumerator.Current;
            this.mSoundServer.Mute(sound_player, bMute);
        }
    }
}
