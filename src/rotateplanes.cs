using UnityEngine;

/// <summary>
/// Spins the object around world up at 25 degrees per second.
/// </summary>
public class rotateplanes : MonoBehaviour
{

    float speed = 25f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * speed * Time.deltaTime);
    }
}
