/*
 * MbEngine keeps engine-wide distance, area and paper units and a coordinate system, and maps
 * window handles and window numbers onto the application's document forms. Front-window lookups
 * walk forms in Z-order through DocumentFormZOrderEnumerator, optionally filtered to BrowserForm,
 * LayoutForm or MapForm, while window numbers and counts walk them in creation order. Unit setters
 * turn keywords into enum values and getters return abbreviations. Forms that are found are
 * wrapped in BrowserWindow, LayoutWindow or MapWindow objects, and the map and task objects
 * receive this engine.
 */
using System;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Windows;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Application;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout.Windows.Application;

namespace TeltaTro.MapBasic.Engine
{
	/// <summary>
	/// A class that implements the IMBEngine.
	/// </summary>
	public class MbEngine : IMbEngine
	{
		private CoordSys _coordSys;
		private TeltaTro.Windows.Application.Application _miPro = null;

		/// <summary>
		/// Typed as object because it may hold either a PaperUnit or a DistanceUnit, depending on
		/// which parse succeeded in ValidatePaperUnit.
		/// </summary>
		private object _paperUnit = TeltaTro.Geometry.PaperUnit.Inches;
		private DistanceUnit _distanceUnit = DistanceUnit.Mile;
		private AreaUnit _areaUnit = AreaUnit.SquareMile;

		public MbEngine(TeltaTro.Windows.Application.Application miPro)
		{
			_miPro = miPro;
			// The default engine coordinate system is built from the keyword string
			// "teltatro:coordsys 1,0".
			_coordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys("teltatro:coordsys 1,0");
		}

		/// <summary>
		/// Paper-unit keywords are tried first and distance-unit keywords second, so a keyword both
		/// parsers accept becomes a PaperUnit. InvalidPaperUnitException is raised only when both
		/// parsers throw ArgumentException.
		/// </summary>
		internal object ValidatePaperUnit(string value)
		{
			try
			{
				return CoordSys.PaperUnitFromKeyword(value);
			}
			catch (ArgumentException)
			{
				try
				{
					return CoordSys.DistanceUnitFromKeyword(value);
				}
				catch (ArgumentException)
				{
					throw new InvalidPaperUnitException(value);
				}
			}
		}

		internal DistanceUnit ValidateDistanceUnit(string value)
		{
			try
			{
				return CoordSys.DistanceUnitFromKeyword(value);
			}
			catch (ArgumentException)
			{
				// The parser's ArgumentException becomes the engine's
				// InvalidDistanceUnitException, which carries the rejected text.
				throw new InvalidDistanceUnitException(value);
			}
		}

		internal TeltaTro.Windows.Application.Application MIPro
		{
			get
			{
				return _miPro;
			}
		}

		internal object PaperUnit
		{
			get
			{
				return _paperUnit;
			}
		}

		public IntPtr FrontWindow
		{
			get
			{
				// With no type filter, the first item is the active document form, or the next one
				// in Z-order if the active form is of the excluded type. If there is none,
				// IntPtr.Zero is returned.
				DocumentFormZOrderEnumerator en = new DocumentFormZOrderEnumerator(_miPro);
				if (en.MoveNext())
				{
					return en.Current.Handle;
				}
				return IntPtr.Zero;
			}
		}

		public IntPtr WindowID(int windowNum)
		{
			// if the windowNum is 0 then get the front window
			int nWindowNum = Math.Abs(windowNum);
			// A negative number is taken by its absolute value, so -2 and 2 name the same window,
			// and 0 means the front window.
			if (nWindowNum == 0)
			{
				return this.FrontWindow;
			}
			// else iterate n windows to get the actual window number
			DocumentFormCreationOrderEnumerator en = new DocumentFormCreationOrderEnumerator(_miPro);
			// Advancing n times lands on the nth form in creation order; for example, windowNum 3
			// calls MoveNext three times and returns the third form. If the forms run out first,
			// InvalidWindowNumber is thrown with the absolute number.
			for (int i = 0; i < nWindowNum; i++)
			{
				if (!en.MoveNext())
				{
					throw new InvalidWindowNumber(nWindowNum);
				}
			}
			// return the window
			return en.Current.Handle;
		}

		public int NumWindows
		{
			get
			{
				// Counts every form the creation-order enumerator yields, so excluded forms are
				// left out, matching the numbering WindowID uses.
				DocumentFormCreationOrderEnumerator en = new DocumentFormCreationOrderEnumerator(_miPro);
				int nCount = 0;

				while (en.MoveNext())
				{
					nCount++;
				}
				return nCount;
			}
		}

		internal DistanceUnit DistanceUnit
		{
			get
			{
				return _distanceUnit;
			}
		}

		#region IMBEngine Members

		string IMbEngine.DistanceUnit
		{
			get
			{
				return CoordSys.DistanceUnitAbbreviation(_distanceUnit);
			}
			set
			{
				_distanceUnit = ValidateDistanceUnit(value);
			}
		}

