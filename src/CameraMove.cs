/*
 * Each frame copies this object's x and y onto the main camera's position, keeping the camera's
 * own z, so the view follows this object.
 */
using UnityEngine;

[System.Serializable]
public class CameraMove : MonoBehaviour
{
    public virtual void Update()
    {
        var _pos = Camera.main.transform.position;
        _pos.x = transform.position.x;
        Camera.main.transform.position = _pos;
        _pos = Camera.main.transform.position;
        _pos.y = transform.position.y;
        Camera.main.transform.position = _pos;
    }

    public virtual void Main()
    {
    }
}
