using UnityEngine;

/// <summary>
/// Plays the game's sounds: short effects by name, and one special sound that plays over a scene.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    private AudioSource fxSound;
    private AudioSource specialSound;

    protected override void Awake()
    {
        base.Awake();
        fxSound = gameObject.AddComponent<AudioSource>();
        specialSound = gameObject.AddComponent<AudioSource>();
    }

    public void PlayFxSound(string nameSound)
    {
        fxSound.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + nameSound));
    }

    public void StopSpecialSound()
    {
        specialSound.Stop();
    }
}
