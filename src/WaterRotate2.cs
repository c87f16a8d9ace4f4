using UnityEngine;

[System.Serializable]
public class WaterRotate2 : MonoBehaviour
{
    public virtual void Update()
    {
        // Same turn at 0.36 degrees per second, slower than WaterRotate so the two layers drift
        // apart.
        var _y = transform.localEulerAngles.y - Time.deltaTime * 0.36f;
        var _ocilloscope = transform.localEulerAngles;
        _y = _ocilloscope.y = _y;
        transform.localEulerAngles = _ocilloscope;
    }

    public virtual void Main()
    {
    }
}
