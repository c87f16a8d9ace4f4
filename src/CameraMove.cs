using UnityEngine;

[System.Serializable]
public class CameraMove : MonoBehaviour
{
    public virtual void Update()
    {
        // Copies this object's x then y onto the main camera each frame, leaving the camera's z
        // untouched so it keeps its depth.
        var _x = transform.position.x;
        var _pos = Camera.main.transform.position;
        _x = _pos.x = _x;
        Camera.main.transform.position = _pos;
        var _y = transform.position.y;
        _pos = Camera.main.transform.position;
        _y = _pos.y = _y;
        Camera.main.transform.position = _pos;
    }

    public virtual void Main()
    {
    }
}
