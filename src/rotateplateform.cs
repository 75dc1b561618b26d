/*
 * Rotates this object around its local Y axis by rotatespeed degrees per second.
 */
using UnityEngine;

public class rotateplateform : MonoBehaviour
{
	public float rotatespeed = 2f;

	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(0f, rotatespeed * Time.deltaTime, 0f);
	}
}
