/*
 * Plays the AudioSource on this same object in a loop from Start, so that component must be
 * present.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    private AudioSource m_audio;

    void Start()
    {
        m_audio = GetComponent<AudioSource>();
        m_audio.loop = true;
        m_audio.Play();
    }

    void Update()
    {
        
    }
}
