using System;

namespace TeltaTro.Raster
{
	/// <summary>
	/// Contains the coordinate and value for a single cell of grid data. This
	/// is the data type which is given to <see cref="GridReader.ReadGridCell(TeltaTro.Raster.GridReadOption)"/>.
	/// You may use this type in a manner similar to that of a <see cref="TeltaTro.Geometry.DPoint"/>.
	/// </summary>
	/// <example>
	/// GridCell gc = new GridCell(10, 10, 500);
	/// if(gc == new GridCell(10, 10, 500))
	/// {
	/// 	// dostuff()
	/// }
	/// </example>
	/// <msdn-id>61245</msdn-id>
	/// <remarks>Supports GridCell instead of DPoint to avoid confusion with projected coordinates in a point.</remarks>
	public struct GridCell
	{
		private int _x;
		private int _y;
		private double _value;

		/// <summary>
		/// Gets and sets the X value.
		/// </summary>
		/// <msdn-id>61246</msdn-id>	
		public int Column
		{
			get
			{
				return (_x);
			}

			set
			{
				_x  = value;
			}
		}

		/// <summary>
		/// Gets and set the Y value. 
		/// </summary>
		/// <msdn-id>61247</msdn-id>	
		public int Row
		{
			get
			{
				return (_y);
			}
			set
			{
				_y  = value;
			}
		}

		/// <summary>
		/// Gets and sets the cell value.
		/// </summary>
		/// <msdn-id>61248</msdn-id>	
		public double Value
		{
			get
			{
				return (_value);
			}

			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Allows for construction of GridCells. Parameters are X, Y, Value
		/// </summary>
		/// <param name="column">The cell's column.</param>
		/// <param name="row">The cell's row.</param>
		/// <param name="value">The value of the GridCell.</param>
		public GridCell(int column, int row, double value)
		{
			_x = column;
			_y = row;
			_value = value;
		}

		///<inheritdoc/>
		public override bool Equals(object obj)
		{
			// A tolerance applies only to Value; Column and Row must match exactly.
			if(obj is GridCell)
			{
				GridCell cell = (GridCell) obj;
				
				if(this.Column != cell.Column)
				{
					return false;
				}
	
				if(this.Row != cell.Row)
				{
					return false;
				}
				
				// Uses a relatively small tolerance value since the raster engine data exists as single-precision doubles.
                
				if (UtilityWrapper.mDouble.Compare(this.Value, cell.Value, UtilityWrapper.mDouble.Precision.DBL_TOLERANCE_SINGLE) != 0)
				{
					return false;
				}
				return true;
		    }
		    return false;
		}

		///<inheritdoc/>
		public static bool operator == (GridCell lhs,GridCell rhs)
		{
			return lhs.Equals(rhs);
		}

		///<inheritdoc/>
		public static bool operator != (GridCell lhs,GridCell rhs)
		{
			return !(lhs.Equals(rhs));
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// Value is left out of the hash, because cells equal within tolerance must still hash
			// the same.
			return (this.Column.GetHashCode() ^ this.Row.GetHashCode());
		}
	}		
}
