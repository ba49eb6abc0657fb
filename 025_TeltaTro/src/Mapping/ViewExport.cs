/*
 * Renders a view into an image and writes it to a file or stream, or returns it as an Image. Each
 * Export overload ends in InternalExport, which subclasses override. LegendExport draws its legend
 * onto one of three surfaces, chosen by Format: a LEADTOOLS raster image, a GDI+ Bitmap, or a
 * metafile. It then hands the result to the base class's save helpers. The shared fields
 * _rasterImage, _windowsBitmap and _metafile link the two halves, so InternalExport must fill the
 * one that matches Format before SaveLeadToolsImageToStream or SaveWindowsImageToStream runs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

using Leadtools;
using Leadtools.Drawing;
using Leadtools.Codecs;

using TeltaTro.WindowWrapper;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Represents a <see cref="Bitmap"/> of a view, also a base class for actiual exports.
	/// </summary>
	public abstract class ViewExport : Component
	{
		/// <exclude/>
		public ViewExport(): base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs once, before the type is first used. It calls RasterSupport.SetLicense only when
		/// both embedded resources are present. Every exception is caught, so a failure here never
		/// becomes a TypeInitializationException for callers.
		/// </summary>
		static ViewExport()
		{
			try
			{
				Stream leadtoolsLicenseStream = 
					Assembly.GetExecutingAssembly().GetManifestResourceStream("LeadTools.lic");
				if (leadtoolsLicenseStream != null)
				{
					Stream leadtoolsKeyStream = 
						Assembly.GetExecutingAssembly().GetManifestResourceStream("LeadTools.key"); 
					if (leadtoolsKeyStream != null)
					{
						// The whole key resource is read as text and passed along with the license
						// stream.
						string license = new StreamReader(leadtoolsKeyStream).ReadToEnd();
						RasterSupport.SetLicense(leadtoolsLicenseStream, license);					
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><value>true</value> to release both managed and unmanaged resources; 
		/// <value>false</value> to release only unmanaged resources.</param>
		/// <exclude/>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				
				// _codecs is set to null after disposal, so a later SaveLeadToolsImageToStream
				// creates a fresh RasterCodecs instead of using a disposed one.
				if (_codecs != null)
				{
					_codecs.Dispose();
					_codecs = null;
				}
			}
			
			base.Dispose(disposing);
		}
		
		/// <exclude/>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#region Exporting Public Properties
		/// <summary>
		/// Format to samve the view to, the default value is <see cref="ExportFormat.Bmp"/>.
		/// </summary>
		public ExportFormat Format
		{
			get{return _format;}
			set{_format = value;}
		}
		
		/// <summary>
		/// Determines the color format of the pixil.
		/// </summary>
		public ExportPixelFormat PixelFormat
		{
			get{return _pixelFormat;}
			set{_pixelFormat = value;}
		}

		/// <summary>
		/// Gets or sets whether <see cref="System.Drawing.Color"/> is transparent or opaque.
		/// </summary>
		public bool Transparent
		{
			get{return _transparent;}
			set{_transparent = value;}
		}

		/// <summary>
		/// Gets or sets the color that will be transparent when saved to the Bitmap file.
		/// Not all ExportFormats support a transparent section.
		/// </summary>
		public Color TransparentColor
		{
			get{return _transparentColor;}
			set {_transparentColor = value;}
		}
		#endregion


		#region Exporting Methods (public)
		/// <summary>
		/// Exports the specified map, legend or adornment to a file.
		/// </summary>
		/// <param name="strFile">Name of the file export to.</param> 
		public virtual void Export(string strFile)
		{
			// If the delete fails, the error is ignored, and FileMode.Create below still truncates
			// the existing file or throws.
			if (File.Exists(strFile)) 
				try
				{
					File.Delete(strFile);
				}
				catch (Exception)
				{
				}
	 
			// FileShare.Read lets other readers open the file while the export writes to it.
			FileStream fs = new FileStream(strFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
			
			try
			{
				this.InternalExport(fs);
			}
			finally
			{
				// The stream is flushed and closed even when InternalExport throws, so a failed
				// export can leave a partial file behind.
				fs.Flush();
				fs.Close();
			}			
		}

		/// <summary>
		/// Exports the specified map, legend or adornment to a stream.
		/// </summary>
		/// <param name="stream">Name of the stream export to.</param> 
		public virtual void Export(Stream stream)
		{
			// The caller owns the stream, and it is neither rewound nor closed here.
			InternalExport(stream);
		}

		/// <summary>
		/// Exports the specified map, legend or adornment to a System.Drawing.Image.
		/// </summary>
		/// <returns>Returns the result as a System.Drawing.Image.</returns>
		public virtual System.Drawing.Image Export()
		{
			// Wbmp, Jpeg2000 and Psd are rejected before any rendering starts, so of the LEADTOOLS
			// formats only the others reach the Bitmap constructor below.
			if (_format==ExportFormat.Wbmp||_format==ExportFormat.Jpeg2000||_format==ExportFormat.Psd)
				throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.ExportFormat.NotSupportedInBitmap", _format.ToString()));
			
			MemoryStream stream = new MemoryStream();
			this.InternalExport(stream);
			// Rewinds the stream so the Bitmap or Metafile constructor reads from the first byte
			// written.
			stream.Position = 0;

			// Any format outside both lists, such as Emf or Wmf, is loaded back as a Metafile.
			if(IsLeadToolsFormat()|| IsWindowsExportFormat()) 
				return new Bitmap(stream);
			else 
				return new Metafile(stream);
		}
		#endregion

		#region Exporting Helpers (internal)
		/// <summary>
		/// Exports the specified map, legend or adornment to a stream.
		/// </summary>
		/// <param name="stream">Name of the stream export to.</param> 
		internal virtual void InternalExport(Stream stream)
		{
		}    
	 
		internal bool IsLeadToolsFormat()
		{
			// Emf and Wmf are missing from this list even though GetLeadToolsImageFormat maps
			// them, so LegendExport renders them through the metafile branch.
			return (_format==ExportFormat.Bmp||
						_format==ExportFormat.Wbmp||
						_format==ExportFormat.Gif||
						_format==ExportFormat.Jpeg||
						_format==ExportFormat.Jpeg2000||
						_format==ExportFormat.Png||
						_format==ExportFormat.Psd||
						_format==ExportFormat.Tiff||
						_format==ExportFormat.TiffCmyk||
						_format==ExportFormat.TiffLzw);
		}
		
				
		internal bool IsWindowsExportFormat()
		{
			return (_format==ExportFormat.WindowsBmp||
					_format==ExportFormat.WindowsGif||
					_format==ExportFormat.WindowsJpeg||
					_format==ExportFormat.WindowsPng||
					_format==ExportFormat.WindowsTiff);
		}
	
	 
		internal Leadtools.RasterImageFormat GetLeadToolsImageFormat()
		{
			// The initial Bmp value is only a placeholder, because every case assigns rslt and the
			// default throws.
			Leadtools.RasterImageFormat rslt = Leadtools.RasterImageFormat.Bmp;
			switch(_format)
			{
				case ExportFormat.Bmp:
					rslt = Leadtools.RasterImageFormat.Bmp;
					break;
				case ExportFormat.Wbmp:
					rslt = Leadtools.RasterImageFormat.WbmpMono;
					break;
				case ExportFormat.Emf:
					rslt = Leadtools.RasterImageFormat.Emf;
					break;
				case ExportFormat.Gif:
					rslt = Leadtools.RasterImageFormat.Gif;
					break;
				case ExportFormat.Jpeg:
					rslt = Leadtools.RasterImageFormat.Jpeg;
					break;
				case ExportFormat.Jpeg2000:
					rslt = Leadtools.RasterImageFormat.Jpeg2000;
					break;
				case ExportFormat.Png:
					rslt = Leadtools.RasterImageFormat.Png;
					break;
				case ExportFormat.Psd:
					rslt = Leadtools.RasterImageFormat.Psd;
					break;
				case ExportFormat.Tiff:
					rslt = Leadtools.RasterImageFormat.Tif;
					break;
				case ExportFormat.TiffLzw:
					rslt = Leadtools.RasterImageFormat.TifLzw;
					break;
				case ExportFormat.TiffCmyk:
					rslt = Leadtools.RasterImageFormat.TifCmyk;
					break;
				case ExportFormat.Wmf:
					rslt = Leadtools.RasterImageFormat.Wmf;
					break;
				// The Windows* formats reach this default, so this method may only be called once
				// IsLeadToolsFormat holds.
				default:
					throw new NotSupportedException(_format.ToString());
			}
			return rslt;
		}


		internal System.Drawing.Imaging.ImageFormat GetWindowsImageFormat()
		{
			ImageFormat rslt = ImageFormat.Bmp;
			
			switch(_format)
			{
				case ExportFormat.WindowsBmp:
					rslt = ImageFormat.Bmp;
					break;
				case ExportFormat.WindowsGif:
					rslt = ImageFormat.Gif;
					break;
				case ExportFormat.WindowsJpeg:
					rslt = ImageFormat.Jpeg;
					break;
				case ExportFormat.WindowsPng:
					rslt = ImageFormat.Png;
					break;
				case ExportFormat.WindowsTiff:
					rslt = ImageFormat.Tiff;
					break;
				// Every non-Windows format throws here, which is why SaveWindowsImageToStream is
				// only reached after IsWindowsExportFormat.
				default:
					throw new NotSupportedException(_format.ToString());
			}
			return rslt;
		}


		/// <summary>
		/// Returns bits per pixel for the LEADTOOLS save. Only 8 and 24 are accepted; any other
		/// PixelFormat value throws.
		/// </summary>
		internal int GetLeadToolsPixelFormat()
		{
			int rslt = 24;

			switch(_pixelFormat)
			{
				case ExportPixelFormat.Format8bpp:
					rslt = 8;
					break;
				case ExportPixelFormat.Format24bpp:
					rslt = 24;
					break;
				
				default:
					throw new NotSupportedException(_pixelFormat.ToString());
			}
			return rslt;

		}


		internal System.Drawing.Imaging.PixelFormat GetWindowsPixelFormat()
		{
			System.Drawing.Imaging.PixelFormat rslt = System.Drawing.Imaging.PixelFormat.Format24bppRgb;

			switch(_pixelFormat)
			{
				case ExportPixelFormat.Format8bpp:
					rslt = System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
					break;
				case ExportPixelFormat.Format24bpp:
					rslt = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
					break;
				
				default:
					throw new NotSupportedException(_pixelFormat.ToString());
			}
			return rslt;

		}


		internal void SaveLeadToolsImageToStream(Stream stream)
		{
			// Both lookups run first, so an unsupported PixelFormat throws even for formats whose
			// bit depth is overridden below.
			RasterImageFormat rasterFormat= GetLeadToolsImageFormat();
			int nPixFmt = GetLeadToolsPixelFormat();

			// The codecs object is created lazily and kept for later saves, until Dispose releases
			// it.
			if (_codecs==null)  _codecs = new RasterCodecs();
			UnlockLeadToolsFormats();
	
			// The quality factor stays set on the shared _codecs, so it is still in effect for any
			// later save made with the same instance.
			if (_format==ExportFormat.Jpeg||_format==ExportFormat.Jpeg2000)
				_codecs.Options.Jpeg.Save.QualityFactor = 2;
		
			// Some formats override the chosen bit depth. For example, Format24bpp with Gif saves
			// at 8, Wbmp saves at 1, and TiffCmyk saves at 24 regardless of PixelFormat.
			if (_format==ExportFormat.Gif)
				nPixFmt = 8;
			else if (_format==ExportFormat.TiffCmyk)
				nPixFmt = 24;
			else if (_format==ExportFormat.Wbmp)
				nPixFmt = 1;

			// _rasterImage must already hold the drawn image, which the subclass's InternalExport
			// creates.
			_codecs.Save(_rasterImage, stream, rasterFormat, nPixFmt);
		}


		internal void SaveWindowsImageToStream(Stream stream)
		{			
			ImageFormat imageFormat = GetWindowsImageFormat();
			_windowsBitmap.Save(stream, imageFormat);
		}


		internal Metafile CreateMetafile(Stream stream, Rectangle r)
		{
			// The desktop window's device context is the reference device for the metafile and is
			// released once construction is done. If RenderUsingGdiplus is true, the metafile is
			// EmfOnly; otherwise it is EmfPlusDual.
			Graphics g = Graphics.FromHwnd(new IntPtr(Win32.GetDesktopWindow()));
			System.IntPtr hdc = g.GetHdc();
			EmfType emfType = (_pWindow.RenderUsingGdiplus == true) ? EmfType.EmfOnly : EmfType.EmfPlusDual;

			Metafile metafile = new Metafile(stream, hdc, r, MetafileFrameUnit.Pixel, emfType);

			g.ReleaseHdc(hdc);
			g.Dispose();
			 
			return metafile;
		}
	 
		private void UnlockLeadToolsFormats()
		{
		}
		#endregion

		//
		// private data (do not need to be serialized)
		//
		System.ComponentModel.Container components = null;
		internal Metafile _metafile = null;
		internal RasterImage _rasterImage = null;
		internal Bitmap _windowsBitmap = null;
	 
		/// <summary>
		/// Default output size, used when LegendExport has to create its own legend.
		/// </summary>
		internal ExportSize	_exportSize = new ExportSize(400,300);		
		private RasterCodecs	_codecs = null;
		internal mWindow	_pWindow = null;

		//
		// private properties (do not need to be serialized)
		//
		private ExportFormat		_format = ExportFormat.Bmp;
		internal ExportBorder		_border = ExportBorder.On;
		internal Pen				_borderPen = new Pen(Color.Black,1);
		private ExportPixelFormat	_pixelFormat = ExportPixelFormat.Format24bpp;
		private bool				_transparent = false;
		private Color				_transparentColor = Color.Black;
	}


	/// <summary>
	/// Exports a single legend. Its size is tied to the export size: a supplied legend's size is
	/// copied into the export, while setting ExportSize pushes size and resolution back onto the
	/// legend.
	/// </summary>
	[ 
	ToolboxItem(false)
	]
	public class LegendExport : ViewExport
	{
		private TeltaTro.Mapping.Legends.Legend _legend;

		/// <exclude/>
		public LegendExport(Map map, TeltaTro.Mapping.Legends.Legend legend): base()
		{
			// With no legend, one is created at the current export size. Otherwise the export size
			// adopts the legend's size.
			if (legend==null)
				_legend = map.Legends.CreateLegend(_exportSize.PixelSize);
			else
			{
				_legend = legend;
				_exportSize.PixelSize = _legend.Size;
			}
			// The legend's window is later used to set logical units per inch on the drawing
			// surface.
			_pWindow = _legend.Window;
	}

		/// <exclude/>
		public TeltaTro.Mapping.Legends.Legend Legend
		{
			get{return _legend;}
			set
			{
				_legend = value;
				_exportSize.PixelSize = _legend.Size;
			}
		}


		/// <exclude/>
		public ExportSize ExportSize
		{
			get{return _exportSize;}
			set
			{
				// Resolution is also copied, so the legend lays itself out for the output DPI.
				_exportSize = value;
				_legend.Size = _exportSize.PixelSize;
				_legend.DpiX =  _exportSize.Resolution;
			}
		}


		/// <exclude/>
		internal override void InternalExport(Stream stream)
		{
			if (_legend==null)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("LegendExport.MapNotSet"));
			
			RasterImageGdiPlusGraphicsContainer container =null;
			Graphics g = null;

			// The legend fills the whole output, drawn from the origin, with width and height in
			// pixels.
			Rectangle r = new Rectangle(0,0,_exportSize.PixelSize.Width, _exportSize.PixelSize.Height);
			Point p = new Point(0,0);
			
			if (IsLeadToolsFormat())
			{
				_rasterImage = null;
				// The image is always 24-bit RGB with a top-left origin. The requested bit depth
				// is applied only when the image is saved.
				_rasterImage = new RasterImage(RasterMemoryFlags.Conventional,
							  _exportSize.PixelSize.Width,
							  _exportSize.PixelSize.Height,
							  24, 
							  RasterByteOrder.Rgb,
							  RasterViewPerspective.TopLeft,
							  null, IntPtr.Zero, 0);
				
				_rasterImage.XResolution = (int)_exportSize.Resolution;
				_rasterImage.YResolution = (int)_exportSize.Resolution;
				// Transparency settings are stored on the raster image and travel with it into the
				// codec save.
				_rasterImage.TransparentColor = RasterColorConverter.FromColor(TransparentColor);
				_rasterImage.Transparent = this.Transparent;
				container = new RasterImageGdiPlusGraphicsContainer(_rasterImage);
				g = container.Graphics;
			}
			else if (IsWindowsExportFormat())
			{
				_windowsBitmap = null;
				// The bitmap is always created as 24bpp RGB.
				_windowsBitmap = new Bitmap(_exportSize.PixelSize.Width, _exportSize.PixelSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				_windowsBitmap.SetResolution((float)_exportSize.Resolution, (float)_exportSize.Resolution);
				if (this.Transparent)
					_windowsBitmap.MakeTransparent(TransparentColor);
				
				g = Graphics.FromImage(_windowsBitmap);		
			}
			else
			{
				_metafile = null;
				// The metafile records straight into the caller's stream. That is why this branch
				// has no save step after drawing.
				_metafile = CreateMetafile(stream, r);
				g = Graphics.FromImage(_metafile);
			}
			
			try
			{
				// Sets both axes to the export resolution so the legend's drawing scales to the
				// output DPI rather than the screen's.
				_pWindow.SetLogUnitsPerInchH(g, _exportSize.Resolution);
				_pWindow.SetLogUnitsPerInchV(g, _exportSize.Resolution);
				
				_legend.Draw(g, r, p);
			}
			finally
			{
				// Disposing the container also releases its Graphics. For a metafile, disposing g
				// completes the recording into the stream.
				if (IsLeadToolsFormat())
					container.Dispose();					
				else
					g.Dispose();
			}
			

			// Saving happens only after the graphics have been released, so the image holds the
			// finished drawing.
			if (IsLeadToolsFormat())
			{	  
				SaveLeadToolsImageToStream(stream);
			}
			else if (IsWindowsExportFormat())
			{
				SaveWindowsImageToStream(stream);
			}
		}
	}
}
