/*
 * Plays the inspector-assigned clip through this object's audio source on request, and stops it;
 * Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundMusic : MonoBehaviour
{
    public AudioClip BackgroundClip;
    
    public BackgroundMusic()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Play()
    {
        audio.clip = BackgroundClip;
        audio.Play();
    }
    
    public virtual void Stop()
    {
        audio.Stop();
    }
}
