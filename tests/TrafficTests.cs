using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests {
	/// <summary>
	/// Cars are told apart by lane: z is 5 for the car that starts at x 150 and heads toward
	/// negative x, and -5 for the one that starts at -150.
	/// </summary>
	static GameObject[] Cars(float lane) => GameObject.FindGameObjectsWithTag("Car").Where(c => c.transform.position.z == lane).ToArray();

	[Fact]
	public void SpawnedCarsStandAtTheirSpawnersAndDriveTheirWay() {
		Play.Load(2);
		GameObject west = Cars(5).Single(), east = Cars(-5).Single();
		Assert.Equal(150, west.transform.position.x);
		Assert.Equal(-150, east.transform.position.x);
		Assert.Equal(new Vector3(-1, 0, 0), west.GetComponent<CarS>().local);
		Assert.Equal(new Vector3(1, 0, 0), east.GetComponent<CarS>().local);
		Engine.Frames(60);
		Assert.InRange(west.transform.position.x, 90, 140);
		Assert.InRange(east.transform.position.x, -140, -90);
	}

	[Fact]
	public void CarsStopForRegUnlessPastTheRideLineAndQueueBehindACarAhead() {
		Play.Load(3);
		var svet = Program.Find<Svetofor>("Svetofor");
		GameObject first = Cars(5).Single();
		// The light is only switched after the first car has passed the ride line, so that car
		// must keep driving under Reg while the cars behind it stop.
		Program.Until(() => first.GetComponent<CarS>().ride);
		Program.Find<Svet_Button>("Svet_Button").AcviveSvetofor();
		Engine.Frames(400);
		Assert.True(svet.Reg);
		Assert.True(first.transform.position.x < -100);
		GameObject second = Cars(5)[1], third = Cars(5)[2];
		float stop = second.transform.position.x, queued = third.transform.position.x;
		Assert.InRange(Vector3.Distance(second.transform.position, svet.transform.position), 25, svet.distation);
		Assert.InRange(queued - stop, 4, 60);
		Program.Until(() => !svet.Reg);
		// The second car must not have moved at all while Reg held, down to the exact float.
		Assert.Equal(stop, second.transform.position.x);
		Engine.Frames(120);
		Assert.True(second.transform.position.x < stop - 20);
		Assert.True(third.transform.position.x < queued - 20);
	}

	[Fact]
	public void CarsThatTouchRemoveEachOther() {
		Play.Load(2);
		Engine.Frames(200);
		// The copy is placed 3 units ahead in the same lane, close enough that the two cars
		// overlap at once; two frames give the contact handling, and the destroys that follow it,
		// time to run.
		GameObject west = Cars(5).Single(), other = Object.Instantiate(west);
		other.transform.position = west.transform.position + new Vector3(3, 0, 0);
		Engine.Frames(2);
		Assert.False(west);
		Assert.False(other);
	}
}
