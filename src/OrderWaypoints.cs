using UnityEngine;

//This script is added to a empty gameobject in the scene, wich ties all of the
//waypoints to each other. Without the ordering the script, the monster would not know
//where the next Waypoint is. IT NEEDS TO BE ADDED TO THE WP GAMEOBJECT FOR IT TO WORK.
public class OrderWaypoints : MonoBehaviour
{
	private void Start()
	{
		Order(this);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Runs in Start, so neighbour links are not yet set while other objects' Awake runs.
	/// </summary>
	public static void Order(OrderWaypoints myTarget)
	{
		//Places each wp at a index in a array
		Waypoint[] array = myTarget.GetComponentsInChildren<Waypoint>();

		//For each wp in array, assign its "neighboor" next and previous
		//The modulos operator let's us calculate where the next wp is from. 
		//(i+1)%array.Length causes the index to wrap around 8 goes to 0 as exampled in the assigment.

		for (int i = 0; i < array.Length; i++)
		{
			//Assigns the next waypoint
			array[i].nextWaypoint = array[((i + 1) % array.Length)];

			//Assigns the previous waypoint since you can't get the previous one with modulos
			array[i].previousWaypoint = array[(((i + array.Length) - 1) % array.Length)];

			//Just an extra to make the hierarchy view more understandable of which wp is which
			string suffix = string.Empty;
			if (array[i] is WaypointEat)
			{
				suffix = " (Eat)";
			}
			else if (array[i] is WaypointSleep)
			{
				suffix = " (Sleep)";
			}

			// Renames children using a 1-based index.
			array[i].name = "Waypoint " + (i + 1) + suffix;
		}
	}
}
