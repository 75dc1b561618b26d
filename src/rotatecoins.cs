using UnityEngine;

public class rotatecoins : MonoBehaviour
{
	public float rotatespeed = 2f;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
