using UnityEngine;

public class Audio : MonoBehaviour
{
    //referencias de los componentes audiosource 
    public AudioSource audioSource1;
    public AudioSource audioSource2;
    public AudioSource audioSource3;

    //metodo que recibe el index de la cancion seleccionada y detecta que cancion reproducir
    public void cambiarCancion(int indexCancion)
    {
        // Only one of the three sources is left audible; an index other than 1, 2 or 3 leaves
        // every mute state as it was.
        if(indexCancion ==1)
        {
            audioSource1.mute = false;
            audioSource2.mute = true;
            audioSource3.mute = true;
        }

        if(indexCancion ==2)
        {
            audioSource1.mute = true;
            audioSource2.mute = false;
            audioSource3.mute = true;
        }

        if(indexCancion ==3)
        {
            audioSource1.mute = true;
            audioSource2.mute = true;
            audioSource3.mute = false;
        }


    }

    }
