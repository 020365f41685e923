/*
 * Each frame moves the monster part of the way toward the human on x and z and turns it to face
 * the human. It loads the lose scene once within 0.4 units horizontally.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class MonsterScript : MonoBehaviour
{
	public float smoothTime;

	private Transform human;

	public MonsterScript()
	{
		smoothTime = 0.3f;
	}

	public virtual void Start()
	{
		if (!human)
			human = GameObject.FindGameObjectWithTag("Human").transform;
	}

	public virtual void Update()
	{
		// Each step closes deltaTime × 0.3 of the gap, for example 0.005 at 60 fps, so it slows as
		// it nears.
		float x = Mathf.Lerp(transform.position.x, human.position.x, Time.deltaTime * smoothTime);
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
		float z = Mathf.Lerp(transform.position.z, human.position.z, Time.deltaTime * smoothTime);
		position = transform.position;
		position.z = z;
		transform.position = position;
		transform.LookAt(human.position);
		if (!(Vector3.Distance(new Vector3(human.position.x, transform.position.y, human.position.z), transform.position) >= 0.4f))
			Application.LoadLevel("LoseScreen");
	}
}
