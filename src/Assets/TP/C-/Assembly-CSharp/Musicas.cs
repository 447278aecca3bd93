/*
 * Loads the first track into the AudioSource of the object named Music on Awake, and CambiarMusica
 * later swaps in another clip by index.
 */
using UnityEngine;
/*--------coloca las musicas de fondo----*/
public class Musicas : MonoBehaviour
{
    public AudioClip[] musicas = new AudioClip[5];
    
    private AudioSource audioSource;

    void Start()
    {
        

    }

    private void Awake()
    {
        audioSource = GameObject.Find("Music").GetComponent<AudioSource>();
        audioSource.clip = musicas[0];
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void CambiarMusica(int Musica)
    {
        // Replays only when the clip changes, so asking for the current track does not restart it.
        if (audioSource.clip != musicas[Musica])
        {
            audioSource.clip = musicas[Musica];
            audioSource.Play();
        }
    }
}
