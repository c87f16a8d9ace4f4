/*
 * Keeps this object's position locked to the cube's position every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class lamp : MonoBehaviour
{
	public GameObject cube;
	
	public virtual void Update()
	{
		transform.position = cube.transform.position;
	}
	
	public virtual void Main()
	{
	}
}
