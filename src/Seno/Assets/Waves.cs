/*
 * Moves the object up and down each physics step in a bouncing wave, advancing the phase by
 * acceleration and changing only its local y.
 */
using UnityEngine;

public class Waves : MonoBehaviour
{
    public float actualHeight;
    public float acceleration;
    public float heightMultiplier;
    private float actualWidth;
    // Start is called before the first frame update
    void Start()
    {
        
         actualWidth = 0;
        
    }

    void FixedUpdate()
    {

                actualHeight = actualWidth * heightMultiplier;
                // Folds the sine into arcs between -h and h: with h = 1, phase 0 gives -1 and
                // phase π/2 gives 1.
                actualHeight = Mathf.Abs(Mathf.Sin(actualWidth) * heightMultiplier * 2f) - heightMultiplier;
                actualWidth += acceleration;

        transform.localPosition = new Vector3(transform.localPosition.x, actualHeight, transform.localPosition.z);


    }
}
