/*
 * Turns this object about its local y axis at 0.36 degrees per second, kept frame-rate independent
 * through Time.deltaTime.
 */
using UnityEngine;

[System.Serializable]
public class WaterRotate2 : MonoBehaviour
{
    public virtual void Update()
    {
        var _angles = transform.localEulerAngles;
        _angles.y = transform.localEulerAngles.y - Time.deltaTime * 0.36f;
        transform.localEulerAngles = _angles;
    }

    public virtual void Main()
    {
    }
}
