/*
 * Turns gravity on for this rigidbody when both Gravi's and _Triger's y are 0; a nonzero Gravi y
 * turns gravity off and zeroes velocity, so the body hangs still.
 */
using UnityEngine;

[System.Serializable]
public class Gravity : MonoBehaviour
{
    private GameObject Gravi;
    private GameObject trige;
    public virtual void Update()
    {
        if (Gravi.transform.position.y == 0)
        {
            // While _Triger's y is 1, the current gravity setting is left unchanged.
            if (trige.transform.position.y == 0)
                rigidbody.useGravity = true;
        }
        else
        {
            rigidbody.useGravity = false;
            rigidbody.velocity = Vector3.zero;
        }
    }

    public virtual void Main()
    {
        Gravi = GameObject.Find("Gravi");
        trige = GameObject.Find("_Triger");
    }
}
