// Stand-in for the Unity engine (UnityEngine.Rect): a real rectangle given by its lower-left corner
// (x, y) and its size.
using System;

namespace UnityEngine
{
	public struct Rect : IEquatable<Rect>
	{
		float left, bottom, w, h;

		public Rect(float x, float y, float width, float height)
		{
			left = x;
			bottom = y;
			w = width;
			h = height;
		}

		public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax)
		{
			return new Rect(xmin, ymin, xmax - xmin, ymax - ymin);
		}

		public float x { get { return left; } }
		public float y { get { return bottom; } }
		public float width { get { return w; } }
		public float height { get { return h; } }

		// Moving a lower edge keeps the opposite edge where it is.
		public float xMin { get { return left; } set { w += left - value; left = value; } }
		public float yMin { get { return bottom; } set { h += bottom - value; bottom = value; } }
		public float xMax { get { return left + w; } set { w = value - left; } }
		public float yMax { get { return bottom + h; } set { h = value - bottom; } }

		// Inside: on or after the lower edges and before the upper ones.
		public bool Contains(Vector2 point)
		{
			return point.x >= left && point.x < left + w && point.y >= bottom && point.y < bottom + h;
		}

		public bool Equals(Rect other)
		{
			return left.Equals(other.left) && bottom.Equals(other.bottom) && w.Equals(other.w) && h.Equals(other.h);
		}

		public override bool Equals(object other) { return other is Rect && Equals((Rect)other); }
		public override int GetHashCode() { return HashCode.Combine(left, bottom, w, h); }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}, {1}, {2} x {3})", left, bottom, w, h);
		}
	}
}
