using UnityEngine;

public class MainCamera : MonoBehaviour
{
    public float whidth;
    public float height;
     void Awake()
    {
        /*------ajusta la relacion de aspecto de la camara con los parametros dados */
        GetComponent<Camera>().aspect = whidth / height;
    }
}
