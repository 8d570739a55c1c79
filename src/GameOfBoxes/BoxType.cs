/*
 * Enumerates the three box colours: yellow, blue and red.
 */
namespace GameOfBoxes {
	public enum BoxType {
		yellow,
		blue,
		red
	}
}
