/*
 * Sends OnButtonClick to its own object when a press that began on it ends; click survives one
 * untouched frame and is cleared on the second.
 */
using UnityEngine;

namespace Aldeno
{
	public class TouchableButtonBehaviour : TouchableBehaviour
	{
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
			if (click)
			{
				SendMessage("OnButtonClick");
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
