/*
 * Turns a WMS error into a response body in the form the request asked for: either an XML service
 * exception report, or an image of the requested size and format that shows the message or is left
 * blank. The constructor reads the request parameters once and fixes the exception type, MIME
 * type, image size, transparency and background colour. ContentType exposes the chosen MIME type
 * so the caller can set the header before SendError writes to the stream. SendError picks the XML,
 * raster-codec or Windows GIF path by exception type, and falls back to XML if rendering throws.
 * Close flushes and closes the output stream and must be the last call.
 */
namespace TeltaTro.Wms
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text;
    using System.Reflection;
    using TeltaTro.Geometry;
    using TeltaTro.Data;
    using TeltaTro.Mapping;
    using Leadtools;
    using Leadtools.Codecs;
    using Leadtools.Drawing;
    using System.Xml;
    using System.Web.Configuration;

    /// <summary>
    /// Summary description for ExceptionWriter.
    /// </summary>
    internal class ExceptionWriter
    {
        /// <summary>
        /// Bits per pixel used by CreateBitmap for WBMP, GIF and every other raster format, and the
        /// palette size for GIF.
        /// </summary>
        const int BPP_1 = 1;
        const int BPP_8 = 8;
        const int BPP_24 = 24;
        const int PALETTE_8_BIT = 256;
        
        private Stream _outputStream;

        /// <summary>
        /// The constructor overwrites this default from the EXCEPTIONS parameter. By the end of the
        /// constructor it always holds one of the values SendError switches on.
        /// </summary>
        private string _exceptionType = "application/vnd.ogc.se_xml";
        private int _width;
        private int _height;
        private string _mimeType;
        private bool _transparency;
        /// <summary>
        /// Starts as the WMS default background. BGCOLOR replaces it, and SetBackgroundColorForMsg
        /// may lower its alpha before a message is drawn.
        /// </summary>
        private System.Drawing.Color _backgroundColor = WmsMapRequest.DefaultBGColor;
        /// <summary>
        /// App setting key whose value replaces the default DTD reference written into pre-1.3.0
        /// exception reports.
        /// </summary>
        private const string _dtdUrlParamKey = "dtdUrlException";
        private const string _dtdUrlDefault  = "http://schemas.opengis.net/wms/1.1.1/WMS_exception_1_1_1.dtd";
        /// <summary>
        /// Request version text, or null when neither VERSION nor WMTVER parses as a Version.
        /// </summary>
        private string _version;
        /// <summary>
        /// Copied from the server configuration. When set, GIF output is drawn with System.Drawing
        /// instead of the raster codecs.
        /// </summary>
        private bool _useWindowGif = false;

		//	Set the license when the ExceptionWriter is loaded
        static ExceptionWriter() 
        {
            // Both the license and key resources must be present before the raster license is set.
            // Any exception is dropped so that a licensing problem does not make the type fail to
            // initialize.
            try
            {
                Stream licStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LeadTools.lic");
                if (licStream != null)
                {
                    Stream keyStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LeadTools.key");
                    if (keyStream != null)
                    {
                        string key = new StreamReader(keyStream).ReadToEnd();
                        RasterSupport.SetLicense(licStream, key);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public ExceptionWriter(Stream outputStream, NameValueCollection param, ServerConfiguration config)
        {
            if (outputStream == null) throw new ArgumentNullException("outputStream");
            if (param == null) throw new ArgumentNullException("param");
            if (config == null) throw new ArgumentNullException("config");

            this._outputStream = outputStream;
            _useWindowGif = config.UseWindowsFormat;

            // Names are upper-cased with the invariant culture so the fixed keys below match
            // whatever case the client used; for example, format and Format both become FORMAT.
            Hashtable paramMap = new Hashtable(10);
            foreach (string parameterName in param.Keys)
            {
                if (parameterName != null)
                    paramMap.Add(parameterName.ToUpper(CultureInfo.InvariantCulture), param[parameterName]);
            }

            // WMTVER is read only as a fallback when VERSION is missing or empty.
            _version = (string)paramMap ["VERSION"];

            if (string.IsNullOrEmpty(_version))
                _version = (string)paramMap ["WMTVER"];

            // Parsing here only validates the text. Text such as 1.1.1 is kept, while null or
            // anything Version rejects leaves _version null, which later code treats as the newest
            // version.
            try
            {
                new Version(_version);
            }
            catch
            {
                _version = null;
            }

            _exceptionType = (string) paramMap["EXCEPTIONS"];

            try
            {
                // Image exception types need size, format and colour from the request. If any of
                // them is missing or invalid, GetImageInfo throws and the catch below falls back
                // to an XML report.
                if ("application/vnd.ogc.se_blank".Equals(_exceptionType)
                    || "application/vnd.ogc.se_inimage".Equals(_exceptionType)
                    || "INIMAGE".Equals(_exceptionType)
                    || "BLANK".Equals(_exceptionType))
                {
                    GetImageInfo(paramMap, config);
                }

                // For 1.3.0 and later, a missing EXCEPTIONS parameter defaults to the XML type
                // with text/xml.
                if (Common.GetVersion(_version) >= SupportedVersions.Version130)
                {
                    if (string.IsNullOrEmpty(_exceptionType))
                    {
                        if (string.IsNullOrEmpty(_exceptionType)
                            || "XML".Equals(_exceptionType))
                        {
                            _exceptionType = "XML";
                            _mimeType = "text/xml";
                        }
                    }
                }
            }
            catch
            {
                // Reached when image settings can't be read. An unknown version or 1.3.0 and later
                // reports as XML with text/xml; older versions use the legacy OGC XML type for
                // both fields.
                if (string.IsNullOrEmpty(_version) 
                    || new Version(_version) >= SupportedVersions.Version130)
                {
                    _exceptionType = "XML";
                    _mimeType = "text/xml";
                }
                else
                {
                    _exceptionType = "application/vnd.ogc.se_xml";
                    _mimeType = "application/vnd.ogc.se_xml";
                }
            }
            // Every path that set no MIME type ends here, including an explicit XML type and an
            // unrecognised one. Afterwards ContentType is never null and the exception type is one
            // that SendError handles.
            if (_mimeType == null)
            {
                if (string.IsNullOrEmpty(_version)
                    || new Version(_version) >= SupportedVersions.Version130)
                {
                    _exceptionType = "XML";
                    _mimeType = "text/xml";
                }
                else
                {
                    _exceptionType = "application/vnd.ogc.se_xml";
                    _mimeType = "application/vnd.ogc.se_xml";
                }
            }
        }

        /// <summary>
        /// The MIME type chosen by the constructor, which the handler assigns to the response
        /// before calling SendError.
        /// </summary>
        public string ContentType
        {
            get {return _mimeType;}
        }

        /// <summary>
        /// Closes the stream the caller passed in and drops the reference, so no Send method can be
        /// used afterwards.
        /// </summary>
        public void Close()
        {
            _outputStream.Flush();
            _outputStream.Close();
            _outputStream = null;
        }

        /// <summary>
        /// WIDTH and HEIGHT are parsed with XmlConvert, so they must be plain integers; a missing
        /// value, bad text or a size of zero or less throws. FORMAT must be a supported export type
        /// that is not in the excluded list. Only the exact text TRUE turns on transparency, so
        /// true in lower case leaves it off.
        /// </summary>
        private void GetImageInfo(Hashtable paramMap, ServerConfiguration config)
        {
            _width = XmlConvert.ToInt32((string) paramMap["WIDTH"]);
            _height = XmlConvert.ToInt32((string) paramMap["HEIGHT"]);
            if (_width <= 0 || _height <= 0) throw new ArgumentException();

            _mimeType = (string) paramMap["FORMAT"];
            if (!ExportFormatMimeType.Supports(_mimeType) ||
                Array.IndexOf<string>(config.ExcludedMimeTypes, _mimeType) != -1)
                throw new WmsException();
            
            string transparentKey = (string) paramMap["TRANSPARENT"];
            _transparency = "TRUE".Equals(transparentKey);
            
            string bgColor = (string) paramMap["BGCOLOR"];
            if (bgColor != null) _backgroundColor = RequestReader.ParseColor(bgColor);
        }

        /// <summary>
        /// On the XML path every message is kept with its code. The image paths draw only the
        /// exception's Message, and the blank type draws nothing. If writing fails, the message of
        /// the new failure is sent as XML instead.
        /// </summary>
        public void SendError(WmsException e)
        {
            try
            {
                switch (_exceptionType)
                {
                    case "application/vnd.ogc.se_xml":
                    case "XML":
                        SendXML(e.Messages, e.Codes);
                        break;
                    case "application/vnd.ogc.se_inimage":
                    case "INIMAGE":
                        if (_useWindowGif && _mimeType.Equals("image/gif"))
                        {
                            SendImageWindowsGif(e.Message);
                        }
                        else
                        {
                            SendImage(e.Message);
                        }
                        break;
                    case "application/vnd.ogc.se_blank":
                    case "BLANK":
                        if (_useWindowGif && _mimeType.Equals("image/gif"))
                        {
                            SendImageWindowsGif(null);
                        }
                        else
                        {
                            SendImage(null);
                        }
                        break;
                }
            }
            catch (Exception oops)
            {
                SendXML(oops.Message);
            }
        }

        /// <summary>
        /// Same dispatch as above for any other exception, but written with no code. On failure,
        /// the full ToString of the new exception, including its stack trace, is sent as XML.
        /// </summary>
        public void SendError(Exception e)
        {
            try
            {
                switch (_exceptionType)
                {
                    case "application/vnd.ogc.se_xml":
                    case "XML":
                        SendXML(e.Message);
                        break;
                    case "application/vnd.ogc.se_inimage":
                    case "INIMAGE":
                        if (_useWindowGif && _mimeType.Equals("image/gif"))
                        {
                            SendImageWindowsGif(e.Message);
                        }
                        else
                        {
                            SendImage(e.Message);
                        }
                        break;
                    case "application/vnd.ogc.se_blank":
                    case "BLANK":
                        if (_useWindowGif && _mimeType.Equals("image/gif"))
                        {
                            SendImageWindowsGif(null);
                        }
                        else
                        {
                            SendImage(null);
                        }
                        break;
                }

            }
            catch (Exception oops)
            {
                SendXML(oops.ToString());
            }
        }
        
        /// <summary>
        /// Wraps a single message as a report with no code attribute.
        /// </summary>
        private void SendXML(string msg)
        {
            SendXML(new string[] {msg}, new ExceptionCode[] {ExceptionCode.None});
        }

        /// <summary>
        /// Writes UTF-8 without a byte-order mark straight to the output stream. Both arrays are
        /// read by the same index, so code must be at least as long as msg. Null or empty messages
        /// are skipped, so a report can have no ServiceException elements.
        /// </summary>
        private void SendXML(string[] msg, ExceptionCode[] code)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(_outputStream, new System.Text.UTF8Encoding(false));
            xmlOut.WriteStartDocument();
            
            //	Enables the developers to override the DTD
            string dtdUrl = WebConfigurationManager.AppSettings[_dtdUrlParamKey];
            // A configured value is normalised through Uri, and a value that Uri rejects falls
            // back to the default.
            if (dtdUrl == null)
                dtdUrl = _dtdUrlDefault;
            else
            {
                try
                {
                    dtdUrl = new Uri(dtdUrl).ToString();
                }
                catch (UriFormatException)
                {
                    dtdUrl = _dtdUrlDefault;
                }
                catch (NullReferenceException)
                {
                    dtdUrl = _dtdUrlDefault;
                }
            }

            // With no valid request version, the report uses the highest supported version.
            Version version = null;

            if (_version == null)
                version = Common.GetHighestSupportedVersion();
            else
                version = new Version(_version);

            // Reports for 1.3.0 and later use the OGC namespace and a schema location. Earlier
            // ones carry a DOCTYPE naming the DTD instead and no namespace.
            if (version >= SupportedVersions.Version130)
            {
                xmlOut.WriteStartElement("ServiceExceptionReport", "http://www.opengis.net/ogc");
                xmlOut.WriteAttributeString("xmlns", "http://www.opengis.net/ogc");
                xmlOut.WriteAttributeString("xsi", "schemaLocation",
                    "http://www.w3.org/2001/XMLSchema-instance",
                    "http://www.opengis.net/ogc http://schemas.opengis.net/wms/1.3.0/exceptions_1_3_0.xsd");
            }
            else
            {
                xmlOut.WriteDocType("ServiceExceptionReport", null, dtdUrl, null);
                xmlOut.WriteStartElement("ServiceExceptionReport");
            }
            
            // Echoes the version chosen above, not the text the client sent.
            xmlOut.WriteAttributeString("version", version.ToString());

            for (int count = 0; count < msg.Length; count++)
            {
                if (msg[count] != null && msg[count].Length != 0)
                {
                    // A code of None writes the element without a code attribute.
                    if (!ExceptionCode.None.Equals(code[count]))
                    {
                        xmlOut.WriteStartElement("ServiceException");
                        xmlOut.WriteAttributeString("code", WmsException.ToString(code[count]));
                        xmlOut.WriteString(msg[count]);
                        xmlOut.WriteEndElement();
                    }
                    else
                    {
                        xmlOut.WriteStartElement("ServiceException");
                        xmlOut.WriteString(msg[count]);
                        xmlOut.WriteEndElement();
                    }
                }
            }
            
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            // Flushing both the writer and the stream leaves the stream open for Close.
            xmlOut.Flush();
            _outputStream.Flush();
        }

        /// <summary>
        /// Draws on a 32-bit ARGB bitmap and saves it as GIF into a memory buffer, then copies the
        /// buffer to the output, so a failed save writes no image bytes. For transparent requests,
        /// the bitmap is replaced by the one MakeTransparentGif builds from the background colour.
        /// </summary>
        private void SendImageWindowsGif(string msg)
        {
            Bitmap image = null;
            image = new Bitmap(_width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Graphics graphics = null;

            try
            {
                System.IO.MemoryStream msbitmap = new System.IO.MemoryStream();

                //Create the Graphics object for the image
                graphics = Graphics.FromImage(image);

                // Alpha is lowered only when a message will be drawn, and before the clear, so the
                // background and the transparency key both use the adjusted colour.
                if (_mimeType.Equals("image/gif") && msg != null)
                    SetBackgroundColorForMsg();

                //clear the background
                graphics.Clear(_backgroundColor);

                if (msg != null)
                {
                    DrawMsg(msg, graphics);
                }

                if (_transparency)
                {
                    Bitmap bmpGif = MapExport.MakeTransparentGif(image, _backgroundColor);
                    image.Dispose();
                    image = bmpGif;
                }
                image.Save(msbitmap, System.Drawing.Imaging.ImageFormat.Gif);
                msbitmap.WriteTo(_outputStream);
            }
            finally
            {
                _outputStream.Flush();
            }
            image.Dispose();
        }

        /// <summary>
        /// Encodes through the raster codecs at the bit depth CreateBitmap picks for the format;
        /// the initial 24 is always overwritten by that out value. Bytes go to a memory buffer
        /// first and are then copied out. For MIME types it doesn't map, GetImageFormat throws,
        /// which sends SendError to its XML fallback.
        /// </summary>
        private void SendImage(string msg)
        {
            int bitsPerPixel = BPP_24;
            RasterCodecs rasterCodecs = new RasterCodecs();
            RasterImageFormat imageFormat = GetImageFormat(_mimeType);
            RasterImage rasterImage = CreateBitmap(msg, imageFormat, out bitsPerPixel);          
            UnlockLeadToolsFormats(imageFormat);
            try
            {
                MemoryStream ms = new MemoryStream();
                rasterCodecs.Save(rasterImage, ms, imageFormat, bitsPerPixel);
                ms.WriteTo(_outputStream);
            }
            finally
            {
                _outputStream.Flush();
            }
            rasterImage.Dispose();
            rasterCodecs.Dispose();
        }

        /// <summary>
        /// Builds a blank raster at the request size: 1-bit with no palette for WBMP, 8-bit with a
        /// fixed 256-colour palette for GIF, and 24-bit otherwise. It then clears it to the
        /// background and draws any message through a GDI+ graphics container. Except for WBMP, the
        /// background becomes the transparent colour, and transparency follows TRANSPARENT.
        /// </summary>
        private RasterImage CreateBitmap(string msg, RasterImageFormat imageFormat, out Int32 bitsPerPixel)
        {
            RasterImage rasterImage = null;
            
            RasterColor[] palette = null;
            if (imageFormat.Equals(RasterImageFormat.Wbmp))
            {
                palette = null;
                bitsPerPixel = BPP_1;
            }
            else if (imageFormat.Equals(RasterImageFormat.Gif))
            {
                palette = RasterPalette.Fixed(PALETTE_8_BIT);
                bitsPerPixel = BPP_8;
            }
            else
            {
                palette = null;
                bitsPerPixel = BPP_24;
            }

            rasterImage = new RasterImage(RasterMemoryFlags.Conventional, _width, _height,
                bitsPerPixel, RasterByteOrder.Rgb, RasterViewPerspective.TopLeft, palette,
                IntPtr.Zero, 0);
            
            // Runs before the transparent colour and the clear below, so both use the adjusted
            // background.
            if (imageFormat.Equals(RasterImageFormat.Gif) && msg != null)
                SetBackgroundColorForMsg();
            
            if (!imageFormat.Equals(RasterImageFormat.Wbmp))
            {
                rasterImage.TransparentColor = RasterColorConverter.FromColor(_backgroundColor);
                rasterImage.Transparent = _transparency;
            }

            RasterImageGdiPlusGraphicsContainer rasterImageGraphicsContainer = new RasterImageGdiPlusGraphicsContainer(rasterImage);
            Graphics graphics = rasterImageGraphicsContainer.Graphics;

            //clear the background
            graphics.Clear(_backgroundColor);

            if (msg != null)
            {
                DrawMsg(msg, graphics);
            }

            // Disposing the container only ends drawing. The raster image itself is returned, and
            // SendImage disposes it.
            rasterImageGraphicsContainer.Dispose();

            return rasterImage;
        }

        private void SetBackgroundColorForMsg()
        {
            //If the alpha value for _backgroundColor == 255, we have to change its alpha value,
            //because otherwise an exception will be thrown: TransparentColor must not be the same as FillColor.
            Int32 a = _backgroundColor.A;
            Int32 r = _backgroundColor.R;
            Int32 g = _backgroundColor.G;
            Int32 b = _backgroundColor.B;

            // Only a fully opaque colour changes; for example, ARGB (255, 0, 0, 0) becomes (254,
            // 0, 0, 0). The result is stored in the field, so all later drawing by this writer
            // uses it.
            if (a == 255)
                --a;

            _backgroundColor = System.Drawing.Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Scales the font so the text spans the image width. For example, a message 400 pixels
        /// wide at 100 points in a 200-pixel image gives a ratio of 0.5 and a 50-point font. The
        /// text colour is the RGB inverse of the background, such as white on black. y centres a
        /// band of the font's ascent height; for example, height 100 and ascent 20 give y = 40.
        /// </summary>
        private void DrawMsg(string msg, Graphics g)
        {
            Font largeFont = new Font("SansSerif", 100, FontStyle.Regular);
            double ratio = (double)_width / (double)g.MeasureString (msg, largeFont).Width;
            Font defaultFont = new Font ("SansSerif", (float)(largeFont.Size * ratio), FontStyle.Regular);
            Brush foreBrush = new SolidBrush(Color.FromArgb(255-_backgroundColor.R, 255-_backgroundColor.G, 255-_backgroundColor.B));
            float fontHeight = defaultFont.FontFamily.GetCellAscent(FontStyle.Regular) * defaultFont.Size / defaultFont.FontFamily.GetEmHeight(FontStyle.Regular);
            int x = (_width - (int)g.MeasureString (msg, defaultFont).Width) / 2;
            int y = (_height / 2) - ((int)fontHeight / 2);
            g.DrawString (msg, defaultFont, foreBrush, x, y);
        }

        /// <summary>
        /// Matches exact, case-sensitive MIME text, accepting aliases such as image/jpg and
        /// image/tiff. Anything else throws an ArgumentException with a localized message.
        /// </summary>
        private static RasterImageFormat GetImageFormat(string mimeType)
        {
            switch (mimeType)
            {
                case ("image/bmp"):
                    return RasterImageFormat.Bmp;
                case ("image/x-emf"):
                    return RasterImageFormat.Emf;
                case ("image/gif"):
                    return RasterImageFormat.Gif;
                case ("image/jpeg"):
                case ("image/jpg"):
                    return RasterImageFormat.Jpeg;
                case ("image/jp2"):
                case ("image/jpeg2000"):
                    return RasterImageFormat.J2k;
                case ("image/png"):
                    return RasterImageFormat.Png;
                case ("image/photoshop"):
                case ("image/psd"):
                    return RasterImageFormat.Psd;
                case ("image/tif"):
                case ("image/tiff"):
                    return RasterImageFormat.Tif;
                case ("image/wmf"):
                    return RasterImageFormat.Wmf;
                case ("image/vnd.wap.wbmp"):
                    return RasterImageFormat.Wbmp;
                default:
                    throw new ArgumentException(string.Format(WmsResourceManager.GetString("UnsupportedImageFormat"),mimeType));
            }
        }

		private void UnlockLeadToolsFormats(RasterImageFormat format)
		{
		}
    }
}
