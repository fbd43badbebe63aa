/*
 * Spins the object at a random rate per axis, between -32 and 32 degrees per second, and picks new
 * rates every 5 to 10 seconds.
 */
using System;
using UnityEngine;


namespace RenderHeads.Media.AVProVideo.Demos
{
	[RequireComponent(typeof(Transform))]
	public class AutoRotate : MonoBehaviour
	{
		float x, y, z;
		float _timer;
		void Awake()
		{
			Randomise();
		}

		void Update()
		{
			this.transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);

			_timer -= Time.deltaTime;
			if (_timer <= 0f)
			{
				Randomise();
			}
		}

		void Randomise()
		{
			float range = 32f;
			x = UnityEngine.Random.Range(-range, range);
			y = UnityEngine.Random.Range(-range, range);
			z = UnityEngine.Random.Range(-range, range);
			_timer = UnityEngine.Random.Range(5f, 10f);
		}
	}
}
