/*
 * While the game isn't paused, sets the dog model's y rotation to a fixed heading for each arrow
 * key or diagonal pair, keeping its x and z angles. Diagonal pairs are tested first and give ±45
 * or ±135; otherwise each single arrow is tested in turn. On a collision, the Transform in
 * dogManager is nudged along the contact normal.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DogRotateScript : MonoBehaviour
{
	public Transform dogManager;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// timeScale is set to 0 by the pause button in GameUIScript.
		if (!(Time.timeScale == 0f))
		{

			if (Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.UpArrow))
			{
				int num = 45;
				Quaternion rotation = transform.rotation;
				Vector3 eulerAngles = rotation.eulerAngles;
				// transform.rotation returns a copy, so y is set on its euler angles and the whole
				// copy is written back.
				float num2 = (eulerAngles.y = num);
				Vector3 vector;
				rotation.eulerAngles = vector = eulerAngles;
				Quaternion rotation2;
				transform.rotation = rotation2 = rotation;
			}
			else if (Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.DownArrow))
			{
				// Unity stores -45 as 315 when the angles are read back; it is the same heading.
				int num3 = -45;
				Quaternion rotation3 = transform.rotation;
				Vector3 eulerAngles2 = rotation3.eulerAngles;
				float num4 = (eulerAngles2.y = num3);
				Vector3 vector2;
				rotation3.eulerAngles = vector2 = eulerAngles2;
				Quaternion rotation4;
				transform.rotation = rotation4 = rotation3;
			}
			else if (Input.GetKey(KeyCode.RightArrow) && Input.GetKey(KeyCode.UpArrow))
			{
				int num5 = 135;
				Quaternion rotation5 = transform.rotation;
				Vector3 eulerAngles3 = rotation5.eulerAngles;
				float num6 = (eulerAngles3.y = num5);
				Vector3 vector3;
				rotation5.eulerAngles = vector3 = eulerAngles3;
				Quaternion rotation6;
				transform.rotation = rotation6 = rotation5;
			}
			else if (Input.GetKey(KeyCode.RightArrow) && Input.GetKey(KeyCode.DownArrow))
			{
				int num7 = -135;
				Quaternion rotation7 = transform.rotation;
				Vector3 eulerAngles4 = rotation7.eulerAngles;
				float num8 = (eulerAngles4.y = num7);
				Vector3 vector4;
				rotation7.eulerAngles = vector4 = eulerAngles4;
				Quaternion rotation8;
				transform.rotation = rotation8 = rotation7;
			}
			else
			{
				// These are separate ifs, so with Left and Right both held, Left sets 0 and Right
				// then overwrites it with 180; Up and Down likewise end at -90.
				if (Input.GetKey(KeyCode.LeftArrow))
				{
					int num9 = 0;
					Quaternion rotation9 = transform.rotation;
					Vector3 eulerAngles5 = rotation9.eulerAngles;
					float num10 = (eulerAngles5.y = num9);
					Vector3 vector5;
					rotation9.eulerAngles = vector5 = eulerAngles5;
					Quaternion rotation10;
					transform.rotation = rotation10 = rotation9;
				}
				if (Input.GetKey(KeyCode.RightArrow))
				{
					int num11 = 180;
					Quaternion rotation11 = transform.rotation;
					Vector3 eulerAngles6 = rotation11.eulerAngles;
					float num12 = (eulerAngles6.y = num11);
					Vector3 vector6;
					rotation11.eulerAngles = vector6 = eulerAngles6;
					Quaternion rotation12;
					transform.rotation = rotation12 = rotation11;
				}
				if (Input.GetKey(KeyCode.UpArrow))
				{
					int num13 = 90;
					Quaternion rotation13 = transform.rotation;
					Vector3 eulerAngles7 = rotation13.eulerAngles;
					float num14 = (eulerAngles7.y = num13);
					Vector3 vector7;
					rotation13.eulerAngles = vector7 = eulerAngles7;
					Quaternion rotation14;
					transform.rotation = rotation14 = rotation13;
				}
				if (Input.GetKey(KeyCode.DownArrow))
				{
					int num15 = -90;
					Quaternion rotation15 = transform.rotation;
					Vector3 eulerAngles8 = rotation15.eulerAngles;
					float num16 = (eulerAngles8.y = num15);
					Vector3 vector8;
					rotation15.eulerAngles = vector8 = eulerAngles8;
					Quaternion rotation16;
					transform.rotation = rotation16 = rotation15;
				}
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		Vector3 vector = default(Vector3);
		// Only the first contact point's normal is used.
		vector = collision.contacts[0].normal;
		// The move goes to dogManager rather than this transform; a normal of (1, 0, 0) shifts it
		// 0.15 along x on each new collision.
		dogManager.transform.position = dogManager.transform.position + vector * 0.15f;
	}
}
