/*
 * Adapts a layout form to the window and geometry-creation interfaces by acting on the form's
 * layout document. The geometry task factories pass this object as their feature container, so
 * whatever they build is added to the document's features in its coordinate system, with distances
 * typed from that system. The setters change page counts, page breaks, rulers and zoom directly on
 * the document.
 */
using System;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Windows.Application;
using TeltaTro.Styles;
using TeltaTro.Windows.Application;

namespace TeltaTro.MapBasic.Engine
{
	internal class LayoutWindow : ILayoutWindow, ICreateGeometryWindow, IFeatureGeometryContainer
	{
		private LayoutForm _form;
		/// <summary>
		/// Application object kept only to hand to frame tasks.
		/// </summary>
		private Application _miPro = null;

		public LayoutWindow(LayoutForm form, Application miPro)
		{
			_miPro = miPro;
			_form = form;

		}

		#region ILayoutWindow
		public void SetCenter(double x, double y)
		{
			_form.LayoutControl.LayoutDoc.Center = new DPoint(x, y);
		}
		public bool ExtentsToFit
		{
			set 
			{
				// The first feature's bounds seed the rectangle so the zero start does not enter
				// the union; with no features it stays at zero.
				bool isFirst = true;
				DRect rect = new DRect(0, 0, 0, 0);
                foreach (Feature feature in _form.LayoutControl.LayoutDoc.FeatureCollection)
                {
					if(isFirst)
					{
						rect = feature.Geometry.Bounds;
						isFirst = false;
						continue;
					}
					rect.MergeRects(feature.Geometry.Bounds);
				}
	    
				// Only the far edges x2 and y2 are used, so the page grid is counted from the
				// origin. Adding 0.5 before rounding counts a part page as a page, e.g. x2 of 12 over
				// a page width of 8.5 is 1.41, plus 0.5 is 1.91, which rounds to 2 pages; empty
				// bounds still get one page.
				_form.LayoutControl.LayoutDoc.WidthInPages	= Math.Max(1, (int)Math.Round((rect.x2 / _form.LayoutControl.LayoutDoc.PageWidth + 0.5), 0));
				_form.LayoutControl.LayoutDoc.HeightInPages	= Math.Max(1, (int)Math.Round((rect.y2 / _form.LayoutControl.LayoutDoc.PageHeight + 0.5), 0));
				// Invalidates the whole control area so the new page grid is drawn.
				LRect	r	= new LRect(0,0,_form.LayoutControl.Width,_form.LayoutControl.Height);

				_form.LayoutControl.LayoutDoc.Window.Invalidate(ref r,false);
			}
		}

		public int PagesAcross
		{
			set 
			{
				_form.LayoutControl.LayoutDoc.WidthInPages = value;
			}
		}
		public int PagesDown
		{
			set 
			{
				_form.LayoutControl.LayoutDoc.HeightInPages = value;
			}
		}
		public bool ShowPagebreaks
		{
			set 
			{
				_form.LayoutControl.LayoutDoc.ShowPageBreaks = value;
			}
		}
		public FrameContents FrameContents
		{
			set {}
		}
		public bool ShowRuler
		{
			set 
			{
				_form.LayoutControl.LayoutDoc.Rulers = value;
			}
		}
		public bool ZoomToFit
		{
			set 
			{
				_form.LayoutControl.LayoutDoc.ViewEntire();
			}
		}
		public double ZoomPercent
		{
			set 
			{
				// The percentage is divided by 100 into a distance in inches, e.g. 150 becomes 1.5
				// inches.
				_form.LayoutControl.LayoutDoc.Zoom = new Distance(value/100, DistanceUnit.Inch);
			}
		}

		public ICreateArcTask CreateCreateArcTask()
		{
			return new CreateArcTask(this);
		}

		public ICreateCollectionTask CreateCreateCollectionTask()
		{
			return new CreateCollectionTask(this);
		}
		
		public ICreateEllipseTask CreateCreateEllipseTask()
		{
			return new CreateEllipseTask(this);
		}

		/// <summary>
		/// Unlike the other factories, frames are created from the form and the application object
		/// rather than from this container.
		/// </summary>
		public ICreateFrameTask CreateCreateFrameTask()
		{
			return new CreateFrameTask(_form, _miPro);
		}

		/// <summary>
		/// Line and polyline creation share CreatePlineTask.
		/// </summary>
		public ICreateLineTask CreateCreateLineTask()
		{
			return new CreatePlineTask(this);
		}

		public ICreateMultiPointTask CreateCreateMultiPointTask()
		{
			return new CreateMultiPointTask(this);
		}

		public ICreatePlineTask CreateCreatePlineTask()
		{
			return new CreatePlineTask(this);
		}
		
		/// <summary>
		/// Point creation uses the multipoint task.
		/// </summary>
		public ICreatePointTask CreateCreatePointTask()
		{
			return new CreateMultiPointTask(this);
		}

		public ICreateRectTask CreateCreateRectTask()
		{
			return new CreateRectTask(this);
		}

		public ICreateRegionTask CreateCreateRegionTask()
		{
			return new CreateRegionTask(this);
		}

		public ICreateRoundRectTask CreateCreateRoundRectTask()
		{
			return new CreateRoundRectTask(this);
		}

		public ICreateTextTask CreateCreateTextTask()
		{
			return new CreateTextTask(this);
		}
		#endregion

		#region IFeatureGeometryContainer
		public CoordSys FeatureCoordSys
		{
			get {return _form.LayoutControl.LayoutDoc.FeatureCoordSys;}
		}

		public void AddFeature(FeatureGeometry feature, Style style)
		{
			_form.LayoutControl.LayoutDoc.Features.Add(feature, style);
		}

        /// <summary>
        /// Text is built for the layout document at its paper scale.
        /// </summary>
        public LegacyText CreateText(DRect bounds, string caption, double angle, TeltaTro.Styles.Font font)
        {
            return TeltaTro.Text.TextFactory.CreateLayoutText(_form.LayoutControl.LayoutDoc, _form.LayoutControl.LayoutDoc.PaperScale, bounds, caption, angle, font);
        }

		/// <summary>
		/// Non-earth coordinate systems measure distances as Cartesian, all others as spherical.
		/// </summary>
		public DistanceType DistanceType
		{
			get 
			{
				if(FeatureCoordSys.Type == CoordSysType.NonEarth)
					return DistanceType.Cartesian;
				return DistanceType.Spherical;
			}
		}
	
		public DistanceUnit DistanceUnit
		{
			get {return FeatureCoordSys.Units;}
		}
		#endregion
	}

}
