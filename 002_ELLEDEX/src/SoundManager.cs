using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;
	public AudioSource getAudioSource(string name) { return null; }
	public void FadeMusic(string name, float duration, float volume) { }
	public void FadeMusicWithOwnTimer(string name, float duration, float volume) { }
	public void PlayMusic(string name) { }
	public void PlaySound(string name) { }
	public void StopMusic(string name) { }
	public void StopSound(string name) { }
}
