/*
 * Plays the assigned AudioSource when Play is called.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour
{
    public AudioSource Sound;
    public void Play() {
        Sound.Play();
    }
}
