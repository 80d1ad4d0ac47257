/*
 * Plays a clip chosen by name from an inspector-assigned array on this object's AudioSource. Each
 * match replaces the source's clip and restarts playback, and an unknown name plays nothing.
 */
using UnityEngine;

public class CameraSoundScript : MonoBehaviour
{
    // Start is called before the first frame update
    public AudioClip[] audioClips;
    private AudioSource audioSourceAC;
    void Start()
    {
        audioSourceAC = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void PlayClip(string name)
    {
        foreach(AudioClip el in audioClips)
        {
            if(el.name == name)
            {
                audioSourceAC.clip = el;
                audioSourceAC.Play();
            }
        }
    }
}
