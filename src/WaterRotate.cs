using UnityEngine;

[System.Serializable]
public class WaterRotate : MonoBehaviour
{
    public virtual void Update()
    {
        // Turns about y at 0.9 degrees per second, the opposite way to an increasing angle.
        var _y = transform.localEulerAngles.y - Time.deltaTime * 0.9f;
        var _ocilloscope = transform.localEulerAngles;
        _y = _ocilloscope.y = _y;
        transform.localEulerAngles = _ocilloscope;
    }

    public virtual void Main()
    {
    }
}
