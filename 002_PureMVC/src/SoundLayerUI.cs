/// <summary>
/// Holds a ring of track_number audio sources from the SoundServer and plays one-shot sounds on
/// them in turn. Play takes the front source, starts the sound without looping and puts the source
/// back at the end. Consecutive sounds therefore land on different sources until the ring wraps.
/// Stop, SetVolume and Destroy apply to every source in queue order. The constructor starts every
/// source at volume 1, and this layer has no looping play.
/// </summary>
public class SoundLayerUI : ISoundLayer {
	private SoundServer mSoundServer;
	private System.Collections.Generic.Queue<UnityEngine.AudioSource> mSoundPlayers = new System.Collections.Generic.Queue<UnityEngine.AudioSource>();
	public SoundLayerUI (SoundServer sound_server, int track_number) {
		this.mSoundServer = sound_server;
		this.mSoundPlayers = new System.Collections.Generic.Queue<UnityEngine.AudioSource>(track_number);
		while (track_number > 0) {
			this.mSoundPlayers.Enqueue(this.mSoundServer.CreateSoundPlayer());
			track_number--;
		}
		this.SetVolume(1f);
	}
	public void Play (string sound_name) {
		UnityEngine.AudioSource sound_player = this.mSoundPlayers.Dequeue();
		this.mSoundServer.Play(sound_player, sound_name, false);
		this.mSoundPlayers.Enqueue(sound_player);
	}
	public void Stop () {
		System.Collections.Generic.Queue<UnityEngine.AudioSource>.Enumerator enumerator = this.mSoundPlayers.GetEnumerator();
		while (enumerator.MoveNext()) {
			UnityEngine.AudioSource sound_player = enumerator.Current;
			this.mSoundServer.Stop(sound_player);
		}
	}
	public void SetVolume (float volume) {
		System.Collections.Generic.Queue<UnityEngine.AudioSource>.Enumerator enumerator = this.mSoundPlayers.GetEnumerator();
		while (enumerator.MoveNext()) {
			UnityEngine.AudioSource sound_player = enumerator.Current;
			sound_player.volume = volume;
		}
	}
	public void Destroy () {
		System.Collections.Generic.Queue<UnityEngine.AudioSource>.Enumerator enumerator = this.mSoundPlayers.GetEnumerator();
		while (enumerator.MoveNext()) {
			UnityEngine.AudioSource sound_player = enumerator.Current;
			this.mSoundServer.DestroySoundPlayer(sound_player);
		}
	}
	public void SetMult (bool bMute) {}
}
