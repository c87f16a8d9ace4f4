/*
 * Adds a Trigger component to its game object on start.
 */
using System;
using UnityEngine;

[Serializable]
public class qw : MonoBehaviour
{
	public virtual void Start()
	{
		gameObject.AddComponent("Trigger");
	}
	
	public virtual void Main()
	{
	}
}
