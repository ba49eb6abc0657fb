using System;
using System.Drawing;
using System.Threading;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A button whose image is a sample of the style it is given: an area, line, symbol or text
	/// style, drawn by the engine.
	/// </summary>
	public class StyleSampleBitmapButton : CustomBitmapButton, System.ComponentModel.ISupportInitialize
	{
		private bool _initializing;
		private Func<FeatureRenderer, Feature> _pendingSample;
		private static int _nameCounter;
		private AreaStyle _areaStyle;
		private BaseLineStyle _lineStyle;
		private BasePointStyle _symbolStyle;
		private TextStyle _textStyle;

		public AreaStyle AreaStyle
		{
			get { return _areaStyle; }
			set { _areaStyle = value; ShowSample(fr => { Feature f = fr.AreaSample(4); ((CompositeStyle)f.Style).AreaStyle = value; return f; }); }
		}

		public BaseLineStyle LineStyle
		{
			get { return _lineStyle; }
			set { _lineStyle = value; ShowSample(fr => { Feature f = fr.LineSample(4, FeatureRenderer.LineSampleType.Horizontal); ((CompositeStyle)f.Style).LineStyle = value; return f; }); }
		}

		public BasePointStyle SymbolStyle
		{
			get { return _symbolStyle; }
			set { _symbolStyle = value; ShowSample(fr => { Feature f = fr.FontSymbolSample(); ((CompositeStyle)f.Style).SymbolStyle = value; return f; }); }
		}

		public TextStyle TextStyle
		{
			get { return _textStyle; }
			set { _textStyle = value; ShowSample(fr => { Feature f = fr.TextSample("AaBbCc"); ((CompositeStyle)f.Style).TextStyle = value; return f; }); }
		}

		/// <summary>
		/// Draws the sample feature in the button's size (less its border) and shows it as the image.
		/// </summary>
		public void BeginInit()
		{
			_initializing = true;
		}

		/// <summary>Draws the sample of a style set while the button was being initialized.</summary>
		public void EndInit()
		{
			_initializing = false;
			if (_pendingSample != null)
				ShowSample(_pendingSample);
			_pendingSample = null;
		}

		private void ShowSample(Func<FeatureRenderer, Feature> sample)
		{
			if (_initializing)
			{
				_pendingSample = sample;
				return;
			}
			int width = Math.Max(1, Width - 6), height = Math.Max(1, Height - 6);
			CoordSys csys = Session.Current.CoordSysFactory.CreateCoordSys(CoordSysType.NonEarth, null, DistanceUnit.Meter,
				0, 0, 0, 0, 0, 0, 0, 0, 0, new DRect(0, 0, width, height), null);
			string name = "stylesamplebutton" + Interlocked.Increment(ref _nameCounter);
			FeatureRenderer fr = Session.Current.MapFactory.CreateFeatureRenderer(name, name, IntPtr.Zero, new Size(width, height), csys);
			fr.SetView(csys.Bounds, csys);
			fr.Feature = sample(fr);
			using (MapExport export = new MapExport(fr))
			{
				export.ExportSize = new ExportSize(width, height, 96);
				Image = export.Export();
			}
		}
	}
}
