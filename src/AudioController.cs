/*
 * Keeps one audio object alive across scene loads and starts playing its assigned clip when it
 * starts.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
   public AudioClip SoundClip;
    private AudioSource SoundSource;

    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        SoundSource = GetComponent<AudioSource>();
    }

    public void Start()
    {
        SoundSource.clip = SoundClip;
        SoundSource.Play();
    }
}
