/*
 * Pushes the assigned rigidbody along this object's local right axis every frame.
 */
using UnityEngine;

public class addforce : MonoBehaviour
{
	public Rigidbody rb;

	public float power = 1000;

	private void Start()
	{
	}

	private void Update()
	{
		rb.AddForce(gameObject.transform.right * power * Time.deltaTime, ForceMode.Impulse);
	}
}
