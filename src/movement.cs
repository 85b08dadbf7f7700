using UnityEngine;

/// <summary>
/// Runs a civilian to Goal. On arrival it faces the first assigned target in order.
/// </summary>
public class movement : MonoBehaviour {
	
	public Transform Goal;			//	civilian goal
	public Transform[] target;		//	look at 
	// Use this for initialization
	
	void Start () {
		
		gameObject.GetComponent<NavMeshAgent>().destination = Goal.position;	//	initialize civilian destination to goal
		
	}
	// Update is called once per frame
	void Update () {
		// Between 1 and 2 units neither branch runs, so the last animation keeps playing.
		if (Vector3.Distance (transform.position, Goal.position) > 2) {		//	checking the distance of civilian from goal
			animation.Play ("maleRun");
		}
		
		else if (Vector3.Distance (transform.position, Goal.position) < 1) {
			animation.Play ("maleIdle");//	Play when close to goal
			
			
			// A short array is padded with unset slots, so the ten checks below stay inside it.
			if (target.Length < 10) System.Array.Resize (ref target, 10);
			if (target[0]) {
				transform.LookAt (target[0]);		//	direction of civilian first target
			}
			else if (target[1]) {
				transform.LookAt (target[1]);		//	direction of civilian second target
			}
			else if (target[2]) {
				transform.LookAt (target[2]);		//	direction of civilian third target
			}
			else if (target[3]) {
				transform.LookAt (target[3]);		//	direction of civilian forth target
			}
			else if (target[4]) {
				transform.LookAt (target[4]);		//	direction of civilian fifth target
			}
			else if (target[5]) {
				transform.LookAt (target[5]);		//	direction of civilian sixth target
			}
			else if (target[6]) {
				transform.LookAt (target[6]);		//	direction of civilian seventh target
			}
			else if (target[7]) {
				transform.LookAt (target[7]);		//	direction of civilian eighth target
			}
			else if (target[8]) {
				transform.LookAt (target[8]);		//	direction of civilian ninth target
			}
			else if (target[9]) {
				transform.LookAt (target[9]);		//	direction of civilian tenth target
			}
		}
	}
}
