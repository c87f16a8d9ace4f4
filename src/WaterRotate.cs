/*
 * Turns this object slowly about its local y axis, decreasing the angle by 0.9 degrees per second
 * of frame time.
 */
using UnityEngine;

[System.Serializable]
public class WaterRotate : MonoBehaviour
{
    public virtual void Update()
    {
        var _angles = transform.localEulerAngles;
        _angles.y = transform.localEulerAngles.y - Time.deltaTime * 0.9f;
        transform.localEulerAngles = _angles;
    }

    public virtual void Main()
    {
    }
}
