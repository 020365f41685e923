/*
 * Moves a character through a loop. Idle waits about one second and picks a random steal spot,
 * walk moves it across the ground toward that spot, and arrival switches it to stealing for five
 * seconds, after which a coroutine resets it to idle and clears the pick.
 */
using UnityEngine;
using System.Collections;

public class HumanState : MonoBehaviour {

	public enum State{
		walk = 1,
		idle,
		stealing,
		scared
	}
	/// <summary>
	/// Holds a State value as an int; walk is 1, so idle is 2, stealing 3 and scared 4.
	/// </summary>
	public int state;
	public Animator anim;
	public GameObject[] triggers;
	public Vector3 target;
	public Transform myTransform;
	public float waitOnIdle;

	private float MAXWAIT;

	public float speed;
	public float distanceFrom;
	public int count;
	private bool pickedTarget;
	private float cNoise;

	// Use this for initialization
	void Awake () {
		state = (int)State.idle;
		waitOnIdle = 0;
		MAXWAIT = 1;
		myTransform = transform;
		distanceFrom = 1;
		speed = 1;
	}

	void Start(){
		triggers = GameObject.FindGameObjectsWithTag("stealPlaces");
		pickedTarget = false;
		count = triggers.GetLength(0);
		Debug.Log(count);
	}
	
	// Update is called once per frame
	void Update () {
		if(state == (int)State.idle){
			Idle();
		}
		if(state == (int)State.walk){
			Walking();
		}
		if(state == (int)State.stealing){
			Stealing();
		}
		if(state == (int)State.scared){
			Scared();
		}
	}

	void Walking(){
		if(anim){
			anim.SetInteger("State", state);
		}
		float dis = Vector3.Distance(myTransform.position, target);
		if(dis < distanceFrom){
			Debug.Log(dis);
			state = (int)State.stealing;
			// Switching to stealing first stops Walking from running again, so the coroutine
			// starts once per arrival.
			StartCoroutine(change());
		}else{
			float step = speed*Time.deltaTime;
			myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(target.x, myTransform.position.y, target.z), step);
			
			myTransform.LookAt(new Vector3(target.x, myTransform.position.y, target.z));
		}
	}

	void Idle(){
		if(anim){
			anim.SetInteger("State", state);
		}
		PickStealSpot();
		waitOnIdle += Time.deltaTime;
		if(waitOnIdle >= MAXWAIT){
			state = (int)State.walk;
			// Clamping stops the timer from growing while walking; change() sets it back to 0.
			waitOnIdle = MAXWAIT;
		}
	}

	void Stealing(){
			anim.SetInteger("State", state);
	}

	void Scared(){
			anim.SetInteger("State", state);
	}

	void PickStealSpot(){
		if(!pickedTarget){
			// The int overload excludes the maximum, so r runs from 0 to count - 1.
			int r = Random.Range(0, count);
			target = triggers[r].transform.position;
			Debug.Log(target);
			pickedTarget = true;
		}else{
			return;
		}
	}

	IEnumerator change(){
		yield return new WaitForSeconds(5);
		state = (int)State.idle;
		waitOnIdle = 0;
		pickedTarget = false;
		anim.SetInteger("State", state);
	}
}
