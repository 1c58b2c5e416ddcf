/*
 * Plays a bell through the attached audio source: seRare uses bell03, while seSRare and seSSRare
 * both use bell02, and each call swaps the clip and restarts playback.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundEffect : MonoBehaviour
{
	public AudioClip bell02;

	public AudioClip bell03;

	public SoundEffect()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void seRare()
	{
		audio.clip = bell03;
		audio.Play();
	}

	public virtual void seSRare()
	{
		audio.clip = bell02;
		audio.Play();
	}

	public virtual void seSSRare()
	{
		audio.clip = bell02;
		audio.Play();
	}
}
