/*
 * Holds three audio sources; Awake publishes the component as the static instance.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {

    public static SoundFxManager instance;
    public AudioSource gameMusic;
    public AudioSource coinCollectSound;
    public AudioSource jumpSound;

    void Awake()
    {

        instance = this;
    }
}
