/*
 * Turns a WMS ServiceExceptionReport XML response into a WmsException holding one message and one
 * ExceptionCode per ServiceException element. The static BuildException overloads wrap a stream or
 * an existing reader, parse it and close it. If the root element is not ServiceExceptionReport the
 * XmlException propagates, which the map and feature info paths in WmsClientUtilities catch to
 * treat the response as ordinary data.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;

namespace TeltaTro.Wms 
{
    internal class ExceptionReader 
    {
        #region Class Data

        private readonly XmlTextReader _reader;

        #endregion // Class Data

        #region Construction

        private ExceptionReader(Stream inputStream) 
        {
            _reader = new XmlTextReader(inputStream);
            // Dropping whitespace nodes keeps the loop in BuildException landing directly on the
            // next element or end tag.
            _reader.WhitespaceHandling = WhitespaceHandling.None;
            // A null resolver stops external DTDs and entities from being fetched.
            _reader.XmlResolver = null;
            _reader.MoveToContent();
        }
        
        private ExceptionReader(XmlTextReader reader) 
        {
            _reader = reader;
            _reader.WhitespaceHandling = WhitespaceHandling.None;
            _reader.XmlResolver = null;
            _reader.MoveToContent();
        }
        
        #endregion // Construction

        #region Implementation	

        private void Close() 
        {
            _reader.Close();
        }
        
        internal static WmsException BuildException(Stream inputStream) 
        {
            ExceptionReader reader = new ExceptionReader(inputStream);
            WmsException ex = reader.BuildException();
            reader.Close();
            return ex;
        }
        
        internal static WmsException BuildException(XmlTextReader reader) 
        {
            ExceptionReader exReader = new ExceptionReader(reader);
            WmsException ex = exReader.BuildException();
            exReader.Close();
            return ex;
        }
        
        private WmsException BuildException() 
        {
            ArrayList context = new ArrayList();
            ArrayList codes = new ArrayList();

            _reader.ReadStartElement("ServiceExceptionReport", _reader.NamespaceURI);
            _reader.MoveToContent();
            
            // ReadElementString consumes each ServiceException and moves to the next content node;
            // the closing report tag ends the loop, and a report with no entries yields a
            // WmsException with empty arrays.
            while (_reader.LocalName.Equals("ServiceException")) 
            {
                string code = _reader.GetAttribute("code");
                ExceptionCode exCode = Parse(code);
                codes.Add(exCode);
                
                System.Text.StringBuilder exceptionText = new System.Text.StringBuilder();
                // For an unrecognised code the raw code is kept as a prefix, e.g. code="Foo" with
                // text "bad" gives "Foo bad"; a missing code maps to Unknown with no prefix.
                if (ExceptionCode.Unknown == exCode && code != null)
                {
                    exceptionText.Append(code);
                    exceptionText.Append(' ');
                }
                exceptionText.Append(_reader.ReadElementString("ServiceException"));
                context.Add(exceptionText.ToString());
            }
            _reader.Close();
            return new WmsException((string[])context.ToArray(typeof(string)),
                (ExceptionCode[])codes.ToArray(typeof(ExceptionCode)));
        }
        
        /// <summary>
        /// Exact, case-sensitive match on the attribute value; null or any other spelling gives
        /// Unknown.
        /// </summary>
        private static ExceptionCode Parse(string code) 
        {
            switch (code) 
            {
                case "InvalidFormat": return ExceptionCode.InvalidFormat;
                case "InvalidSRS": return ExceptionCode.InvalidSrs;
                case "InvalidCRS": return ExceptionCode.InvalidCrs;
                case "InvalidPoint": return ExceptionCode.InvalidPoint;
                case "LayerNotDefined": return ExceptionCode.LayerNotDefined;
                case "StyleNotDefined": return ExceptionCode.StyleNotDefined;
                case "LayerNotQueryable": return ExceptionCode.LayerNotQueryable;
                case "CurrentUpdateSequence": return ExceptionCode.CurrentUpdateSequence;
                case "InvalidUpdateSequence": return ExceptionCode.InvalidUpdateSequence;
                case "MissingDimensionValue": return ExceptionCode.MissingDimensionValue;
                case "InvalidDimensionValue": return ExceptionCode.InvalidDimensionValue;
                default: return ExceptionCode.Unknown;
            }
        }
        
        #endregion // Implementation
    } 
}
