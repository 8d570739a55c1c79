/*
 * At start, snaps this object to an edge or corner of the main orthographic camera, shifted by
 * xOffset and yOffset.
 */
using UnityEngine;

namespace angrybird
{
	public class CamSideScript : MonoBehaviour
	{
		public ScreenEdge screenEdge;
		public float yOffset, xOffset;
		public enum ScreenEdge
		{
			LEFT,
			RIGHT,
			TOP,
			BOTTOM,
			TOPLEFT,
			TOPRIGHT,
			BOTTOMRIGHT,
			BOTTOMLEFT
		}

		// Use this for initialization
		void Start ()
		{
			Vector3 newPosition = Vector3.zero;
			Camera cam = Camera.main;
			// Half the height is orthographicSize and half the width is aspect times that. For
			// example, size 5 at 16:9 puts RIGHT at x = 8.89 + xOffset. Only TOP and BOTTOM add
			// the camera's position and take its z; the other cases measure from the origin and
			// leave z at 0.
			switch (screenEdge) {
			case ScreenEdge.RIGHT:
				newPosition.x = cam.aspect * cam.orthographicSize + xOffset;
				// LEFT and RIGHT keep the object's current y, while the corners replace both axes.
				newPosition.y = transform.position.y;
				break;
			case ScreenEdge.TOP:
				newPosition.y = cam.orthographicSize + yOffset + cam.transform.position.y;
				newPosition.x = transform.position.x + cam.transform.position.x;
				newPosition.z = cam.transform.position.z;
				break;

			case ScreenEdge.LEFT:
				newPosition.x = -cam.aspect * cam.orthographicSize + xOffset;
				newPosition.y = transform.position.y;
				break;
			case ScreenEdge.BOTTOM:
				newPosition.y = -cam.orthographicSize + yOffset + cam.transform.position.y;
				newPosition.x = transform.position.x + cam.transform.position.x;
				newPosition.z = cam.transform.position.z;
				break;

			case ScreenEdge.TOPLEFT:
				newPosition.x = -cam.aspect * cam.orthographicSize + xOffset;
				newPosition.y = cam.orthographicSize + yOffset;
				break;
			case ScreenEdge.TOPRIGHT:
				newPosition.x = cam.aspect * cam.orthographicSize + xOffset;
				newPosition.y = cam.orthographicSize + yOffset;
				break;
			case ScreenEdge.BOTTOMRIGHT:
				
				newPosition.x = cam.aspect * cam.orthographicSize + xOffset;
				newPosition.y = - cam.orthographicSize + yOffset;
				break;
			case ScreenEdge.BOTTOMLEFT:
				newPosition.x = -cam.aspect*cam.orthographicSize+ xOffset;
				newPosition.y = -cam.orthographicSize +yOffset;
				break;
			}
			transform.position = newPosition;
		}
	}
}