		string IMbEngine.AreaUnit
		{
			get
			{
				return CoordSys.AreaUnitAbbreviation(_areaUnit);
			}
			set
			{
				// The keyword goes straight to AreaUnitFromKeyword, with no engine-specific
				// exception around it.
				_areaUnit = CoordSys.AreaUnitFromKeyword(value);
			}
		}

		string IMbEngine.PaperUnit
		{
			get
			{
				// Returns the abbreviation for whichever enum ValidatePaperUnit stored, and null
				// only if the field holds neither type.
				if (_paperUnit is DistanceUnit)
				{
					return CoordSys.DistanceUnitAbbreviation((DistanceUnit)_paperUnit);
				}
				if (_paperUnit is TeltaTro.Geometry.PaperUnit)
				{
					return CoordSys.PaperUnitAbbreviation((TeltaTro.Geometry.PaperUnit)_paperUnit);
				}
				return null;
			}
			set
			{
				_paperUnit = ValidatePaperUnit(value);
			}
		}

		public CoordSys CoordSys
		{
			get
			{
				return _coordSys;
			}
			set
			{
				_coordSys = value;
			}
		}

		#region CreateBrowseTask

		IBrowseTask IMbEngine.CreateBrowseTask(string tableToBrowse)
		{
			Table table;
			// The table is looked up by name in the session catalog, and a null result becomes
			// InvalidTableException.
			table = TeltaTro.Engine.Session.Current.Catalog[tableToBrowse];
			if (table == null)
			{
				throw new InvalidTableException(tableToBrowse);
			}
			return new BrowseTask(this, table);
		}

		#endregion

		public IBrowserWindow GetFrontBrowserWindow()
		{
			// The filter compares exact runtime types, so a subclass of BrowserForm is skipped.
			DocumentFormZOrderEnumerator en = new DocumentFormZOrderEnumerator(_miPro, typeof(BrowserForm));
			if (en.MoveNext())
			{
				return new BrowserWindow(en.Current as BrowserForm);
			}
			return null;
		}

		public IBrowserWindow GetBrowserWindow(IntPtr windowID)
		{
			// The result is null both when no form has the handle and when the form found is not a
			// BrowserForm.
			BrowserForm bf = DocumentFormUtilities.FromHandle(windowID, _miPro.WindowManager) as BrowserForm;
			if (bf == null)
			{
				return null;
			}
			return new BrowserWindow(bf);
		}


		#region CreateLayoutTask

		public ILayoutTask CreateLayoutTask()
		{
			return new LayoutTask(this);
		}

		#endregion

		public ILayoutWindow GetFrontLayoutWindow()
		{
			DocumentFormZOrderEnumerator en = new DocumentFormZOrderEnumerator(_miPro, typeof(LayoutForm));
			if (en.MoveNext())
			{
				return new LayoutWindow(en.Current as LayoutForm, this._miPro);
			}
			return null;
		}

		public ILayoutWindow GetLayoutWindow(IntPtr windowID)
		{
			LayoutForm lf = DocumentFormUtilities.FromHandle(windowID, _miPro.WindowManager) as LayoutForm;
			if (lf == null)
			{
				return null;
			}
			return new LayoutWindow(lf, this._miPro);
		}

		#region CreateMapTask

		public IMapTask CreateMapTask(UITable[] tables, string title)
		{
			return new MapTask(this, tables, title);
		}

		#endregion

		public IMapWindow GetFrontMapWindow()
		{
			DocumentFormZOrderEnumerator en = new DocumentFormZOrderEnumerator(_miPro, typeof(MapForm));
			if (en.MoveNext())
			{
				return new MapWindow(en.Current as MapForm, this);
			}
			return null;
		}

		public IMapWindow GetMapWindow(IntPtr windowID)
		{
			MapForm mf = DocumentFormUtilities.FromHandle(windowID, _miPro.WindowManager) as MapForm;
			if (mf == null)
			{
				return null;
			}
			return new MapWindow(mf, this);
		}
		#endregion

		#region FrontWindow()

		/// <summary>
		/// This method is used to retrieve a FrameWorkWindow for the front Most document.
		/// </summary>
		public object GetFrontWindow()
		{
			// Only the first form in Z-order is examined. If it is none of the three form types,
			// null is returned without looking further back.
			DocumentFormZOrderEnumerator en = new DocumentFormZOrderEnumerator(_miPro);
			if (en.MoveNext())
			{
				BrowserForm bf = en.Current as BrowserForm;
				if (bf != null)
				{
					return new BrowserWindow(bf);
				}
				LayoutForm lf = en.Current as LayoutForm;
				if (lf != null)
				{
					return new LayoutWindow(lf, this._miPro);
				}
				MapForm mf = en.Current as MapForm;
				if (mf != null)
				{
					return new MapWindow(mf, this);
				}
			}
			return null;
		}

		#endregion
		#region Print()
		public void Print(string argument)
		{
			// Writes the argument to standard output.
			System.Console.WriteLine(argument);
		}
		#endregion
	}
}
