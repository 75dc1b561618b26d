/*
 * A car-tagged collider entering this trigger plays the coin sound, adds one coin, then destroys
 * this object.
 */
using UnityEngine;

public class increasescore : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "car")
		{
			SoundManager.Instance.PlayCoinSound();
			Debug.Log("Coin-Detected! Tag=" + other.gameObject.tag);
			ScoreManager.Instance.gamecoins++;
			Destroy(gameObject);
		}
	}
}
