/*
 * Sets _Triger's y to 1 while any collider stays inside this trigger and to 0 when one leaves; GUI
 * and Gravity read that flag.
 */
using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour
{
    private GameObject trig;
    public virtual void OnTriggerExit()
    {
        var _pos = trig.transform.position;
        _pos.y = 0;
        trig.transform.position = _pos;
    }

    public virtual void OnTriggerStay()
    {
        var _pos = trig.transform.position;
        _pos.y = 1;
        trig.transform.position = _pos;
    }

    public virtual void Main()
    {
        trig = GameObject.Find("_Triger");
    }
}
