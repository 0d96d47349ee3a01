// Plain stand-in for Vectrosity (VectorLine), written from the scripts' calls.
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous }
	public enum Joins { Weld }

	/// <summary>
	/// A line through the caller's own points array, with one colour per segment; only the
	/// segments from minDrawIndex to maxDrawIndex are drawn. Drawing itself is the renderer's
	/// part and is left out.
	/// </summary>
	public class VectorLine
	{
		public Vector2[] points2;
		readonly Color[] colors;
		public int minDrawIndex;
		public int maxDrawIndex;

		public VectorLine(string name, Vector2[] points, Color[] colors, Material material, float width, LineType lineType, Joins joins)
		{
			points2 = points;
			this.colors = (Color[])colors.Clone();
		}

		public void SetColor(Color color, int index) { colors[index] = color; }
		public Color GetColor(int index) { return colors[index]; }
		public void Draw() { }

		public static void Destroy(ref VectorLine line) { line = null; }
		public static void SetCamera() { }
	}
}
