/*
 * Holds the parts of a parsed camera clause as expression nodes: five single values and three
 * expression arrays, all null until a caller sets them through the properties. Gen hands the
 * object to a Target, whose overload for CameraClause does the output, so nothing here formats
 * text.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CameraClause
	{
		private Expression _zoom;
		private Expression _pitch;
		private Expression _roll;
		private Expression _yaw;
		private Expression _elevation;
		/// <summary>
		/// The array setters store the caller's array by reference, so changing its elements after
		/// setting them changes what Gen later sees.
		/// </summary>
		private Expression[] _position;
		private Expression[] _focalPoint;
		private Expression[] _orientation;

		public Expression Zoom
		{
			get 
			{ 
				return _zoom;
			}
			set
			{
				_zoom = value;
			}


		}

		public Expression Pitch
		{
			get 
			{ 
				return _pitch;
			}
			set
			{
				_pitch = value;
			}
		}

		public Expression Roll
		{
			get 
			{ 
				return _roll;
			}
			set
			{
				_roll = value;
			}
		}

		public Expression Yaw
		{
			get 
			{ 
				return _yaw;
			}
			set
			{
				_yaw = value;
			}
		}

		public Expression Elevation
		{
			get 
			{ 
				return _elevation;
			}
			set
			{
				_elevation = value;
			}
		}

		public Expression[] Position
		{
			get 
			{ 
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		public Expression[] FocalPoint
		{
			get 
			{ 
				return _focalPoint;
			}
			set 
			{
				_focalPoint = value;
			}
		}

		public Expression[] Orientation
		{
			get 
			{ 
				return _orientation;
			}
			set
			{
				_orientation = value;
			}
		}


		/// <summary>
		/// These assignments match the field defaults, so a target sees null for any part left
		/// unset.
		/// </summary>
		public CameraClause()
		{
            _zoom = null;
            _pitch = null;
            _roll = null;
            _yaw = null;
            _elevation = null;
            _position = null;
            _focalPoint = null;
            _orientation = null;
		}

		/// <summary>
		/// Overload resolution picks the Target method for CameraClause from the static type of
		/// this.
		/// </summary>
		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
