/*
 * Holds the round's state in static fields that other scripts read and write. Start resets them,
 * so each load begins a fresh 60-second round with noise at 0 of 100. A coroutine waits 2 seconds,
 * then every waveInterval seconds spawns monstersPerWave monsters at random spots farther than
 * humanSafetyDist from the human.
 */
using System.Collections;
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class MainGameScript : MonoBehaviour
{
	[NonSerialized]
	public static int startingTime;
	
	[NonSerialized]
	public static float timeLeft;
	
	[NonSerialized]
	public static float maxNoise;
	
	[NonSerialized]
	public static float currentNoise;
	
	public GameObject monster;
	
	public int waveInterval;
	
	public int monstersPerWave;
	
	public float humanSafetyDist;
	
	private Transform human;

	public MainGameScript()
	{
		waveInterval = 5;
		monstersPerWave = 5;
		humanSafetyDist = 2.5f;
	}

	public virtual void Start()
	{
		if (!human)
			human = GameObject.FindGameObjectWithTag("Human").transform;
			
		startingTime = 60;
		timeLeft = startingTime;
		maxNoise = 100;
		currentNoise = 0;
		StartCoroutine(SpawnMonsters());
	}

	public virtual void Update()
	{
			timeLeft -= Time.deltaTime;
	}

	public virtual IEnumerator SpawnMonsters()
	{
		yield return new WaitForSeconds(2);
		for (; ; )
		{
			int monsterCounter = 0;
			while (monsterCounter < monstersPerWave)
			{
				// The int overload excludes its maximum, so x is a whole number from -3 to 2 and z
				// from -5 to 4.
				float xPos = UnityEngine.Random.Range(-3, 3);
				float zPos = UnityEngine.Random.Range(-5, 5);
				if (!(Vector3.Distance(new Vector3(human.position.x, 0, human.position.z), new Vector3(xPos, 0, zPos)) <= humanSafetyDist))
				{
					UnityEngine.Object.Instantiate(monster, new Vector3(xPos, 0.6637826f, zPos), Quaternion.identity);
					monsterCounter++;
				}
			}
			yield return new WaitForSeconds(waveInterval);
		}
	}
}
