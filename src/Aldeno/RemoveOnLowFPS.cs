/*
 * Destroys its object after eleven consecutive frames below fpsLimit; a static flag then destroys
 * each later instance as it awakes.
 */
using UnityEngine;

namespace Aldeno 
{
	public class RemoveOnLowFPS : MonoBehaviour
	{
		static bool lowFPSHit;
		public float fpsLimit = 28f;
		public int lowFpsCount;

		void Awake()
		{
			if (lowFPSHit)
			{
				Object.Destroy(gameObject);
			}
		}

		void Update()
		{
			if (1f/Time.deltaTime < fpsLimit)
			{
				lowFpsCount++;

				if (lowFpsCount > 10)
				{
					lowFPSHit = true;
					Object.Destroy(gameObject);
				}
			}
			else
			{
				lowFpsCount = 0;
			}
		}
	}

}
