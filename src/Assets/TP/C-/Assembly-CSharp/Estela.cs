using UnityEngine;

public class Estela : MonoBehaviour
{
   
    public int tipoSeñal = 1;/* 1 si es senoidal, 2 si es triangular y tres para brincar*/
 
    public float actualHeight;
    public float acceleration;
    public float heightMultiplier;
    public float rotationMultiplier;
    private float actualWidth;
    private bool senoidal = true;
    private bool triangular = false;
    private bool brincos = false;

    void Start()
    {
    }

    void Update()
    {
        actualHeight = Mathf.Sin(actualWidth) * heightMultiplier;
        actualWidth += acceleration;

        transform.Rotate(0, 0, -actualHeight * rotationMultiplier);
        
    }
}
