/*
 * Runs the main menu scene through timed waits and checks its backdrop. Spawned cars drive, turn
 * their wheels and are removed, and the menu bike and camera advance over road pieces laid end to
 * end. Cars also spawn in a fixed rotation and change lane only when free.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class BackdropTests
{
	[Fact]
	public void CarsDriveAndGoWhileTheBikeRidesAndTheRoadIsLaid()
	{
		var play = new Play("MainMenu");
		play.Run("wait 1.5");
		GameObject car = Play.Find("CarB(Clone)");
		Transform wheel = Play.Find("FrontWheel").transform;
		Quaternion turned = wheel.rotation;
		play.Run("wait 1");
		// Speed in m/s times 3.6 gives km/h, so 30 to 120.5. NotEqual with precision 1 needs x to
		// round to something other than 0.0.
		Assert.InRange(car.rigidbody.velocity.magnitude * 3.6f, 30, 120.5f);
		Assert.NotEqual(0, car.transform.position.x, 1);
		Assert.True(car.GetComponent<Opponent_AI_Main>().wheels_[0].rpm > 0);
		Assert.NotEqual(turned, wheel.rotation);
		play.Run("wait 1");
		// A destroyed object converts to false, so the car must be gone 3.5 s after the scene
		// starts.
		Assert.False(car);

		play.Run("wait 6.5");
		float bike = Play.Find("MenuBike").transform.position.z;
		Assert.Equal(300, bike, 0);
		Assert.InRange(Play.Find("MainCamera").transform.position.z, bike - 6, bike);
		float[] roads = Engine.scene.Where(g => g.name.StartsWith("Road")).Select(g => g.transform.position.z).OrderBy(z => z).ToArray();
		// With the bike at 300, the last piece lies within one piece length (23.45) of 315, and
		// the first lies between 170 and 218.45.
		Assert.InRange(roads.Last(), bike - 5 + 20 - 23.45f, bike - 5 + 20 + 23.45f);
		Assert.InRange(roads.First(), bike - 5 - 125, bike - 5 - 100 + 23.45f);
		Assert.All(roads.Zip(roads.Skip(1)), p => Assert.Equal(23.44677f, p.Second - p.First, 2));
	}

	[Fact]
	public void CarsSpawnInTurnFromTheSecond()
	{
		var play = new Play("MainMenu");
		foreach (string name in new[] { "CarB", "CarC", "CarA", "CarB" })
		{
			play.Run("wait 2");
			Assert.Equal(name + "(Clone)", Engine.scene.Last(g => g.name.EndsWith("(Clone)") && g.name.StartsWith("Car")).name);
		}
	}

	[Fact]
	public void CarsChangeLaneOnlyWhereTheirRaysFindRoom()
	{
		var play = new Play("MainMenu");
		GameObject prefab = Play.Get<MainMenuSpawn>("Spawner").cars[0];
		GameObject Car(float x, float z) => (GameObject)Object.Instantiate(prefab, new Vector3(x, 0.5f, z), Quaternion.Euler(0, -90, 0));
		GameObject[] boxedIn = { Car(-3.5f, 1000), Car(0, 1000), Car(3.5f, 1000) };
		GameObject left = Car(-3.5f, 2000), right = Car(3.5f, 3000), middle = Car(0, 4000);
		play.Run("wait 1");
		Assert.Equal(new[] { -3.5f, 0, 3.5f }, boxedIn.Select(c => c.transform.position.x));
		Assert.InRange(left.transform.position.x, -3.4f, -1);
		Assert.InRange(right.transform.position.x, 1, 3.4f);
		// Only the three cars at z 1000 sit side by side. The lone middle car may move either way,
		// by 0.1 to 2.
		Assert.InRange(System.Math.Abs(middle.transform.position.x), 0.1f, 2);
	}
}
