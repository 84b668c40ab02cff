/*
 * Walks a pedestrian toward its assigned Point with a navmesh agent and pauses it near the traffic
 * light. It removes itself when it arrives within 10 units of Point or when Point is gone.
 */
using UnityEngine;

public class People : MonoBehaviour {
	
	Animator animator;
	
	UnityEngine.AI.NavMeshAgent agent;
	
	public GameObject Point;

	private GameObject svet;

	public float dist;

	public bool ride;

	void Start () {
		animator = GetComponent<Animator>();

		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		
		svet = GameObject.FindWithTag ("Svetofor");
		
	}

	void Update () {

		if(Point)
		{
			if(Vector3.Distance(Point.transform.position, gameObject.transform.position) < 10)
			{
				Destroy(gameObject);
			}

			dist = Vector3.Distance(svet.transform.position, gameObject.transform.position);

			agent.destination = Point.transform.position;

			if(!ride){

			// Stops within 20 of the light when Reg is false or when Timer is under 800 (Timer -
			// 500 < 300); once a Ride trigger has set ride, this check is skipped.
			if((dist < 20) && !svet.GetComponent<Svetofor>().Reg || dist < 20 && (svet.GetComponent<Svetofor>().Timer - 500 < 300))
			{
				agent.Stop ();
			}
			else
			{
				agent.Resume();
			}
			}
			else
			{
				agent.Resume();
			}
			if (agent.velocity.magnitude > 2) {
				
				animator.SetBool ("walk", true);
				
			} else {
				
				animator.SetBool ("walk", false);
				
			}
		}
		else Destroy(gameObject);
	}
}
