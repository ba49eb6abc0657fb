using System;
using System.IO;
using System.IO.Packaging;
using System.Printing;
using System.Printing.Interop;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace TeltaTro.MelsaNex.Base
{
  public static class XpsHelper
  {
    /// <summary> 
    /// Create a XPS stream based on the elements (using default printer's print ticket setting) in tool rectangle drawn on map tool window 
    /// </summary> 
    /// <param name="element">UI element to be converted</param> 
    /// <returns>XPS memory Stream</returns> 
    public static MemoryStream CreateXpsMemoryStream(UIElement element)
    {
      // Create a memory stream to store the XPS output 
      var memory_stream = new MemoryStream();

      try
      {
        // The package writes into the stream, and the stream is left open so the caller can read
        // it.
        using (var package = Package.Open(memory_stream, FileMode.Create))
        {
          var xps_doc = new XpsDocument(package);
          XpsDocument.CreateXpsDocumentWriter(xps_doc).Write(element);
          xps_doc.Close();
        }
      }
      catch (Exception)
      {
      }

      return memory_stream;
    }

    /// <summary> 
    /// Create a XPS stream based on the element in tool rectangle drawn on map tool window 
    /// </summary> 
    /// <param name="element">UI element to be converted</param> 
    /// <param name="pt">print ticket(default if set to null)</param> 
    /// <returns>XPS memory stream</returns> 
    public static MemoryStream CreateXpsMemoryStream(UIElement element, PrintTicket pt)
    {
      if (pt == null)
      {
        return CreateXpsMemoryStream(element);
      }

      var memory_stream = new MemoryStream();
      using (var package = Package.Open(memory_stream, FileMode.Create))
      {
        var xps_doc = new XpsDocument(package);
        XpsDocumentWriter xps_doc_writer = XpsDocument.CreateXpsDocumentWriter(xps_doc);
        // The element is laid out on a fixed page sized from the ticket; a null result reaches
        // Write.
        var new_doc = CreateFixedDocument(element, pt);
        xps_doc_writer.Write(new_doc, pt);
        xps_doc.Close();
      }

      return memory_stream;
    }

    // create XPS file on hard drive and return file name
    /// <summary>
    /// Create by default printer's setting XPS file in temp folder
    /// </summary>
    /// <param name="element">UI element to be converted</param>
    /// <returns>the full path of xpsFile:</returns>
    public static string CreateXpsTmpFile(UIElement element)
    {
      return CreateXpsTmpFile(element, null);
    }

    /// <summary>
    /// Create by default printer's setting XPS file in temp folder
    /// </summary>
    /// <param name="element">UI element to be converted</param>
    /// <param name="pt">print ticket</param>
    /// <returns>the full path of xpsFile:</returns>
    public static string CreateXpsTmpFile(UIElement element, PrintTicket pt)
    {
      string rtStr = null;

      MemoryStream memoryStream = CreateXpsMemoryStream(element, pt);
      if (memoryStream != null)
      {
        //save this stream to an XPS file in temporary directory 
        string xpsFile;
        try
        {
          xpsFile = System.IO.Path.GetTempPath();
        }
        catch (SecurityException)
        {
          memoryStream.Dispose();
          return null;
        }
        // A GUID name in the temp folder, e.g. C:\Temp\<guid>.xps.
        rtStr = System.IO.Path.ChangeExtension(xpsFile + Guid.NewGuid(), ".xps");

        try
        {
          if (File.Exists(rtStr))
          {
            File.Delete(rtStr);
          }

          using (var stream = new FileStream(rtStr, FileMode.Create))
          {
            // Rewinds to the start, since the stream position sits at the end after writing.
            memoryStream.Seek(0, SeekOrigin.Begin);
            memoryStream.CopyTo(stream);
          }
        }
        catch (Exception)
        {
          memoryStream.Dispose();
          return null;
        }
        memoryStream.Dispose();
      }

      return rtStr;
    }

    /// <summary>
    /// Create print ticket from the raw DEVMODE pointer get from printer service
    /// </summary>
    /// <param name="strPrinterName">the printer name as specified in print name service</param>
    /// <param name="pDevMode">the pointer to raw DEVMODE returned by printer service</param>
    /// <param name="nDevModeSize">size of the devMOde structure</param>
    /// <returns>print ticket if conversion succeeded, null if any input parmater is invalid or conversion failed</returns>
    public static PrintTicket CreatePrintTicket(string strPrinterName, IntPtr pDevMode, int nDevModeSize)
    {
      if (pDevMode == IntPtr.Zero || nDevModeSize <= 0)
      {
        return null;
      }

      PrintTicket pt;
      try
      {
        PrintQueue pq = GetPrintQueue(strPrinterName);
        byte[] rawDevMode = new byte[nDevModeSize];
        Marshal.Copy(pDevMode, rawDevMode, 0, nDevModeSize);
        var converter = new PrintTicketConverter(pq.FullName, PrintTicketConverter.MaxPrintSchemaVersion);
        pt = converter.ConvertDevModeToPrintTicket(rawDevMode);
      }
      catch (PrintSystemException)
      {
        pt = null;
      }

      return pt;
    }

    /// <summary>
    /// Create a fixed document with the specified pintTicket and uiElement
    /// </summary>
    /// <param name="uiElement">(any) wpf UIElement like a simple TextBlock</param>
    /// <param name="pt">print ticket</param>
    /// <returns>A fixed document (which is a collection of pages)</returns>
    public static FixedDocument CreateFixedDocument(UIElement uiElement, PrintTicket pt)
    {
      if (pt == null || pt.PageMediaSize == null || (!pt.PageMediaSize.Width.HasValue || !pt.PageMediaSize.Height.HasValue))
      {
        return null;
      }

      var doc = new FixedDocument();
      doc.DocumentPaginator.PageSize = new Size(pt.PageMediaSize.Width.Value, pt.PageMediaSize.Height.Value);
      var page = new PageContent();
      FixedPage fp = CreateFixedPage(uiElement, pt);
      ((IAddChild)page).AddChild(fp);
      doc.Pages.Add(page);
      return doc;
    }

    /// <summary>
    /// Create a fixed page that contains the uiElement based on the given print ticket
    /// </summary>
    /// <param name="uiElement">any wpf UI Element</param>
    /// <param name="pt">printticket</param>
    /// <returns>a fixed page containing the passed-in fe</returns>
    private static FixedPage CreateFixedPage(UIElement uiElement, PrintTicket pt)
    {
      if (pt == null || pt.PageMediaSize == null || (!pt.PageMediaSize.Width.HasValue || !pt.PageMediaSize.Height.HasValue))
      {
        return null;
      }

      var page = new FixedPage();
      // Width and height are swapped for landscape orientations.
      Size size = GetPageSize(pt, new Size(pt.PageMediaSize.Width.Value, pt.PageMediaSize.Height.Value));
      page.Width = size.Width;
      page.Height = size.Height;
      // The element is taken off the panel or earlier page that holds it (an element has one
      // parent), added to the page and then measured and arranged so it renders at page size.
      var parent = VisualTreeHelper.GetParent(uiElement);
      (parent as Panel)?.Children.Remove(uiElement);
      (parent as FixedPage)?.Children.Remove(uiElement);
      page.Children.Add(uiElement);
      page.Measure(size);
      page.Arrange(new Rect(new Point(0, 0), size));
      page.UpdateLayout();
      return page;
    }

    /// <summary>
    /// Get the page size as specified by the given print ticket
    /// </summary>
    /// <param name="pt">print ticket specifies the orientation</param>
    /// <param name="size">original page size before considering the orientation</param>
    /// <returns>the size with the orientation considered</returns>
    private static Size GetPageSize(PrintTicket pt, Size size)
    {
      Size retVal;
      if (pt.PageOrientation == PageOrientation.Landscape || pt.PageOrientation == PageOrientation.ReverseLandscape)
      {
        retVal = new Size(size.Height, size.Width);
}
      else
      {
        retVal = new Size(size.Width, size.Height);
      }

      return retVal;
    }

    /// <summary>
    /// An empty name gives the local default queue; \\server\queue uses that server; any other name
    /// is looked up locally.
    /// </summary>
    public static PrintQueue GetPrintQueue(string strPrinterName)
    {
      PrintQueue result;
      if (string.IsNullOrEmpty(strPrinterName))
      {
        var ps = new LocalPrintServer();
        result = ps.DefaultPrintQueue;
      }
      else if (strPrinterName.StartsWith(@"\\"))
      {
        //For example a printer named \\server\printer name is printer "printer name" on print server "server"
        var i = strPrinterName.IndexOf(@"\", 2, StringComparison.Ordinal);
        var ps = new PrintServer(strPrinterName.Substring(0, i));
        var printerName = strPrinterName.Substring(i + 1);
        result = ps.GetPrintQueue(printerName);
      }
      else
      {
        var ps = new LocalPrintServer();
        result = ps.GetPrintQueue(strPrinterName);
      }
      return result;
    }
  }
}
