/*
 * Base for tasks that manage a document window. The constructor registers the form with the
 * application's window manager. The IWindowTask members then size, position, maximize, minimize,
 * show or close it. Sizes and positions come in as paper or distance units, in the engine's
 * default unit or a named one. They are converted to pixels using the DPI of the form's MDI
 * parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Base class for window tasks.
  /// 
  /// Window tasks implement behavior dealing with window operations such as:
  /// Maximize, Mimimize, Resize, Reposition.
  /// 
  /// Note, all input values follow the MapBasic convention by which window positions 
  /// and sizes are specified in paper units. See MapBasic steup() for more details.
  /// </summary>
  public class WindowTask : IWindowTask
  {
    MbEngine _engine = null;
    TeltaTro.Windows.Framework.DocumentForm _form = null;
    public WindowTask(MbEngine engine, TeltaTro.Windows.Framework.DocumentForm windowForm)
    {
      _engine = engine;
      _form = windowForm;
      // The form is registered as soon as the task is created, before Execute shows it.
      _engine.MIPro.WindowManager.RegisterDocumentForm(Form);
    }

    protected TeltaTro.Windows.Framework.DocumentForm Form
    {
      get
      {
        return _form;
      }
    }

    /// <summary>
    /// The unit must be a DistanceUnit or a PaperUnit, because any other type fails the cast. The
    /// value is converted to inches, multiplied by DPI, truncated, and raised to at least 1. For
    /// example, 2 inches at 96 DPI gives 192, and 0.001 inches gives 1.
    /// </summary>
    private static int GetPixelValue(double value, object unit, double dpi)
    {
      if( unit is DistanceUnit )
      {
        return Math.Max((int) (CoordSys.ConvertDistanceUnits(DistanceUnit.Inch, value, (DistanceUnit) unit) * dpi), 1);
      }
      return Math.Max((int) (CoordSys.ConvertPaperUnits(PaperUnit.Inch, value, (PaperUnit) unit) * dpi), 1);
    }


    // IWindowTask
    void IWindowTask.SetWidth(double width)
    {
      SetWidth(width, _engine.PaperUnit);
    }

    void IWindowTask.SetWidth(double width, string unit)
    {
      // The unit name is resolved by the engine first, so the private overload receives a unit
      // object and not a string.
      SetWidth(width, _engine.ValidatePaperUnit(unit));
    }

    private void SetWidth(double width, object unit)
    {
      // DPI is read from the MDI parent's graphics, so the form must have an MDI parent when this
      // is called.
      using (Graphics g = ((Form) Form).MdiParent.CreateGraphics())
      {
        Form.Width = GetPixelValue(width, unit, g.DpiX);
      }
    }

    void IWindowTask.SetHeight(double height)
    {
      SetHeight(height, _engine.PaperUnit);
    }

    void IWindowTask.SetHeight(double height, string unit)
    {
      SetHeight(height, _engine.ValidatePaperUnit(unit));
    }

    private void SetHeight(double height, Object unit)
    {
      using (Graphics g = ((Form) Form).MdiParent.CreateGraphics())
      {
        Form.Height = GetPixelValue(height, unit, g.DpiY);
      }
    }

    void IWindowTask.SetPosition(double x, double y)
    {
      SetPosition(x, y, _engine.PaperUnit);
    }

    void IWindowTask.SetPosition(double x, double y, string unit)
    {
      SetPosition(x, y, _engine.ValidatePaperUnit(unit));
    }

    private void SetPosition(double x, double y, object unit)
    {
      // StartPosition is set to Manual so that WinForms uses the assigned Location when the form
      // is shown.
      using (Graphics g = ((Form) Form).MdiParent.CreateGraphics())
      {
        ((Form) Form).StartPosition = FormStartPosition.Manual;
        Form.Location = new System.Drawing.Point(GetPixelValue(x, unit, g.DpiX), GetPixelValue(y, unit, g.DpiY));
      }
    }

    void IWindowTask.Maximize()
    {
      // Tabbed MDI is turned off before the window state changes, and it stays off afterwards.
      if(_engine.MIPro.WindowManager.TabbedMdi)
      {
        _engine.MIPro.WindowManager.TabbedMdi = false;
      }
      ((Form) Form).WindowState = FormWindowState.Maximized;
    }

    void IWindowTask.Minimize()
    {
      if(_engine.MIPro.WindowManager.TabbedMdi)
      {
        _engine.MIPro.WindowManager.TabbedMdi = false;
      }
      ((Form) Form).WindowState = FormWindowState.Minimized;    
    }
    /// <summary>
    /// Showing is left for last, so size and position calls made earlier apply before the window
    /// appears.
    /// </summary>
    virtual public void Execute()
    {
      Form.Show();
    }
    
    void IWindowTask.Abort()
    {
      ((Form) Form).Close();
    }  
  }
}
