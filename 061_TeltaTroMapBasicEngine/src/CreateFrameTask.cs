/*
 * Embeds the contents of another open document window into a layout as a frame. The caller sets
 * the bounds and the contents window title, then calls Execute. Execute searches the application's
 * document windows by title, wraps a browser or map window in a matching layout port, and embeds
 * it at the bounds. If no window matches, or the window is neither a browser nor a map, an empty
 * frame is embedded.
 */
using TeltaTro.Windows.Framework;
using TeltaTro.Browser;
using TeltaTro.Geometry;
using TeltaTro.Layout.Windows;

namespace TeltaTro.MapBasic.Engine
{
  using BrowserForm = TeltaTro.Windows.Forms.BrowserForm;
  using MapForm = TeltaTro.Windows.Forms.MapForm;
  using MapLayoutPort = TeltaTro.Layout.Windows.MapLayoutPort;
  using LayoutForm = TeltaTro.Layout.Windows.Application.LayoutForm;
  using TeltaTro.Mapping;
  using TeltaTro.Layout.Windows.Application;
  using TeltaTro.Windows.Application;


  /// <summary>
  /// Implements a MapBasic create frame task. 
  /// 
  /// This involves finding the source of the frame contents 
  /// and then copying them into the layout.
  /// </summary>
  internal class CreateFrameTask : ICreateFrameTask
  {
    LayoutForm _form;
    DRect _bounds;
    string _contentsWindowTitle;
    TeltaTro.Windows.Application.Application _miPro = null;
  
    public CreateFrameTask(LayoutForm form, TeltaTro.Windows.Application.Application miPro)
    {
      _form = form;
      _miPro = miPro;
    }

    // ICreateFrameTask
    DRect ICreateFrameTask.Bounds
    {
      set
      {
        _bounds = value;
      }
    }

    void ICreateFrameTask.Execute()
    {
      TeltaTro.Windows.Framework.IDocumentForm contentsForm = null;
      // The title match ignores case and stops at the first match, so if two windows share a title
      // the first one listed is used.
      foreach(IDocumentForm form in _miPro.WindowManager.DocumentForms)
      {
        if(string.Compare(((TeltaTro.Windows.Framework.IBaseForm)form).Text, _contentsWindowTitle, true) == 0)
        {
          contentsForm = form;
          break;
        }
      }


      LayoutPort layoutPort = null;
      if( contentsForm != null ) 
      {
        layoutPort = CreateLayoutPort(contentsForm);
      }

      // This also covers a matching window of an unsupported type, for which CreateLayoutPort
      // returns null.
      if( layoutPort == null )
      {
        layoutPort = new EmptyLayoutPort();
      }

      _form.LayoutControl.Embed(layoutPort, _bounds);

    }



    /// <summary>
    /// Tests the browser form first and then the map form. Any other form type returns null.
    /// </summary>
    static private LayoutPort CreateLayoutPort(IDocumentForm contentsForm)
    {
      BrowserForm browserForm = contentsForm as BrowserForm;
      if( browserForm != null )
      {
        return new TeltaTro.Layout.Windows.BrowserLayoutPort(browserForm as TeltaTro.Browser.Windows.Application.IBrowserDocumentView);
      }

      MapForm mapForm = contentsForm as MapForm;
      if( mapForm != null )
      {
        // The frame gets a clone of the window's map, not the map object the window shows.
        return new TeltaTro.Layout.Windows.MapLayoutPort(mapForm.MapControl.Map.Clone() as Map);
      }

      return null;
    }

    string ICreateFrameTask.ContentsWindowTitle
    {
      set
      {
        _contentsWindowTitle = value;
      }
    }
  }
}
