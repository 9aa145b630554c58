/*
 * Small mutable integer holders (Point, Size, IntRect) marked Serializable, with private
 * SerializeField backing fields so Unity stores them while code uses the lowercase properties.
 * IntRect stores position and size and derives its edges, center, start, end and size from them.
 * These derived getters return new objects, so changing a returned Point or Size does not move the
 * rectangle.
 */
using System;
using UnityEngine;

[Serializable]
public class Point
{
	[SerializeField]
	private int _x;

	[SerializeField]
	private int _y;

	/// <summary>
	/// Copies the two values, so the new Point shares no state with source; a null source throws.
	/// </summary>
	public Point(Point source)
	{
		this._x = source.x;
		this._y = source.y;
	}

	public Point(int x, int y)
	{
		this._x = x;
		this._y = y;
	}

	public int x
	{
		get
		{
			return this._x;
		}
		set
		{
			this._x = value;
		}
	}

	public int y
	{
		get
		{
			return this._y;
		}
		set
		{
			this._y = value;
		}
	}
}

[Serializable]
public class Size
{
	[SerializeField]
	private int _w;

	[SerializeField]
	private int _h;

	public Size(Size source)
	{
		this._w = source.w;
		this._h = source.h;
	}

	public Size(int w, int h)
	{
		this._w = w;
		this._h = h;
	}

	public int w
	{
		get
		{
			return this._w;
		}
		set
		{
			this._w = value;
		}
	}

	public int h
	{
		get
		{
			return this._h;
		}
		set
		{
			this._h = value;
		}
	}
}

[Serializable]
public class IntRect
{
	[SerializeField]
	private int _x;

	[SerializeField]
	private int _y;

	[SerializeField]
	private int _w;

	[SerializeField]
	private int _h;

	public IntRect(IntRect source)
	{
		this._x = source.x;
		this._y = source.y;
		this._w = source.w;
		this._h = source.h;
	}

	public IntRect(int left, int top, int width, int height)
	{
		this._x = left;
		this._y = top;
		this._w = width;
		this._h = height;
	}

	public int x
	{
		get
		{
			return this._x;
		}
		set
		{
			this._x = value;
		}
	}

	public int y
	{
		get
		{
			return this._y;
		}
		set
		{
			this._y = value;
		}
	}

	public int w
	{
		get
		{
			return this._w;
		}
		set
		{
			this._w = value;
		}
	}

	public int h
	{
		get
		{
			return this._h;
		}
		set
		{
			this._h = value;
		}
	}

	/// <summary>
	/// Setting xMax keeps x and changes the width: x 10 with xMax set to 30 gives w 20.
	/// </summary>
	public int xMax
	{
		get
		{
			return this._x + this._w;
		}
		set
		{
			this._w = value - this._x;
		}
	}

	public int xMin
	{
		get
		{
			return this._x;
		}
		set
		{
			this._x = value;
		}
	}

	public int yMax
	{
		get
		{
			return this._y + this.h;
		}
		set
		{
			this.h = value - this._y;
		}
	}

	public int yMin
	{
		get
		{
			return this._y;
		}
		set
		{
			this._y = value;
		}
	}

	/// <summary>
	/// Uses integer division: x 0 with width 5 gives center x 2. Setting center x to 10 with width
	/// 5 moves x to 8 and keeps the size.
	/// </summary>
	public Point center
	{
		get
		{
			return new Point(this.xMin + this._w / 2, this.yMin + this.h / 2);
		}
		set
		{
			this.xMin = value.x - this._w / 2;
			this.yMin = value.y - this.h / 2;
		}
	}

	public Point start
	{
		get
		{
			return new Point(this._x, this._y);
		}
		set
		{
			this._x = value.x;
			this._y = value.y;
		}
	}

	public Point end
	{
		get
		{
			return new Point(this.xMax, this.yMax);
		}
		set
		{
			this.xMax = value.x;
			this.yMax = value.y;
		}
	}

	public Size size
	{
		get
		{
			return new Size(this._w, this.h);
		}
		set
		{
			this._w = value.w;
			this.h = value.h;
		}
	}

	/// <summary>
	/// Converts edges to position and size: (2, 3, 7, 9) gives width 5 and height 6.
	/// </summary>
	public static IntRect MinMaxRect(int left, int top, int right, int bottom)
	{
		return new IntRect(left, top, right - left, bottom - top);
	}

	/// <summary>
	/// Both edges count as inside: the rect (0, 0, 10, 10) contains (10, 10).
	/// </summary>
	public bool Contains(Point point)
	{
		return point.x >= this._x && point.y >= this._y && point.x <= this.xMax && point.y <= this.yMax;
	}

	public bool Contains(int x, int y)
	{
		return x >= this._x && y >= this._y && x <= this.xMax && y <= this.yMax;
	}

	public void Set(int left, int top, int width, int height)
	{
		this._x = left;
		this._y = top;
		this._w = width;
		this._h = height;
	}
}
