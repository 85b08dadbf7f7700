/*
 * Steers a NavMeshAgent toward the nearest present entry of goal, for one to four entries, and
 * plays walk, attack or crouch animations by distance. Within dist2 it schedules animstop, which
 * plays the death clip on the humans and spawns a blood splatter, and TimeStop, which sets
 * Gui_controller.functioncall. That static flag makes Gui_controller run its civilian-killed
 * failure path. Start clears the flag so a reloaded scene begins without that failure.
 */
using UnityEngine;

public class followcivilian : MonoBehaviour {
	public Transform[] target;
	public static bool  bloodIns=true;
	public Transform[] goal;							//	Target gameObject to be followed
	public float dist1 ;											// 	distance to start moving by the walk animation
	public float dist2;											// 	distance to start attacking by attack2 animation
	public float dist3;											// 	distance to start to crouch by crouch animation
	public GameObject[] human;									//	 civilian type
	public Transform whiteblood;								//	white blood splatter

	void Start()
	{
		// functioncall is static and keeps its value across scene loads, so a failure set by
		// TimeStop in an earlier run is undone here.
		Gui_controller.functioncall = false;
	}
	void Update ()													//	UnityEngine,AI,NavmeshAgent,Animation
	{
		// Only lengths one to four are handled; any other length leaves the agent's destination
		// unset. If the single goal has been destroyed the whole block is skipped.
		if (goal.Length == 1) {
			if(goal[0])
			{
				gameObject.GetComponent<NavMeshAgent>().destination = goal[0].position;
				// Distance bands: beyond dist1 walk, below dist2 attack, otherwise below dist3
				// crouch. With dist1 10, dist2 2 and dist3 5, a distance of 12 walks, 1.5 attacks,
				// 4 crouches and 7 plays nothing new.
				if (Vector3.Distance (transform.position, goal[0].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist2) {
					animation.Play ("attack2");
					// These calls are queued again on every frame spent inside dist2, so animstop
					// and TimeStop can run many times; TimeStop only sets a flag and the splatter
					// is guarded by bloodIns.
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist3) {
					
					// The crouch is played on the human whose index matches the chosen goal.
					human[0].animation.Play ("maleCrouch");
				}
			} 
		}
		
		
		// With two goals the nearer one is chased. If both are exactly equal, neither branch runs
		// and that frame changes nothing.
		if (goal.Length == 2) {
			if(goal[0] && goal[1])
			{
			// Both goals must still exist; if either has been destroyed, the whole two-goal block
			// is skipped.
			if (Vector3.Distance (transform.position, goal [0].position) < Vector3.Distance (transform.position, goal [1].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[0].position;
				if (Vector3.Distance (transform.position, goal[0].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist3) {
					
					human[0].animation.Play ("maleCrouch");
				}
			} 
			
			else if (Vector3.Distance (transform.position, goal [1].position) < Vector3.Distance (transform.position, goal [0].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[1].position;
				if (Vector3.Distance (transform.position, goal[1].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[1].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[1].position) < dist3) {
					
					human[1].animation.Play ("maleCrouch");
				}
			}
		}
		}
		// With three goals goal[2] is tested first, then goal[1], then goal[0], and each must be
		// strictly nearer than both others. A tie for nearest skips the frame, and a destroyed
		// goal skips the whole block.
		if (goal.Length == 3) {
			if(goal[0] && goal[1]&&goal[2])
			{
			if (Vector3.Distance (transform.position, goal [2].position) < Vector3.Distance (transform.position, goal [1].position) &&
				Vector3.Distance (transform.position, goal [2].position) < Vector3.Distance (transform.position, goal [0].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[2].position;
				if (Vector3.Distance (transform.position, goal[2].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[2].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[2].position) < dist3) {
					
					human[2].animation.Play ("maleCrouch");
				}
			} 
			
			else if (Vector3.Distance (transform.position, goal [1].position) < Vector3.Distance (transform.position, goal [2].position) &&
				         Vector3.Distance (transform.position, goal [1].position) < Vector3.Distance (transform.position, goal [0].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[1].position;
				if (Vector3.Distance (transform.position, goal[1].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[1].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[1].position) < dist3) {
					
					human[1].animation.Play ("maleCrouch");
				}
			}
				else if (Vector3.Distance (transform.position, goal [0].position) < Vector3.Distance (transform.position, goal [2].position) &&
				         Vector3.Distance (transform.position, goal [0].position) < Vector3.Distance (transform.position, goal [1].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[0].position;
				if (Vector3.Distance (transform.position, goal[0].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist3) {
					
					human[0].animation.Play ("maleCrouch");
				}
			}
		}
		}
		// The same strict nearest test over four goals, checked in the order 2, 1, 0, 3.
		if (goal.Length == 4) {
			if(goal[0] && goal[1]&&goal[2]&&goal[3])
			{
			if (Vector3.Distance (transform.position, goal [2].position) < Vector3.Distance (transform.position, goal [1].position) &&
				Vector3.Distance (transform.position, goal [2].position) < Vector3.Distance (transform.position, goal [0].position)&&
				Vector3.Distance (transform.position, goal [2].position) < Vector3.Distance (transform.position, goal [3].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[2].position;
				if (Vector3.Distance (transform.position, goal[2].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[2].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[2].position) < dist3) {
					
					human[2].animation.Play ("maleCrouch");
				}
			} 
			
			else if (Vector3.Distance (transform.position, goal [1].position) < Vector3.Distance (transform.position, goal [2].position) &&
			    Vector3.Distance (transform.position, goal [1].position) < Vector3.Distance (transform.position, goal [0].position) &&
			    Vector3.Distance (transform.position, goal [1].position) < Vector3.Distance (transform.position, goal [3].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[1].position;
				if (Vector3.Distance (transform.position, goal[1].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[1].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[1].position) < dist3) {
					
					human[1].animation.Play ("maleCrouch");
				}
			}
				else if (Vector3.Distance (transform.position, goal [0].position) < Vector3.Distance (transform.position, goal [2].position) &&
				         Vector3.Distance (transform.position, goal [0].position) < Vector3.Distance (transform.position, goal [1].position) &&
				         Vector3.Distance (transform.position, goal [0].position) < Vector3.Distance (transform.position, goal [3].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[0].position;
				if (Vector3.Distance (transform.position, goal[0].position) > dist1)
				{
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[0].position) < dist3) {
					
					human[0].animation.Play ("maleCrouch");
				}
			}
				else if (Vector3.Distance (transform.position, goal [3].position) < Vector3.Distance (transform.position, goal [2].position) &&
				         Vector3.Distance (transform.position, goal [3].position) < Vector3.Distance (transform.position, goal [1].position) &&
				         Vector3.Distance (transform.position, goal [3].position) < Vector3.Distance (transform.position, goal [0].position)) {
				gameObject.GetComponent<NavMeshAgent>().destination = goal[3].position;
				if (Vector3.Distance (transform.position, goal[3].position) > dist1) {
					animation.Play ("walk");
				} else if (Vector3.Distance (transform.position, goal[3].position) < dist2) {
					animation.Play ("attack2");
					Invoke ("animstop", .7f);
					Invoke ("TimeStop", 3);
				} else if (Vector3.Distance (transform.position, goal[3].position) < dist3) {
					
					human[3].animation.Play ("maleCrouch");
				}
			}
		}
	}
	}
		/// <summary>
		/// Runs 3 seconds after an attack is scheduled; the static flag makes Gui_controller.Update
		/// call FunCivilainKilled each frame and hides the gameplay buttons in OnGUI.
		/// </summary>
		void TimeStop()
		{
		Gui_controller.functioncall = true;

		}
		/// <summary>
		/// Plays the death clip on every human for the current goal count, whichever goal was
		/// reached; human needs at least goal.Length entries. StopSameLayer stops other clips on
		/// that layer.
		/// </summary>
		void animstop()
		{					//	following instructions to be called to stop the civilia on the destination


		if (goal.Length == 1) {
			human [0].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
		}
		if (goal.Length == 2) {
			human [1].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
			human [0].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
		}
		if (goal.Length == 3) {
			human [1].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
			human [0].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
			human [2].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
		}
		if (goal.Length == 4) {
			human [1].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
			human [0].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
			human [2].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
			human [3].animation.Play ("maleDeath03", PlayMode.StopSameLayer);
		}
		
		// bloodIns is static and never reset. The splatter spawns once per app
		// run, not once per scene.
		if (bloodIns) {
			// Loads the prefab by name from a Resources folder and clones it at the prefab's own
			// position.
			Instantiate(Resources.Load("Blood Splatter"));
			bloodIns=false;
		}
			
	}
}
