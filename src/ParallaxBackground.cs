/*
 * Each frame sets X to the camera's X minus an offset proportional to this object's current X, and
 * keeps Y and Z from the start. For example, repeats 2 and x 50 give 50*2/100*2.7 = 2.7.
 */
using UnityEngine;

public class ParallaxBackground : MonoBehaviour
{
    private Vector3 startPosition;
    public float repeats;
    private float endPoint = 100f;
    private float width = 5.4f;
    void Start()
    {
        startPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(Camera.main.transform.position.x-((transform.position.x*repeats)/endPoint)*(width/2), startPosition.y, startPosition.z);
    }
}
