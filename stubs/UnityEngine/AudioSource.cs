// Stand-in for Unity's AudioSource (engine not available): no sound is played; the settings are kept.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1;
		public void Play() { }
		public void Stop() { }
	}
}
