/*
 * Loads the scene named by levelName when a press that began on this object is released; OnNoTouch
 * clears hover first, then click on the next untouched frame.
 */
using UnityEngine;

namespace Aldeno
{
	public class ChangeLevelOnTouchBehaviour : TouchableBehaviour
	{
		public string levelName;
		public bool hover;
		public bool click;

		private void OnTouchStart(Vector2 position)
		{
			hover = true;
			click = true;
		}

		private void OnTouch(Vector2 position)
		{
			hover = true;
		}
		
		private void OnTouchEnd(Vector2 position)
		{
			if (click && levelName != null)
			{
				Application.LoadLevel(levelName);
			}
		}

		private void OnNoTouch()
		{
			if (hover)
			{
				hover = false;
			}
			else
			{
				click = false;
			}
		}
	}

}
