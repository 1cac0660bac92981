/*
 * Plays one-shot sounds as clones of AudioSource prefabs from Resources "Sounds/" plus a name, and
 * scales every clone and the music by a shared volume kept in PlayerPrefs. SoundPlay takes a name
 * and an optional float delay, SoundStop takes a name, and SoundVolume takes a float. Update
 * destroys finished clones.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	public List<AudioSource> sounds;

	public AudioSource music;
	public float soundVolume = 1;

	void Start()
	{
		sounds = new List<AudioSource>();

		GameDispatcher.Add(GameEventName.SoundVolume, SoundVolume);
		GameDispatcher.Add(GameEventName.SoundPlay, SoundPlay);
		GameDispatcher.Add(GameEventName.SoundStop, SoundStop);

		soundVolume = PlayerPrefs.GetFloat("soundVolume", 1f);
		music.volume *= soundVolume;

		// Start already multiplied the music by the saved volume, and the handler divides that out
		// before multiplying again, so the factor is applied once; this call also starts the
		// music.
		GameDispatcher.GameEvent(GameEventName.SoundVolume, soundVolume);
	}

	void SoundVolume(params object[] args)
	{
		foreach (var item in sounds)
		{
			item.volume /= soundVolume;
		}
		music.volume /= soundVolume;

		soundVolume = (float)args[0];
		// The 0.001 floor keeps the next division from being by zero.
		if (soundVolume < 0.001f)
		{
			soundVolume = 0.001f;
		}

		foreach (var item in sounds)
		{
			item.volume *= soundVolume;
		}
		music.volume *= soundVolume;
		
		if (!music.isPlaying)
		{
			music.Play();
		}

		PlayerPrefs.SetFloat("soundVolume", soundVolume);
		PlayerPrefs.Save();
	}

	void SoundPlay(params object[] args)
	{
		string url = (string)args[0];

		float delay = 0;
		if (args.Length > 1)
		{
			delay = (float)args[1];
		}

		AudioSource source = Resources.Load<AudioSource>("Sounds/" + url);
		if (source != null)
		{
			AudioSource sound = Lib.AddObject(source, transform);
			sound.name = url;
			sounds.Add(sound);
			
			sound.volume *= soundVolume;
			sound.PlayDelayed(delay);
		}
	}
	
	void SoundStop(params object[] args)
	{
		string url = (string)args[0];

		foreach (Transform child in transform)
		{
			if (child.name == url  &&
				child.GetComponent<AudioSource>().isPlaying)
			{
				child.GetComponent<AudioSource>().Stop();
				break;
			}
		}
	}

	void Update()
	{
		foreach (var item in sounds)
		{
			// At most one finished clone is removed per frame; the break also stops enumerating
			// the list right after changing it.
			if (!item.isPlaying)
			{
				sounds.Remove(item);
				Destroy(item.gameObject);
				break;
			}
		}
	}
}
