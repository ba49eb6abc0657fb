using System;

namespace TeltaTro.MapBasic.Engine
{
	/// <summary>
	/// The hidden options that an individual value theme has no setting for: as with the chart themes,
	/// every member throws NotSupportedException.
	/// </summary>
	public partial class CreateValuesThemeTask
	{
		public int Distribution
		{
			set { throw new NotSupportedException(); }
		}

		public string QuantileExpression
		{
			set { throw new NotSupportedException(); }
		}

		public bool Inflect
		{
			set { throw new NotSupportedException(); }
		}

		public int InflectionIndex
		{
			set { throw new NotSupportedException(); }
		}

		public IBinStyle InflectionStyle
		{
			get { throw new NotSupportedException(); }
		}

		public double Round
		{
			set { throw new NotSupportedException(); }
		}

		public int SpreadByPart
		{
			set { throw new NotSupportedException(); }
		}

		public double Max
		{
			set { throw new NotSupportedException(); }
		}
	}

	/// <summary>
	/// Max sizes the charts of bar and pie themes; a ranged theme has no setting for it.
	/// </summary>
	public partial class CreateRangedThemeTask
	{
		public double Max
		{
			set { throw new NotSupportedException(); }
		}
	}
}
