// Stand-in for the engine's AudioSource: keeps its clip, settings and play state against game time; plays no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		private bool playing;
		private float startTime;

		/// True from Play until Stop, or until a non-looping clip has run its length.
		public bool isPlaying
		{
			get
			{
				if (!playing)
				{
					return false;
				}
				if (loop)
				{
					return true;
				}
				float length = clip != null ? clip.length : 0f;
				return Time.time - startTime < length;
			}
		}

		public void Play()
		{
			playing = true;
			startTime = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
