/*
 * Maps 2D points on a panel face to new positions after the panel is rotated, flipped, or measured
 * from another corner, where length bounds X and width bounds Y. Each method picks its formula by
 * face index, mostly treating faces 0/1, 2/3 and 4/5 in pairs. Each returns a new PointF and
 * leaves the input as it was.
 */
using System.Drawing;

namespace ModelX
{
	public class Coordinate
	{
		public static PointF Rotate180(PointF pf, float length, float width, int Face)
		{
			PointF result = default(PointF);
			// Faces 0 and 1 mirror both axes. Every other face, including values outside 0 to 5,
			// mirrors X only.
			if (Face == 0 || Face == 1)
			{
				result.X = length - pf.X;
				result.Y = width - pf.Y;
			}
			else
			{
				result.X = length - pf.X;
				result.Y = pf.Y;
			}
			return result;
		}

		/// <summary>
		/// For faces 0 and 1, X takes the old Y and Y becomes length minus the old X. With length
		/// 100, (10, 20) maps to (20, 90). Faces 2 and 3 return the point unchanged, and any other
		/// face mirrors X only.
		/// </summary>
		public static PointF Rotate90(PointF pf, float length, float width, int Face)
		{
			PointF result = default(PointF);
			if (Face == 0 || Face == 1)
			{
				result.X = pf.Y;
				result.Y = length - pf.X;
			}
			else if (Face == 2 || Face == 3)
			{
				result.X = pf.X;
				result.Y = pf.Y;
			}
			else
			{
				result.X = length - pf.X;
				result.Y = pf.Y;
			}
			return result;
		}

		/// <summary>
		/// A face index outside 0 to 5 matches no branch, so the method returns (0, 0).
		/// </summary>
		public static PointF TurnOver_Y(PointF pf, float length, float width, int Face)
		{
			PointF result = default(PointF);
			if (Face == 0 || Face == 1)
			{
				result.X = length - pf.X;
				result.Y = pf.Y;
			}
			else if (Face == 2 || Face == 3)
			{
				result.X = pf.X;
				result.Y = width - pf.Y;
			}
			else if (Face == 4 || Face == 5)
			{
				result.X = length - pf.X;
				result.Y = width - pf.Y;
			}
			return result;
		}

		/// <summary>
		/// As in TurnOver_Y, a face outside 0 to 5 yields (0, 0).
		/// </summary>
		public static PointF TurnOver_X(PointF pf, float length, float width, int Face)
		{
			PointF result = default(PointF);
			if (Face == 0 || Face == 1 || Face == 4 || Face == 5)
			{
				result.X = pf.X;
				result.Y = width - pf.Y;
			}
			else if (Face == 2 || Face == 3)
			{
				result.X = length - pf.X;
				result.Y = width - pf.Y;
			}
			return result;
		}

		/// <summary>
		/// The result starts as a copy of the input, so any face and origin pair with no branch
		/// returns the point unchanged, for example face 0 with origin 1. With face 0, origin 3,
		/// length 100 and width 50, the point (10, 20) maps to (90, 30).
		/// </summary>
		public static PointF ChangeOrigin(PointF pf, float length, float width, int Face, int Origin)
		{
			PointF result = default(PointF);
			result.X = pf.X;
			result.Y = pf.Y;
			if (Face == 0)
			{
				if (Origin == 2)
				{
					result.X = pf.X;
					result.Y = width - pf.Y;
				}
				else if (Origin == 3)
				{
					result.X = length - pf.X;
					result.Y = width - pf.Y;
				}
				else if (Origin == 4)
				{
					result.X = length - pf.X;
					result.Y = pf.Y;
				}
			}
			else if (Face == 1)
			{
				if (Origin == 1)
				{
					result.X = length - pf.X;
					result.Y = pf.Y;
				}
				else if (Origin == 2)
				{
					result.X = length - pf.X;
					result.Y = width - pf.Y;
				}
				else if (Origin == 3)
				{
					result.X = pf.X;
					result.Y = width - pf.Y;
				}
			}
			else if (Face == 2 || Face == 4)
			{
				if (Origin == 1)
				{
					result.X = pf.X;
					result.Y = width - pf.Y;
				}
				else if (Origin == 3)
				{
					result.X = length - pf.X;
					result.Y = pf.Y;
				}
				else if (Origin == 4)
				{
					result.X = length - pf.X;
					result.Y = width - pf.Y;
				}
			}
			else if (Face == 3 || Face == 5)
			{
				if (Origin == 1)
				{
					result.X = length - pf.X;
					result.Y = width - pf.Y;
				}
				else if (Origin == 2)
				{
					result.X = length - pf.X;
					result.Y = pf.Y;
				}
				else if (Origin == 4)
				{
					result.X = pf.X;
					result.Y = width - pf.Y;
				}
			}
			return result;
		}
	}
}
