/*
 * Defines a component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class offaudio : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
