/*
 * Destroys the whole hierarchy of anything that collides with this object, except objects tagged
 * road, grass or garuge.
 */
using UnityEngine;

public class wall : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag != "road" && col.gameObject.tag != "grass" && col.gameObject.tag != "garuge")
		{
			Destroy(col.transform.root.gameObject);
		}
	}
}
