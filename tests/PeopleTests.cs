/*
 * Xunit tests for the pedestrians that SpavnPeople spawns on the x 8 crossing line. They observe
 * pedestrians only from outside: tag "People", the Animator's "walk" bool, NavMeshAgent velocity
 * and the People component's Point and ride fields. Waiting means standing still within 20 of the
 * light. The tests check spawning at one point and heading to another, holding at the light until
 * Reg is set, and removal in the DestroyPeople zone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PeopleTests {
	static GameObject[] People() => GameObject.FindGameObjectsWithTag("People");
	static bool Walking(GameObject man) => man.GetComponent<Animator>().GetBool("walk");
	static bool Waiting(GameObject man) => Vector3.Distance(man.transform.position, GameObject.FindWithTag("Svetofor").transform.position) < 20 && man.GetComponent<UnityEngine.AI.NavMeshAgent>().velocity.magnitude == 0;

	[Fact]
	public void SpawnedPedestriansStandAtAPointAndWalkTowardAnother() {
		Play.Load(3);
		var points = Program.Find<SpavnPeople>("SpavnPeople").point;
		Assert.NotEmpty(People());
		foreach (GameObject man in People()) {
			// Each pedestrian must stand exactly on a spawn point and have one of the two points
			// as its target.
			Assert.Contains(points, p => p.transform.position.Equals(man.transform.position));
			Assert.Contains(man.GetComponent<People>().Point, points);
		}
		Assert.True(Program.Until(() => People().Any(Walking)));
		GameObject walker = People().First(Walking);
		Vector3 to = walker.GetComponent<People>().Point.transform.position;
		// A positive dot product means the velocity points toward the target rather than away from
		// it.
		Assert.True(Vector3.Dot(walker.GetComponent<UnityEngine.AI.NavMeshAgent>().velocity, to - walker.transform.position) > 0);
	}

	[Fact]
	public void PedestriansWaitAtTheLightUntilRegWithTimerFrom800AndWalkOnPastTheRideLine() {
		Play.Load(3);
		var svet = Program.Find<Svetofor>("Svetofor");
		Assert.True(Program.Until(() => People().Any(Waiting)));
		GameObject man = People().First(Waiting);
		Vector3 at = man.transform.position, to = man.GetComponent<People>().Point.transform.position;
		Engine.Frames(30);
		Assert.Equal(at, man.transform.position);
		Assert.False(Walking(man));
		Program.Find<Svet_Button>("Svet_Button").AcviveSvetofor();
		Engine.Frames(5);
		Assert.True(Walking(man));
		// The tests read Timer below 800 as the point where a waiting pedestrian has gone on, with
		// ride set.
		Program.Until(() => svet.Timer < 800);
		Assert.True(man && man.GetComponent<People>().ride && Walking(man));
		Vector3 last = at;
		// last keeps the final position read before the pedestrian is destroyed.
		Program.Until(() => { if (man) last = man.transform.position; return !man; });
		// It is removed 9 to 10 short of its target point, not on it.
		Assert.InRange(Vector3.Distance(last, to), 9, 10);
		Assert.True(Program.Until(() => People().Any(Waiting)));
		Assert.True(svet.Reg);
	}

	[Fact]
	public void TheDestroyPeopleZoneRemovesPedestrians() {
		Play.Load(2);
		GameObject man = People().First();
		man.transform.position = GameObject.Find("DestroyPeople").transform.position;
		Engine.Frame();
		// A destroyed GameObject compares as false in Unity, so this passes only if the zone
		// removed it within one frame.
		Assert.False(man);
	}
}
