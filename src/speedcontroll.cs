/*
 * Randomly mirrors this object, gives its animator a random speed, and moves it forward each frame
 * at ten times that speed.
 */
using UnityEngine;

public class speedcontroll : MonoBehaviour
{
	public Animator animator;

	public bool killed;

	public float minspeed = 1f;

	public float maxspeed = 2.66f;

	public float animSpeed = 1f;

	public float movingSpeed = 10f;

	public bool alive = true;

	private void Start()
	{
		if (Random.Range(0, 100) < 50)
		{
			transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		}
		animSpeed = Random.Range(minspeed, maxspeed);
		// Keeps movement matched to the animation, e.g. animSpeed 2 gives 20 units per second.
		movingSpeed = animSpeed * 10f;
		animator.speed = animSpeed;
	}

	private void Update()
	{
		transform.Translate(new Vector3(0f, 0f, 1f) * movingSpeed * Time.deltaTime);
	}
}
