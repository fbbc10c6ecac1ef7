/*
 * Turns touches and left-mouse input into OnTouchStart, OnTouch, OnTouchEnd and OnNoTouch messages
 * sent to this object, for subclasses and sibling components to handle. Unless fullScreen is set,
 * only input whose main-camera ray hits the sprite's bounds counts. With fullScreen set, or with
 * no sprite renderer, input anywhere counts. Mouse input is read only on frames without touches,
 * and OnNoTouch fires on each frame where none of the other messages was sent.
 */
using UnityEngine;

namespace Aldeno
{
	public class TouchableBehaviour : MonoBehaviour
	{
		public SpriteRenderer spriteRenderer;
		public bool fullScreen;
		public bool acceptsMouseClick = true;

		private void Start()
		{
			// Falls back to this object's own renderer; if there is none, Update treats input as
			// full-screen.
			if (spriteRenderer == null)
			{
				spriteRenderer = GetComponent<SpriteRenderer>();
			}
		}

		private void Update()
		{
			// Cleared by any message sent this frame, so input that misses the bounds still leads
			// to OnNoTouch.
			bool isNotTouching = true;
			if (!fullScreen && spriteRenderer != null)
			{
				Bounds bounds = spriteRenderer.bounds;
				
				// Each touch sends its own message, so two fingers on the sprite give two messages
				// in one frame.
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					
					if (bounds.IntersectRay(ray))
					{
						switch (touch.phase)
						{
						case TouchPhase.Began:
							SendMessage ("OnTouchStart", touch.position, SendMessageOptions.DontRequireReceiver);
							isNotTouching = false;
							break;
						case TouchPhase.Ended:
							SendMessage ("OnTouchEnd", touch.position, SendMessageOptions.DontRequireReceiver);
							isNotTouching = false;
							break;
						// Moved, Stationary and Canceled phases are all reported as OnTouch.
						default:
							SendMessage("OnTouch", touch.position, SendMessageOptions.DontRequireReceiver);
							isNotTouching = false;
							break;
						}
					}
				}
				
				// Mouse only support when no touch is clicked
				if (acceptsMouseClick && Input.touchCount == 0)
				{
					if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
					{
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						
						if (bounds.IntersectRay(ray))
						{
							// Release is checked first, so a press and release within one frame is
							// reported only as OnTouchEnd.
							if (Input.GetMouseButtonUp(0))
							{
								SendMessage ("OnTouchEnd", new Vector2(Input.mousePosition.x, Input.mousePosition.y), SendMessageOptions.DontRequireReceiver);
								isNotTouching = false;
							}
							else if (Input.GetMouseButtonDown(0))
							{
								SendMessage ("OnTouchStart", new Vector2(Input.mousePosition.x, Input.mousePosition.y), SendMessageOptions.DontRequireReceiver);
								isNotTouching = false;
							}
							else
							{
								SendMessage ("OnTouch", new Vector2(Input.mousePosition.x, Input.mousePosition.y), SendMessageOptions.DontRequireReceiver);
								isNotTouching = false;
							}
						}
					}
				}
			}
			else
			{
				// Same phase mapping as above, without the bounds test.
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					
					switch (touch.phase)
					{
					case TouchPhase.Began:
						SendMessage ("OnTouchStart", touch.position, SendMessageOptions.DontRequireReceiver);
						isNotTouching = false;
						break;
					case TouchPhase.Ended:
						SendMessage ("OnTouchEnd", touch.position, SendMessageOptions.DontRequireReceiver);
						isNotTouching = false;
						break;
					default:
						SendMessage("OnTouch", touch.position, SendMessageOptions.DontRequireReceiver);
						isNotTouching = false;
						break;
					}
				}
				
				// Mouse only support when no touch is clicked
				if (acceptsMouseClick && Input.touchCount == 0)
				{
					if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
					{
						if (Input.GetMouseButtonUp(0))
						{
							SendMessage ("OnTouchEnd", new Vector2(Input.mousePosition.x, Input.mousePosition.y), SendMessageOptions.DontRequireReceiver);
							isNotTouching = false;
						}
						else if (Input.GetMouseButtonDown(0))
						{
							SendMessage ("OnTouchStart", new Vector2(Input.mousePosition.x, Input.mousePosition.y), SendMessageOptions.DontRequireReceiver);
							isNotTouching = false;
						}
						else
						{
							SendMessage ("OnTouch", new Vector2(Input.mousePosition.x, Input.mousePosition.y), SendMessageOptions.DontRequireReceiver);
							isNotTouching = false;
						}

					}
				}
			}

			if (isNotTouching)
			{
				// Sent with a null argument, so receivers declare OnNoTouch without parameters.
				SendMessage ("OnNoTouch", null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

}
