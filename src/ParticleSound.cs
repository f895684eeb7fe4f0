/*
 * Plays a sound clip over and over along with the particle system: after the system's start delay,
 * a coroutine plays the clip once per particle start lifetime until keepPlaying is set to false.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ParticleSound : MonoBehaviour {
	
	
	public AudioClip particleClip;
	public AudioSource particleAudioSource;
	public float interval;
	public float playDelay;
	public bool keepPlaying;

	public virtual IEnumerator Start () {
		keepPlaying = true;
		// The delay and the repeat interval are both read from the particle system's settings.
		playDelay = particleSystem.startDelay;
		interval =  particleSystem.startLifetime;
		particleAudioSource = (AudioSource)GetComponent(typeof(AudioSource));
		
		yield return new WaitForSeconds(playDelay);
		StartCoroutine(PlayParticleSound ());
	}
	
	public virtual IEnumerator PlayParticleSound () {
		while (keepPlaying)
		{
			particleAudioSource.PlayOneShot(particleClip);
			yield return new WaitForSeconds(interval);
		}
	}
}
