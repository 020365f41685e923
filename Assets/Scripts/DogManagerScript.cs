/*
 * Moves the dog from the arrow keys and lets it bark or growl at objects tagged Monster, measured
 * from the object tagged DogHead. Both raise the static noise in MainGameScript. DogStatus drains
 * that noise in LateUpdate, after Update has added to it, and loads the win or lose scene.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DogManagerScript : MonoBehaviour
{
	public float dogSpeed;

	public float barkPenalty;

	public float growlPenalty;

	public float constantDecrease;

	public float growlDist;

	public float barkDist;

	public float growlStr;

	public float growlCone;

	public float barkCone;

	private Transform dogHead;

	public DogManagerScript()
	{
		dogSpeed = 2f;
		barkPenalty = 10f;
		growlPenalty = 15f;
		constantDecrease = 5f;
		growlDist = 3f;
		barkDist = 3f;
		growlStr = 4f;
		growlCone = 90f;
		barkCone = 45f;
	}

	public virtual void Start()
	{
		dogHead = GameObject.FindGameObjectWithTag("DogHead").transform;
	}

	public virtual void Update()
	{
		// Left and right change z, and up and down change x; deltaTime is 0 while paused, so the
		// dog doesn't move then.
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			Vector3 position = transform.position;
			position.z -= dogSpeed * Time.deltaTime;
			transform.position = position;
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			Vector3 position = transform.position;
			position.z += dogSpeed * Time.deltaTime;
			transform.position = position;
		}
		if (Input.GetKey(KeyCode.UpArrow))
		{
			Vector3 position = transform.position;
			position.x -= dogSpeed * Time.deltaTime;
			transform.position = position;
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			Vector3 position = transform.position;
			position.x += dogSpeed * Time.deltaTime;
			transform.position = position;
		}
		// Bark fires once per key press, not while paused, and costs a fixed 10 noise, while growl
		// runs every held frame and costs 15 noise per second.
		if (!(Time.timeScale == 0f) && (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Space)))
			Bark();
		if (Input.GetKey(KeyCode.Z) || Input.GetKey(KeyCode.A))
			Growl();
	}

	public virtual void LateUpdate()
	{
		DogStatus();
	}

	public virtual void DogStatus()
	{
		// Time is checked first, so running out of time wins even if noise reached the maximum in
		// the same frame.
		if (MainGameScript.timeLeft <= 0)
			Application.LoadLevel("WinScreen");
		else if (MainGameScript.currentNoise >= MainGameScript.maxNoise)
			Application.LoadLevel("LoseScreen");
		
		if (MainGameScript.currentNoise > 0)
		{
			// For example, 0.03 − 5 × 0.02 = −0.07, which the clamp turns into 0.
			MainGameScript.currentNoise -= constantDecrease * Time.deltaTime;
			if (MainGameScript.currentNoise < 0)
				MainGameScript.currentNoise = 0;
		}
	}

	public virtual void Bark()
	{
		MainGameScript.currentNoise += barkPenalty;
		GameObject[] array = GameObject.FindGameObjectsWithTag("Monster");
		for (int i = 0; i < array.GetLength(0); i++)
		{
			Vector3 vector = array[i].transform.position - dogHead.position;
			vector.y = 0f;
			// Counts monsters under 45 degrees off the head's forward and under 3 units away; the
			// angle ignores height but the distance does not.
			if (!(Vector3.Angle(vector, dogHead.forward) >= barkCone) && !(Vector3.Distance(array[i].transform.position, dogHead.position) >= barkDist))
				UnityEngine.Object.Destroy(array[i]);
		}
	}

	public virtual void Growl()
	{
		MainGameScript.currentNoise += growlPenalty * Time.deltaTime;
		GameObject[] array = GameObject.FindGameObjectsWithTag("Monster");
		for (int i = 0; i < array.GetLength(0); i++)
		{
			float num = Vector3.Distance(array[i].transform.position, dogHead.position);
			if (!(num >= growlDist))
			{
				// Falls from 1 at the head to 0 at growlDist: a monster 1.5 away gets (3 − 1.5) /
				// 3 = 0.5, so it moves 4 × 0.5 = 2 units per second away from the head.
				float num2 = (growlDist - num) / growlDist;
				Vector3 vector = array[i].transform.position - dogHead.position;
				vector.y = 0f;
				if (!(Vector3.Angle(vector, dogHead.forward) >= growlCone))
					array[i].transform.position = array[i].transform.position + vector.normalized * growlStr * num2 * Time.deltaTime;
			}
		}
	}
}
