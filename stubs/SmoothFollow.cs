// Stand-in for the camera-follow script of Unity's standard assets, written from its callers: keeps the
// camera height above its target and distance behind it along z, at its own x.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate()
	{
		transform.position = new Vector3 (transform.position.x, target.position.y + height, target.position.z - distance);
	}
}
