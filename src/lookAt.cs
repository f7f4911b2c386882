/*
 * Each frame it measures how far each of three checkpoints is from the plane and turns this object
 * to face check1 or check3.
 */
using UnityEngine;

public class lookAt : MonoBehaviour
{
    public Transform check1;
    public Transform check2;
    public Transform check3;
    public GameObject plane;
    float dist1;
    float dist2;
    float dist3;

    // Use this for initialization
    void Start()
    {

        print(dist1);
        print(dist2);
        print(dist3);
    }

    // Update is called once per frame
    void Update()
    {

        dist1 = Vector3.Distance(check1.position, plane.transform.position);
        dist2 = Vector3.Distance(check2.position, plane.transform.position);
        dist3 = Vector3.Distance(check3.position, plane.transform.position);

        if (dist1 < dist2)
        {
            gameObject.transform.LookAt(check1);
        }
        // This runs after the check1 test, so when both tests pass, check3 wins. check2 is only
        // ever used for comparison, never as a target.
        if (dist3 < dist1)
        {
            gameObject.transform.LookAt(check3);
        }
    }
}
