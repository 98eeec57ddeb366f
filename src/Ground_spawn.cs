using UnityEngine;

public class Ground_spawn : MonoBehaviour {

	public float length;//地板长度

	/// <summary>
	/// Lays a copy of the floor prefab i tile lengths ahead of this spawn point, with the prefab's rotation.
	/// </summary>
	public void Spawn_floor(GameObject floor, int i)
	{
		GameObject.Instantiate (floor, transform.position + new Vector3 (0, 0, length * i), floor.transform.rotation);
	}
}
