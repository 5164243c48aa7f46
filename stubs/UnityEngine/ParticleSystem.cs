// Stand-in for the engine's ParticleSystem: keeps its play, pause and emission state (started, as with play-on-awake); emits nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private bool playing = true;
		private bool paused;

		public float playbackSpeed = 1f;
		public bool enableEmission = true;

		public bool isPaused
		{
			get { return paused; }
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem system in Systems(withChildren))
			{
				system.playing = true;
				system.paused = false;
			}
		}

		public void Stop()
		{
			foreach (ParticleSystem system in Systems(true))
			{
				system.playing = false;
				system.paused = false;
			}
		}

		public void Pause()
		{
			foreach (ParticleSystem system in Systems(true))
			{
				if (system.playing)
				{
					system.paused = true;
				}
			}
		}

		/// Fast-forwards the system and leaves it paused, as the engine does.
		public void Simulate(float t, bool withChildren)
		{
			foreach (ParticleSystem system in Systems(withChildren))
			{
				system.playing = true;
				system.paused = true;
			}
		}

		private ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
		}
	}
}
