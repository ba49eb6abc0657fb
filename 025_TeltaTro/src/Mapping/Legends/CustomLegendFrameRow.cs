using System;
using System.Runtime.Serialization;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;


namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Represents a row of legend swatches and text in a CustomLegendFrame
	/// </summary>
	[Serializable]
	public class CustomLegendFrameRow : ILegendRow, ISerializable
	{
		/// <summary>
		/// Works in two modes: standalone, holding its own style, label and visibility, or bound to
		/// a frame, where everything is read from and written to the frame's InternalLegend.
		/// </summary>
		CompositeStyle _style;
		string _label;
		CustomLegendFrame _frame = null;
		bool _visible = true;
		int _index = -1;

		/// <summary>
		/// Constructs a CustomLegendFrameRow
		/// </summary>
		/// <param name="style">The style which will be applied to the legend swatch(es)</param>
		/// <param name="label">The text to be shown next to the legend swatch(es)</param>
		public CustomLegendFrameRow(CompositeStyle style, string label)
		{
			if (style == null)
				throw new ArgumentNullException();
			_style = style;
			// Subscribes, but HandleStyleChanged does nothing until the row is bound to a frame.
			_style.Changed += new EventHandler(OnStyleChanged);
			_label = label;
		}

		internal CustomLegendFrameRow(CustomLegendFrame frame, int index)
		{
			_frame = frame;
			_frame.Regenerated += new EventHandler(OnFrameRegenerated);
			_index = index;
		}

		/// <summary>
		/// The Style property gets or sets the styles associated with a custom legend frame row. 
		/// </summary>
		public CompositeStyle Style
		{
			get
			{
				// A standalone row keeps the style it was built with; only a bound row refetches
				// after regeneration.
				if (_frame != null && _style == null)
				{
					mAllStyle allStyle = null;
					_frame.InternalLegend.GetAllStyle(_index, ref allStyle);
					_style = new CompositeStyle(allStyle);
					_style.Changed += new EventHandler(OnStyleChanged);
				}
				return _style;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();

				if (_style != null)
					_style.Changed -= this.OnStyleChanged;

				_style = value;
				_style.Changed += new EventHandler(OnStyleChanged);
				HandleStyleChanged();
			}
		}

		private void OnStyleChanged(object sender, System.EventArgs e)
		{
			HandleStyleChanged();
		}

		private void HandleStyleChanged()
		{
			if (_style != null && _frame != null)
			{
				mAllStyle allStyle = new mAllStyle();
				_style.GetmAllStyle(allStyle);

				_frame.InternalLegend.ManualStyle(_index, true);
				_frame.InternalLegend.SetAllStyle(_index, allStyle);
				_frame.SizeChanged = true;
				_frame.Invalidate();
				_frame.OnChanged();
			}
		}

		// When the frame is recalculated, the style will likely have changed
		// We need to reread it from the legend object and use the new one
		private void OnFrameRegenerated(object sender, EventArgs e)
		{
			_style = null;
		}

		/// <summary>
		/// Gets a value indicating whether the text has been changed manually.
		/// </summary>
		public bool Manual
		{
			get
			{
				// A standalone row always counts as manual because its text came from the caller.
				if (_frame != null)
					return _frame.InternalLegend.ManualLabel(_index);
				else
					return true;
			}
		}

		/// <summary>
		/// Gets or sets the text associated with the legend row.
		/// </summary>
		public string Text
		{
			get
			{
				if (_frame != null)
				{
					string s = "";
					this._frame.InternalLegend.GetLabel(_index, ref s);
					return s;
				}
				else
					return _label;
			}
			set
			{
				if (_frame != null)
				{
					this._frame.InternalLegend.SetLabel(_index, value);
					this._frame.InternalLegend.ManualLabel(_index, true);
					_frame.SizeChanged = true;
					_frame.Invalidate();
					_frame.OnChanged();
				}
				else
					_label = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if the legend row is visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				if (_frame != null)
					return _frame.InternalLegend.ShowLabel(_index);
				else
					return _visible;
			}
			set
			{
				if (_frame != null)
				{
					_frame.InternalLegend.ShowLabel(_index, value);
					_frame.InternalLegend.ManualVisible(_index, true);
					_frame.SizeChanged = true;
					_frame.Invalidate();
					_frame.OnChanged();
				}
				else
					_visible = value;
			}
		}

		/// <summary>
		/// Stores the state of the row in the serialization stream.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Stores the standalone fields; a bound row saves its own _label and _visible, not the
			// text and visibility held in the frame's legend.
			info.AddValue("Label", _label);
			info.AddValue("Style", Style);
			info.AddValue("Visible", _visible);
			info.AddValue("Index", _index);
			// On load the stream builds CustomLegendFrameRowDeserializer in place of the row.
			info.SetType(typeof(CustomLegendFrameRowDeserializer));
		}

		/// <summary>
		/// Restores the state of the row from the serialization stream.
		/// </summary>
		public void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			_label = info.GetString("Label");
			_style = (CompositeStyle)info.GetValue("Style", typeof(CompositeStyle));
			_visible = info.GetBoolean("Visible");
			_index = info.GetInt32("Index");
		}
	}
}
