/*
 * Each frame aims the camera at the object tagged Dog and sets the camera's z to 0.6 of the dog's
 * z, keeping its x and y.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class CameraScript : MonoBehaviour
{
	public Transform dog;

	public virtual void Start()
	{
		dog = GameObject.FindGameObjectWithTag("Dog").transform;
	}

	public virtual void Update()
	{
		transform.LookAt(dog.position);
		float z = dog.position.z * 0.60f;
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
	}
}
