/*
 * Exposes the button click AudioSource through a static instance set in Awake.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioSource ButtonAudioSource;

    void Awake()
    {
        instance = this;
    }
}
