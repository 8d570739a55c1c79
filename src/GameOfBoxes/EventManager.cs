/*
 * Static pause and unpause events any script can subscribe to; GamePaused and GameUnPaused raise
 * them.
 */
using UnityEngine;

namespace GameOfBoxes
{
	public class EventManager : MonoBehaviour
	{ 
		public delegate void gamePausedAction();
		public static event gamePausedAction OnGamePaused;

		public delegate void gameUnPausedAction();
		public static event gameUnPausedAction OnGameUnPaused;

		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public static void GamePaused()
		{
			// Skipped with no subscribers, since invoking a null event throws.
			if(OnGamePaused != null)
			{
				OnGamePaused();
			}
		}

		public static void GameUnPaused()
		{
			if(OnGameUnPaused != null)
			{
				OnGameUnPaused();
			}
		}
	}
}
