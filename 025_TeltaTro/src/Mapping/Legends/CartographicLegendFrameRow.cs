using System;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Represents a row in a CartographicLegendFrame.
	/// </summary>
	public sealed class CartographicLegendFrameRow : ILegendRow
	{
		#region Implementation

		/// <summary>
		/// A view over one label index of the frame's InternalLegend; the row holds no text or
		/// visibility of its own.
		/// </summary>
		CartographicLegendFrame _frame = null;
		CompositeStyle _style = null;
		internal int _index = -1;

		internal CartographicLegendFrameRow(CartographicLegendFrame frame, int index)
		{
			_index = index;
			_frame = frame;
			// Row objects subscribe here and never unsubscribe, so the frame keeps every row it
			// handed out alive.
			_frame.Regenerated += new EventHandler(OnFrameRegenerated);
		}

		/// <summary>
		/// Gets a value indicating whether the text has been changed manually.
		/// </summary>
		public bool Manual
		{
			get
			{
				return _frame.InternalLegend.ManualLabel(_index);
			}
		}

		/// <summary>
		/// Gets or sets the text associated with the legend row.
		/// </summary>
		public string Text
		{
			get
			{
				string s = "";
				this._frame.InternalLegend.GetLabel(_index, ref s);
				return s;
			}
			set
			{
				this._frame.InternalLegend.SetLabel(_index, value);
				// Marking the label as manual keeps the edited text when the frame is rebuilt.
				this._frame.InternalLegend.ManualLabel(_index, true);
				_frame.SizeChanged = true;
				_frame.Invalidate();
				_frame.OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if the legend row is visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				return _frame.InternalLegend.ShowLabel(_index);
			}
			set
			{
				_frame.InternalLegend.ShowLabel(_index, value);
				// Marks visibility as manual so that a regenerated frame keeps this choice.
				_frame.InternalLegend.ManualVisible(_index, true);
				_frame.SizeChanged = true;
				_frame.Invalidate();
				_frame.OnChanged();
			}
		}

		#endregion

		private void OnStyleChanged(object sender, System.EventArgs e)
		{
			HandleStyleChanged();
		}

		private void HandleStyleChanged()
		{
			if (_style != null)
			{
				// Copies the composite style into the legend and marks it manual so the frame
				// shows it and keeps it after regeneration.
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
			// Drops the cached style so the next read picks up the regenerated one from the
			// legend.
			_style = null;
		}

		/// <summary>
		/// The Style property gets or sets the styles associated with a cartographic legend frame row. 
		/// </summary>
		public CompositeStyle Style
		{
			get
			{
				// Read the styles from the legend only when they are not cached
				if (_style == null)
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

				// Detach from the old style so its later changes no longer write into this row.
				if (_style != null)
					_style.Changed -= this.OnStyleChanged;

				_style = value;
				_style.Changed += new EventHandler(OnStyleChanged);
				HandleStyleChanged();
			}
		}
	}
}
