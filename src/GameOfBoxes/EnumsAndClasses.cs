/*
 * Declares an empty class with no fields or methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace GameOfBoxes
{
	public class EnumsAndClasses 
	{

	}
}
