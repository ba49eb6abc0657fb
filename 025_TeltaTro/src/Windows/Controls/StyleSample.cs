#pragma warning disable 1591

using System;
using System.Drawing;
using System.Threading;

using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Data; 
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Controls
{

	/// <summary>
	/// Displays examples of types of MapBasic styles.
	/// </summary>
	[System.ComponentModel.Designer(typeof(System.Windows.Forms.Design.ControlDesigner))] 
	[System.ComponentModel.Design.Serialization.DesignerSerializer("System.Windows.Forms.Design.ControlCodeDomSerializer, System.Design", typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	public class StyleSample : TeltaTro.Windows.Controls.MapControl
	{
		/// <summary>
		/// Occurs when the control has successfully changed size.
		/// </summary>
		[TeltaTro.Design.Description("TeltaTro.Mapping.StyleSample.SizeChangedComplete", "TeltaTro.CoreEngine.Resources.Strings", typeof(TeltaTro.Windows.Controls.StyleSample))]
		public event System.EventHandler SizeChangedComplete;

		/// <summary>
		/// Set true by the first Apply call; nothing else reads it, so the flag only records that a
		/// sample has been applied.
		/// </summary>
		private bool _bInitialized = false;

		/// <summary>
		/// Constructs a new instance of StyleSample.
		/// </summary>
		public StyleSample() : base(0)
		{
			// Non-earth 10 by 10 meter space used until the first resize, when UpdateSize rebuilds
			// it from the pixel size.
			CoordSys coordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys( CoordSysType.NonEarth,
				null, DistanceUnit.Meter, 0, 0,0,0, 0, 0, 0, 0, 0, new DRect(0, 0, 10, 10), null);
			// The interlocked counter gives every instance a distinct renderer name, such as
			// "stylesample1" then "stylesample2", even when controls are built on several threads.
			string name = GetNextName("stylesample");
			// Reading this.Handle here forces the window handle to be created before the renderer
			// is bound to it.
			TeltaTro.Mapping.FeatureRenderer fr = TeltaTro.Engine.Session.Current.MapFactory.CreateFeatureRenderer(name, name, this.Handle, this.Size, coordSys);

			InitMapControl(fr);

			// The sample background follows the system control colour so it blends into dialogs.
			this.Map.BackgroundBrush =(System.Drawing.SolidBrush)System.Drawing.SystemBrushes.Control;

			// we turn off change due to resize
			fr.SetView(coordSys.Bounds, coordSys);

			// Mouse tools and the wheel are switched off so the sample cannot be panned or zoomed
			// away from its fixed view.
			this.Tools.MiddleButtonTool = null;
			MouseWheelSupport mws = this.MouseWheelSupport;
			mws.MouseWheelBehavior = TeltaTro.Mapping.MouseWheelBehavior.None;
			// MouseWheelSupport is written back after editing, so a change made only to the local
			// copy would otherwise be lost.
			this.MouseWheelSupport = mws;
			if (this.Tools != null)
			{
				this.Tools.InfoTipsEnabled = false;
				this.Tools.LeftButtonTool = null;
			}
		}

		void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
		}
        
		#region Utility methods

		void InitFeatureRenderer()
		{
			if (_bInitialized == false)
			{
				_bInitialized = true;
			}
		}

		private static int _nameCounter = 0;
		static string GetNextName(string name)
		{
			return name + Interlocked.Increment(ref _nameCounter);
		}
		#endregion

		/// <summary>
		/// Apply a specified line style sample to the control, and update the sample.
		/// </summary>
		public void ApplyLineStyle(BaseLineStyle style)
		{
			InitFeatureRenderer();

			FeatureRenderer fr = this.Map as FeatureRenderer;
			if (fr != null)
			{
				// Each Apply call builds a fresh sample feature and replaces the previous one, so
				// only the last applied style is shown.
				Feature f = fr.LineSample(12, TeltaTro.Mapping.FeatureRenderer.LineSampleType.CrossedDiagonals);
				((CompositeStyle)f.Style).LineStyle = style;
				
				fr.Feature = f;
			}
		}

		/// <summary>
		/// Apply a specified area style sample to the control, and update the sample.
		/// </summary>
		public void ApplyAreaStyle(AreaStyle style)
		{
			InitFeatureRenderer();

			FeatureRenderer fr = this.Map as FeatureRenderer;
			if (fr != null)
			{
				Feature f = fr.AreaSample(12);
				((CompositeStyle)f.Style).AreaStyle = style;

				fr.Feature = f;
			}
		}

		/// <summary>
		/// Apply a specified interior style to the control as an area style, and update the sample.
		/// </summary>
		public void ApplyFillStyle(BaseInterior style)
		{
			InitFeatureRenderer();

			FeatureRenderer fr = this.Map as FeatureRenderer;
			if (fr != null)
			{
				// The fill is wrapped in an area style with a hollow border so that only the
				// interior is previewed.
				Feature f = fr.AreaSample(12);
				((CompositeStyle)f.Style).AreaStyle = new AreaStyle(StockStyles.HollowLineStyle(), style);

				fr.Feature = f;
			}
		}

		/// <summary>
		/// Apply a specified point style sample to the control, and update the sample.
		/// </summary>
		public void ApplySymbol(BasePointStyle style)
		{
			InitFeatureRenderer();

			FeatureRenderer fr = this.Map as FeatureRenderer;
			if (fr != null)
			{
				Feature f = fr.FontSymbolSample();
				((CompositeStyle)f.Style).SymbolStyle = style;

				fr.Feature = f;
			}
		}

		/// <summary>
		/// Apply a specified text style sample to the control, and update the sample.
		/// </summary>
		public void ApplySymbol(TextStyle style, string s)
		{
			InitFeatureRenderer();

			FeatureRenderer fr = this.Map as FeatureRenderer;
			if (fr != null)
			{
				Feature f = fr.TextSample(s);
				((CompositeStyle)f.Style).TextStyle = style;

				fr.Feature = f;
			}
		}

		/// <summary>
		/// Apply a specified text style sample to the control, and update the sample.
		/// </summary>
		public void ApplySymbol(TextStyle style, string s, double angle, 
			TeltaTro.Text.Alignment alignment, TeltaTro.Text.Spacing spacing)
		{
			InitFeatureRenderer();

			FeatureRenderer fr = this.Map as FeatureRenderer;
			if (fr != null)
			{
				// The style is passed to TextSample and is also assigned afterwards, so the
				// feature's composite style carries it either way.
				Feature f =fr.TextSample(s, angle, alignment, spacing, style);
				((CompositeStyle)f.Style).TextStyle = style;

				fr.Feature = f;
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			UpdateSize();
		}

		/// <summary>
		/// Raises the SizeChangedComplete event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected virtual void OnSizeChangedComplete(System.EventArgs e)
		{
			if (SizeChangedComplete != null)
			{
				SizeChangedComplete(this, e);
			}

		}


		protected void UpdateSize()
		{
			FeatureRenderer fr = this.Map as FeatureRenderer;
			if (fr != null)
			{
				CoordSys _coordSys = null;

				// With a zero width or height the view falls back to a 1 by 1 space, keeping the
				// bounds non-empty; a 200 by 100 control gets bounds of 0,0 to 200,100, one unit
				// per pixel.
				if ((Map.Size.Width>0)&&(Map.Size.Height>0))
					_coordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys( CoordSysType.NonEarth,
						null, DistanceUnit.Meter, 0, 0,0,0, 0, 0, 0, 0, 0, new DRect(0, 0, Map.Size.Width, Map.Size.Height), null);
				else
					_coordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys( CoordSysType.NonEarth,
						null, DistanceUnit.Meter, 0, 0,0,0, 0, 0, 0, 0, 0, new DRect(0, 0, 1, 1), null);

				// The renderer is reset to the new size before the view is set, so the view
				// applies to the resized surface.
				fr.Reset (Map.Size, _coordSys);

				// we turn off change due to resize
				fr.SetView(_coordSys.Bounds, _coordSys);

				// Raised only when the map is a FeatureRenderer; otherwise listeners are not told
				// about the resize.
				OnSizeChangedComplete( EventArgs.Empty );
			}

		}
	}
}
#pragma warning restore 1591
