/*
 * Moves a car along its local x axis and eases its speed toward a target each frame. A 50-unit ray
 * along local records any car it hits ahead. The car stops for that car or for the traffic light,
 * and any car it keeps touching is destroyed.
 */
using UnityEngine;

public class CarS : MonoBehaviour {

	public float speed;

	GameObject Svet;

	public Vector3 local;

	public Transform start;

	public Transform finis;

	public Transform _masina;

	public float dist;

	public float fin;

	public float rasto;

	public bool ride;

	public float dist2 = 3, izmen = 0.15f;

	void Start()
	{
		Svet = GameObject.FindWithTag("Svetofor");
		rasto = Svet.GetComponent<Svetofor>().distation;
	}

	void OnCollisionStay(Collision coll)
	{
		if(coll.gameObject.tag == "Car")
		{
			Destroy(coll.gameObject);
		}
	}

	void Update()
	{
		RaycastHit hit;
		
		Ray ray = new Ray(start.position,local);
		
		Debug.DrawRay(start.position, Vector3.right, Color.green);
		
		if (Physics.Raycast (ray,out hit, 50)) 
		{
			if(hit.collider.tag == "Car")
			{
				_masina = hit.transform;
			}
		}

		// Speed eases toward fin by the fraction izmen each frame: with izmen 0.15, speed 0 and
		// fin -1, speed goes to -0.15 and then to about -0.28.
		speed = Mathf.Lerp(speed, fin, izmen);

		gameObject.transform.Translate(speed, 0, 0);

		dist = Vector3.Distance(Svet.transform.position, gameObject.transform.position);

		fin = -1;

		if(_masina)
		dist2 = Vector3.Distance(_masina.position, gameObject.transform.position);
		else dist2 = 0;

		// The car stops (fin 0) when it has no ride flag from a Ride trigger, is within rasto of
		// the light and Reg is true, or when a car ahead is closer than 60; the && terms group
		// before the ||.
		if(!ride && (dist < rasto) && Svet.GetComponent<Svetofor>().Reg || (dist2 < 60 && dist2!= 0))
		fin = 0;
		else fin = -1;
	}
}
