using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Leadtools;
using Leadtools.Drawing;
using TeltaTro.Mapping.Legends;
using Session = TeltaTro.Engine.Session;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Exports a map to an image or metafile.
	/// </summary>
	[ToolboxItem(false)]
	public class MapExport : ViewExport
	{
		#region Construction

		private Map _map;
		/// <summary>
		/// True only when the constructor created the map. Dispose then removes that map from the
		/// session's factory.
		/// </summary>
		private bool ownsMap;
		private bool _exportSelection = true;

		/// <summary>
		/// Creates an export for the given map. If no map is given, an empty map is created and owned by this export.
		/// </summary>
		/// <param name="map">The map to export</param>
		public MapExport(Map map)
		{
			if (map == null)
			{
				_map = Session.Current.MapFactory.CreateEmptyMap(_exportSize.PixelSize);
				ownsMap = true;
			}
			else
			{
				_map = map;
				// With a given map, the export size follows the map's current size.
				_exportSize.PixelSize = _map.Size;
				ownsMap = false;
			}
			_pWindow = _map.Window;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The map to export
		/// </summary>
		public Map Map
		{
			get { return _map; }
			set
			{
				// The value must be non-null, because its Window is read at once. Assigning a map
				// gives up ownership, so Dispose leaves any map created earlier in the factory.
				_map = value;
				_pWindow = _map.Window;
				_exportSize.PixelSize = _map.Size;
				ownsMap = false;
			}
		}

		/// <summary>
		/// The size and resolution of the exported image
		/// </summary>
		public ExportSize ExportSize
		{
			get { return _exportSize; }
			set
			{
				_exportSize = value;
				// Changing the export size resizes the map itself and sets its horizontal
				// resolution.
				_map.Size = _exportSize.PixelSize;
				_map.DpiX = _exportSize.Resolution;
			}
		}

		/// <summary>
		/// Whether a border is drawn around the exported image
		/// </summary>
		public ExportBorder Border
		{
			get { return _border; }
			set { _border = value; }
		}

		/// <summary>
		/// The pen used to draw the border
		/// </summary>
		public Pen BorderPen
		{
			get { return _borderPen; }
			set { _borderPen = value; }
		}

		/// <summary>
		/// Whether selections are drawn in the exported image
		/// </summary>
		public bool ExportSelection
		{
			get { return _exportSelection; }
			set { _exportSelection = value; }
		}

		#endregion

		#region Export

		internal override void InternalExport(Stream stream)
		{
			string tempFile = null;
			Stream metafileStream = null;

			if (_map == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("MapExport.MapNotSet"));

			bool drawSelections = _map.DrawSelections;
			// The caller's setting is restored in the finally block, so the map is left as it was
			// even if drawing throws.
			_map.DrawSelections = _exportSelection;

			RasterImageGdiPlusGraphicsContainer container = null;
			Graphics graphics = null;
			Rectangle bounds = new Rectangle(0, 0, _exportSize.PixelSize.Width, _exportSize.PixelSize.Height);

			if (IsLeadToolsFormat())
			{
				// LeadTools formats draw into a 24-bit RGB raster image through a GDI+ container,
				// which owns the Graphics.
				_rasterImage = new RasterImage(RasterMemoryFlags.Conventional, _exportSize.PixelSize.Width, _exportSize.PixelSize.Height, 24,
					RasterByteOrder.Rgb, RasterViewPerspective.TopLeft, null, IntPtr.Zero, 0);
				_rasterImage.XResolution = _exportSize.Resolution;
				_rasterImage.YResolution = _exportSize.Resolution;
				_rasterImage.TransparentColor = RasterColorConverter.FromColor(TransparentColor);
				_rasterImage.Transparent = Transparent;
				container = new RasterImageGdiPlusGraphicsContainer(_rasterImage);
				graphics = container.Graphics;
			}
			else if (IsWindowsExportFormat())
			{
				_windowsBitmap = new Bitmap(_exportSize.PixelSize.Width, _exportSize.PixelSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				_windowsBitmap.SetResolution(_exportSize.Resolution, _exportSize.Resolution);
				graphics = Graphics.FromImage(_windowsBitmap);
			}
			else
			{
				// EMF and other non-WMF metafiles are drawn straight into the output stream.
				metafileStream = stream;
				if (Format == ExportFormat.Wmf)
				{
					// The metafile is drawn as EMF into a temporary file and converted afterwards
					tempFile = Path.GetTempFileName();
					metafileStream = new FileStream(tempFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
				}
				_metafile = CreateMetafile(metafileStream, bounds);
				graphics = Graphics.FromImage(_metafile);
			}

			try
			{
				// Logical units per inch follow the export resolution, so the drawing scale
				// matches the requested DPI.
				_pWindow.SetLogUnitsPerInchH(graphics, _exportSize.Resolution);
				_pWindow.SetLogUnitsPerInchV(graphics, _exportSize.Resolution);

				LegendFactory legends = _map.Legends;
				// Legends are regenerated before drawing so that they reflect the current map.
				for (int i = 0; i < legends.Count; i++)
				{
					legends[i].Regenerate();
					legends[i].Invalidate();
				}

				_map.Draw(graphics, bounds, true);

				if (_border == ExportBorder.On)
				{
					// The last pixel is at size minus one. For 800 x 600 the lines run to x 799
					// and y 599.
					int right = _exportSize.PixelSize.Width - 1;
					int bottom = _exportSize.PixelSize.Height - 1;
					graphics.DrawLine(_borderPen, 0, 0, right, 0);
					graphics.DrawLine(_borderPen, right, 0, right, bottom);
					graphics.DrawLine(_borderPen, right, bottom, 0, bottom);
					graphics.DrawLine(_borderPen, 0, bottom, 0, 0);
				}
			}
			finally
			{
				// For LeadTools formats the Graphics belongs to the container, so the container is
				// disposed instead.
				if (IsLeadToolsFormat())
					container.Dispose();
				else
					graphics.Dispose();
				_map.DrawSelections = drawSelections;
			}

			if (Format == ExportFormat.Wmf)
			{
				Metafile metafile = null;
				try
				{
					metafileStream.Flush();
					metafileStream.Position = 0;
					metafile = new Metafile(metafileStream);
					IntPtr hEmf = metafile.GetHenhmetafile();

					const int MM_ANISOTROPIC = 8;
					// The first call, with a null buffer, returns the required size. The second
					// call fills a buffer of that size.
					uint size = Win32.GdipEmfToWmfBits(hEmf, 0, null, MM_ANISOTROPIC, Win32.EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
					byte[] bits = new byte[size];
					Win32.GdipEmfToWmfBits(hEmf, size, bits, MM_ANISOTROPIC, Win32.EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);

					// The placeable header must come before the WMF bits in the output.
					new WMFPlaceableHeader(bounds, _exportSize.Resolution).WriteToStream(stream);
					stream.Write(bits, 0, (int)size);
				}
				finally
				{
					if (metafile != null)
						metafile.Dispose();
					if (_metafile != null)
						_metafile.Dispose();
					if (metafileStream != null)
						metafileStream.Close();
					// File.Exists returns false for a null path, so formats without a temp file
					// skip this block. A failed delete is ignored so that cleanup cannot fail an
					// export already written.
					if (File.Exists(tempFile))
					{
						try
						{
							File.Delete(tempFile);
						}
						catch
						{
						}
					}
				}
			}

			if (IsLeadToolsFormat())
			{
				SaveLeadToolsImageToStream(stream);
				_rasterImage.Dispose();
				_rasterImage = null;
				return;
			}

			if (IsWindowsExportFormat())
			{
				if (Transparent)
				{
					// GIF transparency is written into the encoded data by MakeTransparentGif.
					// Other formats use Bitmap.MakeTransparent.
					if (Format == ExportFormat.WindowsGif)
					{
						Bitmap gif = MakeTransparentGif(_windowsBitmap, TransparentColor);
						_windowsBitmap.Dispose();
						_windowsBitmap = gif;
					}
					else
					{
						_windowsBitmap.MakeTransparent(TransparentColor);
					}
				}
				SaveWindowsImageToStream(stream);
				_windowsBitmap.Dispose();
				_windowsBitmap = null;
			}
		}

		/// <summary>
		/// Saves the bitmap as a GIF whose palette entry matching the given color is marked transparent.
		/// </summary>
		/// <param name="bitmap">The bitmap to convert</param>
		/// <param name="color">The color to make transparent</param>
		/// <returns>The transparent GIF, or null if the data could not be read as a GIF</returns>
		public static Bitmap MakeTransparentGif(Bitmap bitmap, Color color)
		{
			byte red = color.R;
			byte green = color.G;
			byte blue = color.B;

			MemoryStream input = new MemoryStream();
			bitmap.Save(input, ImageFormat.Gif);
			MemoryStream output = new MemoryStream((int)input.Length);

			int count = 0;
			byte[] buffer = new byte[256];
			byte transparentIndex = 0;

			// Header and logical screen descriptor
			input.Seek(0, SeekOrigin.Begin);
			count = input.Read(buffer, 0, 13);
			// Data that does not start with the GIF signature returns null.
			if (buffer[0] != (byte)'G' || buffer[1] != (byte)'I' || buffer[2] != (byte)'F')
				return null;
			output.Write(buffer, 0, 13);

			// Global color table; only a full 256 entry table is searched
			int entries = 0;
			// Bit 7 of the packed byte flags a global color table, and the low three bits n give
			// its size as 2^(n+1). For n = 7 that is 256.
			if ((buffer[10] & 0x80) > 0)
				entries = (1 << ((buffer[10] & 0x07) + 1)) == 256 ? 256 : 0;

			while (entries != 0)
			{
				input.Read(buffer, 0, 3);
				if (buffer[0] == red && buffer[1] == green && buffer[2] == blue)
					transparentIndex = (byte)(256 - entries);
				output.Write(buffer, 0, 3);
				entries--;
			}

			// Extension blocks; the graphic control extension gets the transparency flag and index
			bool isGraphicControl = false;
			while (true)
			{
				input.Read(buffer, 0, 1);
				output.Write(buffer, 0, 1);
				// Any byte other than the extension introducer ends the extension blocks. That
				// byte has already been copied to the output.
				if (buffer[0] != 0x21)
					break;

				input.Read(buffer, 0, 1);
				output.Write(buffer, 0, 1);
				isGraphicControl = buffer[0] == 0xF9;

				while (true)
				{
					input.Read(buffer, 0, 1);
					output.Write(buffer, 0, 1);
					if (buffer[0] == 0)
						break;

					count = buffer[0];
					if (input.Read(buffer, 0, count) != count)
						return null;
					// A graphic control block has 4 data bytes. Bit 0 of the first marks
					// transparency, and the fourth holds the transparent color index.
					if (isGraphicControl && count == 4)
					{
						buffer[0] |= 1;
						buffer[3] = transparentIndex;
					}
					output.Write(buffer, 0, count);
				}
			}

			// Copy the rest of the data
			while (count > 0)
			{
				count = input.Read(buffer, 0, 1);
				output.Write(buffer, 0, 1);
			}

			input.Close();
			output.Flush();
			// The output stream stays open, because GDI+ needs the source stream for the lifetime
			// of the Bitmap.
			return new Bitmap(output);
		}

		#endregion

		#region Disposal

		/// <summary>
		/// Releases the map if it is owned by this export
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Only a map this export created is removed. A caller's map stays in the factory.
				if (ownsMap && _map != null)
				{
					if (Session.Current.MapFactory.Contains(_map))
						Session.Current.MapFactory.Remove(_map);
					_map = null;
				}
				ownsMap = false;
			}
		}

		#endregion

		#region WMF header

		/// <summary>
		/// The placeable header written in front of WMF data
		/// </summary>
		internal class WMFPlaceableHeader
		{
			private ushort mHandle;
			private short mLeft;
			private short mTop;
			private short mRight;
			private short mBottom;
			private ushort mInch;
			private uint mReserved;
			private ushort mChecksum;
			private uint mKey = 0x9AC6CDD7;

			public WMFPlaceableHeader(Rectangle rect, short resolution)
			{
				// Coordinates are cut to 16 bits, so sizes above 32767 pixels do not fit.
				mLeft = (short)rect.Left;
				mTop = (short)rect.Top;
				mRight = (short)rect.Right;
				mBottom = (short)rect.Bottom;
				mInch = (ushort)resolution;
				CalculateChecksum();
			}

			private void CalculateChecksum()
			{
				// The checksum covers the rectangle and the resolution, so it must be recomputed
				// whenever any of them changes. mHandle and mReserved stay zero.
				mChecksum = (ushort)(0x5711 ^ mLeft ^ mTop ^ mRight ^ mBottom ^ mInch);
			}

			public void WriteToStream(Stream stream)
			{
				// Fields are written in this order using BitConverter's byte order:
				// 4+2+2+2+2+2+2+4+2 = 22 bytes.
				byte[] bytes = BitConverter.GetBytes(mKey);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mHandle);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mLeft);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mTop);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mRight);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mBottom);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mInch);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mReserved);
				stream.Write(bytes, 0, bytes.Length);
				bytes = BitConverter.GetBytes(mChecksum);
				stream.Write(bytes, 0, bytes.Length);
			}
		}

		#endregion
	}
}
