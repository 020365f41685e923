using UnityEngine;
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Holds path data for the human as parallel arrays, one entry per waypoint.
/// </summary>
[Serializable]
public class HumanPathScript : MonoBehaviour
{
	public UnityScript.Lang.Array xPos;

	public UnityScript.Lang.Array zPos;

	public UnityScript.Lang.Array yRot;

	public UnityScript.Lang.Array delay;

	public HumanPathScript()
	{
		xPos = new UnityScript.Lang.Array();
		zPos = new UnityScript.Lang.Array();
		yRot = new UnityScript.Lang.Array();
		delay = new UnityScript.Lang.Array();
	}

	/// <summary>
	/// Only the first waypoint is filled in: x, z, a y rotation in degrees and a delay.
	/// </summary>
	public virtual void Start()
	{
		xPos[0] = -2.57f;
		zPos[0] = 2.1f;
		yRot[0] = -90;
		delay[0] = 10;
		StartCoroutine(MoveOnPath());
	}

	/// <summary>
	/// Stands the human on each waypoint in turn, its own height kept, turned to the waypoint's y
	/// rotation, and waits the waypoint's delay in seconds of game time before the next one.
	/// </summary>
	public virtual IEnumerator MoveOnPath()
	{
		int waypoint = 0;
		while (waypoint < xPos.length)
		{
			transform.position = new Vector3(Convert.ToSingle(xPos[waypoint]), transform.position.y, Convert.ToSingle(zPos[waypoint]));
			Quaternion rotation = transform.rotation;
			Vector3 eulerAngles = rotation.eulerAngles;
			eulerAngles.y = Convert.ToSingle(yRot[waypoint]);
			rotation.eulerAngles = eulerAngles;
			transform.rotation = rotation;
			yield return new WaitForSeconds(Convert.ToSingle(delay[waypoint]));
			waypoint++;
		}
	}
}
