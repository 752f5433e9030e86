namespace WelnoTor
{
	/// <summary>
	/// Box2D
	///	  Represents a 2 dimensional Box
	/// </summary>
	public struct Box2D
	{
		private Point2D _min;
		private Point2D _max;

		/// <summary>
		/// Corners (min.X, max.Y) and (max.X, min.Y); every writer of _min or _max must refresh
		/// them.
		/// </summary>
		private Point2D p10, p01;
		/// <summary>
		/// A default box has _IsSet false, so the first expand takes its bounds outright instead of
		/// merging them with (0,0).
		/// </summary>
		private bool _IsSet;

		public Box2D( Point2D p1, Point2D p2 )
		{
			// Min and Max are applied per axis, so the corners come out ordered whichever way
			// round p1 and p2 are given.
			_min = Point2D.Min( p1, p2 );
			_max = Point2D.Max( p1, p2 );
			p01 = new Point2D( _min.X , _max.Y ); // 4 Points of Box
			p10 = new Point2D( _max.X, _min.Y );
			_IsSet = true;
		}

		public Box2D( double x1, double y1, double x2, double y2 )
			: this( new Point2D( x1, y1 ), new Point2D( x2, y2 ) )
		{
		}

		public Box2D( Point2D p1, Point2D p2,  Point2D p3)
		{
			_min = Point2D.Min( p1, p2 );
			_min = Point2D.Min( _min, p3 );

			_max = Point2D.Max( p1, p2 );
			_max = Point2D.Max( _max, p3 );
			p01 = new Point2D( _min.X, _max.Y ); // 4 Points of Box
			p10 = new Point2D( _max.X, _min.Y );
			_IsSet = true;
		}


		public void expand( Box2D b )
		{
			if ( !_IsSet )
			{
				_min = b.Min;
				_max = b.Max;
				p01 = new Point2D( _min.X, _max.Y ); // 4 Points of Box
				p10 = new Point2D( _max.X, _min.Y );
				_IsSet = true;
			}
			else
			{
				_min = Point2D.Min( _min, b.Min );
				_max = Point2D.Max( _max, b.Max );
				// Both corners are rebuilt from the new bounds, so getPosition stays consistent
				// after growing the box.
				p01.setCoord( _min.X, _max.Y );
				p10.setCoord( _max.X, _min.Y );
			}
		}

		public static Box2D operator+ ( Box2D b, Point2D p )
		{
			// b is a struct copy, so the left operand of + is not changed; only the returned box
			// grows.
			b.expand( p );
			return b;
		}

		public void expand( Point2D p )
		{
			if ( !_IsSet )
			{
				_min = p;
				_max = p;
				p01 = new Point2D( _min.X, _max.Y ); // 4 Points of Box
				p10 = new Point2D( _max.X, _min.Y );
				_IsSet = true;
			}
			else
			{
				_min = Point2D.Min( _min, p );
				_max = Point2D.Max( _max, p );
				p01.setCoord( _min.X, _max.Y );
				p10.setCoord( _max.X, _min.Y );
			}
		}

		public void expand( double x, double y )
		{
			expand( new Point2D( x, y ) );
		}

		/// <summary>
		/// Expands the box around its center by the given factor
		/// </summary>
		public Box2D ExpandBox( double factor )
		{
			// Calculate Change in Length
			double dx = ( Width * factor - Width ) / 2;
			double dy = ( Height * factor - Height ) / 2;
			// Update Point
			Min = new Point2D( _min.X - dx, _min.Y - dy );
			Max = new Point2D( _max.X + dx, _max.Y + dy );
			// Returns a copy, and this box is also modified in place.
			return this;
		}

		/// <summary>
		/// The tolerance values account for the
		/// loss of precision during the serialization
		/// deserialization process
		/// </summary>
		public bool isContaining( Point2D p )
		{
			if ( p.X < _min.X - 1e-06 || p.X > _max.X + 1e-06 )
				return false;
			if ( p.Y < _min.Y - 1e-06 || p.Y > _max.Y + 1e-06 )
				return false;
			return true;
		}

		public bool isContaining( Box2D b )
		{
			return  isContaining( b.Min ) && isContaining( b.Max ) ;
		}

		public enum Outcode
		{
			None = 0, //00000
			Right = 0x1, //00001
			Left = 0x2, //00010
			Bottom = 0x4, //00100
			Top = 0x8, //01000
		}
	
		public int getOutCode( Point2D p )
		{
			// Top/Bottom and Left/Right flags can combine, so a point above and to the right gives
			// 0x9.
			int OutCode = (int)Outcode.None; // initialised as being inside of clip window
			if ( p.Y > _max.Y + 1e-06 ) // to the top of clip window
				OutCode |= (int)Outcode.Top;
			if ( p.Y < _min.Y - 1e-06 ) // to the bottom of clip window
				OutCode |= (int)Outcode.Bottom;
			if ( p.X > _max.X + 1e-06 ) // to the right of clip window
				OutCode |= (int)Outcode.Right;
			if ( p.X < _min.X - 1e-06 ) // to the left of clip window
				OutCode |= (int)Outcode.Left;
			return OutCode;
		}

		public double Height
		{
			get { return _max.Y - _min.Y; }
		}
		public double Width
		{
			get { return _max.X - _min.X; }
		}
		public Point2D getPosition(int i)
		{
			switch (i)
			{
				case 0: return _min;
				case 1: return p10;
				case 2: return _max;
				case 3: return p01;
				// An index outside 0..3 gives a default point instead of throwing.
				default: return new Point2D();
			}
		}

    public Point2D Min
    {
      get
      {
        return _min;
      }
      set
      {
        _min = value;
				p01.setCoord( _min.X, _max.Y );
				p10.setCoord( _max.X, _min.Y );
			}
    }
    public Point2D Max
		{
			get
			{
				return _max;
			}
			set
			{
				_max = value;
				p01.setCoord( _min.X, _max.Y );
				p10.setCoord( _max.X, _min.Y );
			}
		}
		public double XMin
		{
			get
			{
				return _min.X;
			}
		}
		public double YMin
		{
			get
			{
				return _min.Y;
			}
		}

		public double XMax
		{
			get
			{
				return _max.X;
			}
		}
		public double YMax
		{
			get
			{
				return _max.Y;
			}
		}
		public bool IsSet
		{
			get
			{
				return _IsSet;
			}
		}

		/// <summary>
		/// Returns the Center of the Box
		/// </summary>
		public Point2D Center
		{
			get
			{
				return new Point2D( ( _min.X + _max.X ) / 2, ( _min.Y + _max.Y ) / 2 );
			}
		}

		public bool isStrictContaining( Point2D p )
		{
			// The tolerance is subtracted here, so points within 1e-06 of an edge count as
			// outside, the opposite of isContaining.
			if ( p.X < _min.X + 1e-06 || p.X > _max.X - 1e-06 )
				return false;
			if ( p.Y < _min.Y + 1e-06 || p.Y > _max.Y - 1e-06 )
				return false;
			return true;
		}

		public bool isStrictContaining( Box2D b )
		{
			return isStrictContaining( b.Min ) && isStrictContaining( b.Max );
		}

		public bool isDisjunct( Box2D b )
		{
			return ( _min.X > b.Max.X + 1e-06
				|| _min.Y > b.Max.Y + 1e-06
				|| b.Min.X > _max.X + 1e-06
				|| b.Min.Y > _max.Y + 1e-06 );
		}

		/// <summary>
		/// Check wether boxes touch.
		/// </summary>
		public bool IsTouching( Box2D b )
		{
			// Only corners 0 to 2 are tested, so the corner at index 3 is never checked.
			for ( int i = 0; i < 3; ++i )
			{
				// Testing both directions catches the case where either box holds a corner of the
				// other.
				if ( isContaining( b.getPosition(i) ) || b.isContaining( getPosition( i ) ) )
					return true;
			}
			return false;
		}

	}
}
