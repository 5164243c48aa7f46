using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's music (one looping track at a time) and its sound effects (each on its own
/// audio source, once, after a delay, for a limited time or repeating). The music and effects
/// volumes are the player's settings, kept in PlayerPrefs.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	private const string MUSIC_VOLUME_KEY = "AudioManager.MusicVolume";
	private const string SFX_VOLUME_KEY = "AudioManager.SfxVolume";

	/// <summary>
	/// An effect played over and over until stopped.
	/// </summary>
	public class RepeatingSfx
	{
		private readonly AudioManager manager;
		private readonly AudioSource source;
		private bool stopped;

		public RepeatingSfx(AudioManager manager, AudioSource source)
		{
			this.manager = manager;
			this.source = source;
		}

		public bool isPlaying
		{
			get { return !stopped; }
		}

		/// <summary>
		/// Stops repeating, fading the sound out over fadeTime seconds.
		/// </summary>
		public void Stop(float fadeTime = 0f)
		{
			if (stopped)
			{
				return;
			}
			stopped = true;
			manager.StartCoroutine(manager.FadeOutAndFree(source, fadeTime));
		}
	}

	private AudioSource musicSource;
	private readonly List<AudioSource> freeSources = new List<AudioSource>();
	private float musicVolume = -1f;
	private float sfxVolume = -1f;

	/// <summary>The music track playing, or null.</summary>
	public AudioClip playingMusic
	{
		get { return MusicSource.isPlaying ? MusicSource.clip : null; }
	}

	public float MusicVolume
	{
		get
		{
			if (musicVolume < 0f)
			{
				musicVolume = PlayerPrefs.GetFloat(MUSIC_VOLUME_KEY, 1f);
			}
			return musicVolume;
		}
		set
		{
			musicVolume = Mathf.Clamp01(value);
			PlayerPrefs.SetFloat(MUSIC_VOLUME_KEY, musicVolume);
			MusicSource.volume = musicVolume;
		}
	}

	public float SfxVolume
	{
		get
		{
			if (sfxVolume < 0f)
			{
				sfxVolume = PlayerPrefs.GetFloat(SFX_VOLUME_KEY, 1f);
			}
			return sfxVolume;
		}
		set
		{
			sfxVolume = Mathf.Clamp01(value);
			PlayerPrefs.SetFloat(SFX_VOLUME_KEY, sfxVolume);
		}
	}

	public bool isSFXEnabled
	{
		get { return SfxVolume > 0f; }
	}

	/// <summary>
	/// Plays clip as the music, looping; null stops the music. The clip already playing goes on.
	/// </summary>
	public void PlayMusic(AudioClip clip)
	{
		if (clip == null)
		{
			MusicSource.Stop();
			MusicSource.clip = null;
			return;
		}
		if (MusicSource.isPlaying && MusicSource.clip == clip)
		{
			return;
		}
		MusicSource.clip = clip;
		MusicSource.loop = true;
		MusicSource.volume = MusicVolume;
		MusicSource.Play();
	}

	/// <summary>
	/// Plays an effect after delay seconds, for duration seconds (a negative duration: the whole
	/// clip, or until stopped when looping), at volumeScale of the effects volume. With exclusive,
	/// other plays of the same clip stop first.
	/// </summary>
	public void PlaySfx(AudioClip clip, float delay = 0f, float duration = -1f, bool loop = false, float volumeScale = 1f, bool exclusive = false)
	{
		if (clip == null || !isSFXEnabled)
		{
			return;
		}
		if (exclusive)
		{
			foreach (AudioSource playing in GetComponents<AudioSource>())
			{
				if (playing != musicSource && playing.clip == clip && playing.isPlaying)
				{
					playing.Stop();
				}
			}
		}
		StartCoroutine(PlaySfxCoroutine(clip, delay, duration, loop, volumeScale));
	}

	/// <summary>
	/// Plays an effect after delay seconds and again each time it ends (after interval seconds), for
	/// loopDuration seconds in all (0 or less: until stopped).
	/// </summary>
	public RepeatingSfx PlayRepeatingSfx(AudioClip clip, float delay = 0f, float interval = 0f, float loopDuration = 0f)
	{
		AudioSource source = TakeSource();
		RepeatingSfx sfx = new RepeatingSfx(this, source);
		StartCoroutine(RepeatCoroutine(sfx, source, clip, delay, interval, loopDuration));
		return sfx;
	}

	private AudioSource MusicSource
	{
		get
		{
			if (musicSource == null)
			{
				musicSource = gameObject.AddComponent<AudioSource>();
			}
			return musicSource;
		}
	}

	private IEnumerator PlaySfxCoroutine(AudioClip clip, float delay, float duration, bool loop, float volumeScale)
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		AudioSource source = TakeSource();
		source.clip = clip;
		source.loop = loop;
		source.volume = SfxVolume * volumeScale;
		source.Play();

		if (duration >= 0f)
		{
			yield return new WaitForSeconds(duration);
			source.Stop();
		}
		else
		{
			while (source.isPlaying)
			{
				yield return null;
			}
		}
		FreeSource(source);
	}

	private IEnumerator RepeatCoroutine(RepeatingSfx sfx, AudioSource source, AudioClip clip, float delay, float interval, float loopDuration)
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		float elapsed = 0f;
		while (sfx.isPlaying && (loopDuration <= 0f || elapsed < loopDuration))
		{
			if (clip != null && isSFXEnabled)
			{
				source.clip = clip;
				source.loop = false;
				source.volume = SfxVolume;
				source.Play();
			}
			float length = (clip != null ? clip.length : 0f) + interval;
			float waited = 0f;
			do
			{
				yield return null;
				waited += Time.deltaTime;
			}
			while (sfx.isPlaying && waited < length);
			elapsed += Mathf.Max(waited, Time.deltaTime);
		}
		sfx.Stop();
	}

	/// <summary>
	/// Lowers the source's volume to nothing over fadeTime seconds, then stops it and frees it.
	/// </summary>
	private IEnumerator FadeOutAndFree(AudioSource source, float fadeTime)
	{
		float startVolume = source.volume;
		for (float t = 0f; t < fadeTime; t += Time.deltaTime)
		{
			source.volume = startVolume * (1f - t / fadeTime);
			yield return null;
		}
		source.Stop();
		FreeSource(source);
	}

	private AudioSource TakeSource()
	{
		if (freeSources.Count > 0)
		{
			AudioSource source = freeSources[freeSources.Count - 1];
			freeSources.RemoveAt(freeSources.Count - 1);
			return source;
		}
		return gameObject.AddComponent<AudioSource>();
	}

	private void FreeSource(AudioSource source)
	{
		if (!freeSources.Contains(source))
		{
			source.clip = null;
			freeSources.Add(source);
		}
	}
}
