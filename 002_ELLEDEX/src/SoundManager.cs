using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds and music by name: each name is a child AudioSource of that name.
/// Sounds follow the sound switch and music the music switch of VarsManager.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	Dictionary<string, IEnumerator> fades = new Dictionary<string, IEnumerator>();

	void Awake() {
		Instance = this;
	}

	public AudioSource getAudioSource(string name) {
		Transform t = transform.Find(name);
		return t == null ? null : t.audio;
	}

	public void PlaySound(string name) {
		AudioSource s = getAudioSource(name);
		if(s != null && VarsManager.Instance.getSound()) s.Play();
	}

	public void StopSound(string name) {
		AudioSource s = getAudioSource(name);
		if(s != null) s.Stop();
	}

	public void PlayMusic(string name) {
		AudioSource s = getAudioSource(name);
		if(s != null && VarsManager.Instance.getMusic()) s.Play();
	}

	public void StopMusic(string name) {
		StopFade(name);
		StopSound(name);
	}

	/// <summary>Moves the music's volume to volume over duration seconds of game time.</summary>
	public void FadeMusic(string name, float duration, float volume) {
		Fade(name, duration, volume, false);
	}

	/// <summary>The same over real time, so it runs while timeScale is 0.</summary>
	public void FadeMusicWithOwnTimer(string name, float duration, float volume) {
		Fade(name, duration, volume, true);
	}

	void Fade(string name, float duration, float volume, bool ownTimer) {
		AudioSource s = getAudioSource(name);
		if(s == null) return;
		StopFade(name);
		fades[name] = FadeCo(s, duration, volume, ownTimer);
		StartCoroutine(fades[name]);
	}

	void StopFade(string name) {
		if(fades.ContainsKey(name)) StopCoroutine(fades[name]);
		fades.Remove(name);
	}

	IEnumerator FadeCo(AudioSource s, float duration, float volume, bool ownTimer) {
		float from = s.volume;
		float t = 0;
		while(t < duration) {
			t += ownTimer ? Time.unscaledDeltaTime : Time.deltaTime;
			s.volume = Mathf.Lerp(from, volume, t / duration);
			yield return null;
		}
		s.volume = volume;
	}
}
