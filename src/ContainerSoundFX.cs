/*
 * Routes named sound effects to one of three AudioSources picked by a key: "standardFX",
 * "adversaryFX" or "powerUpFX"; any other key does nothing.
 */
using UnityEngine;

public class ContainerSoundFX : MonoBehaviour
{
    public AudioSource audioSourceFX;
    public AudioClip[] soundFX;
    public AudioSource adversaryFX;
    public AudioSource powerUpFX;
    void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
    }



    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Looks up the clip by name in soundFX; each match is assigned, given the loop flag and
    /// started, so an unknown name leaves the source untouched.
    /// </summary>
    public void PlayFX(string name, bool loop, string audioSrc)
    {
        AudioSource src = null;
        if (audioSrc == "standardFX")
        {
            src = audioSourceFX;
        }
        else if (audioSrc == "adversaryFX")
        {
            src = adversaryFX;
        }
        else if (audioSrc == "powerUpFX")
        {
            src = powerUpFX;
        }
        if (src != null)
        {
            foreach (AudioClip el in soundFX)
            {
                if (el.name == name)
                {
                    src.clip = el;
                    src.loop = loop;
                    src.Play();
                }
            }
        }
    }

    /// <summary>
    /// Stops the keyed source whenever the name matches any clip in soundFX, regardless of which
    /// clip that source is currently playing.
    /// </summary>
    public void StopFX(string name, string audioSrc)
    {
        AudioSource src = null;
        if (audioSrc == "standardFX")
        {
            src = audioSourceFX;
        }
        if (audioSrc == "adversaryFX")
        {
            src = adversaryFX;
        }
        if (audioSrc == "powerUpFX")
        {
            src = powerUpFX;
        }
        if (src != null)
        {
            foreach (AudioClip el in soundFX)
            {
                if (el.name == name)
                {

                    src.Stop();
                }
            }
        }
    }

    public AudioSource getAudioSource()
    {
        return this.audioSourceFX;
    }



}
