/*
 * Spins its GameObject about its local Y axis by rotationAmount degrees every frame, 5 by default.
 */
using System;

using UnityEngine;

[System.Serializable]
public class RotateObject : MonoBehaviour
{
	public float rotationAmount;

	public RotateObject()
	{
		rotationAmount = 5f;
	}

	public virtual void Update()
	{
		transform.Rotate( new Vector3( 0, rotationAmount, 0 ) );
	}

	public virtual void Main()
	{
	}
}
