/*
 * Gives this object's animator one random playback speed at start, between minspeed and maxspeed.
 */
using UnityEngine;

public class humananimationcontroll : MonoBehaviour
{
	public Animator anim;

	public float minspeed = 1f;

	public float maxspeed = 2.66f;

	private void Start()
	{
		anim = GetComponent<Animator>();
		anim = GetComponent<Animator>();
		anim.speed = Random.Range(minspeed, maxspeed);
	}

	private void Update()
	{
	}
}
