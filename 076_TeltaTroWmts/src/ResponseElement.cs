/*
 * Turns a WMTS exception report, given as an XML stream or an XDocument, into a WmtsException. The
 * static BuildException overloads create a reader, build the exception from the root's first
 * "Exception" child in the root's namespace, then call Close. The result carries an
 * ExceptionElement with the parsed code and locator, a composed message and the raw ExceptionText.
 * When the report has no Exception element, null is returned instead of an exception.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace TeltaTro.Wmts
{
    public class ExceptionElement
    {
        /// <summary>
        /// Locator defaults to null, meaning no parameter is named.
        /// </summary>
        internal ExceptionElement(ExceptionCode exceptionCode, string locator = null)
        {
            ExceptionCode = exceptionCode;
            Locator = locator;
        }

        public ExceptionCode ExceptionCode { get; set; }

        public string Locator { get; set; }
    }

    internal class ExceptionReader
    {
        #region fields
        private readonly XDocument _xDoc;
        #endregion //fields

        #region ctor
        private ExceptionReader(Stream inputStream)
        {
            _xDoc = XDocument.Load(inputStream);
        }

        ExceptionReader(XDocument xDoc)
        {
            _xDoc = xDoc;
        }

        private void Close()
        {
        }
        #endregion //ctor

        #region internal methods
        /// <summary>
        /// XDocument.Load throws on malformed XML before any exception object is built.
        /// </summary>
        internal static WmtsException BuildException(Stream inputStream)
        {
            ExceptionReader rdr = new ExceptionReader(inputStream);
            WmtsException ele = rdr.BuildException();
            rdr.Close();
            return ele;
        }

        internal static WmtsException BuildException(XDocument xDoc)
        {
            ExceptionReader rdr = new ExceptionReader(xDoc);
            WmtsException ele = rdr.BuildException();
            rdr.Close();
            return ele;
        }

        private WmtsException BuildException()
        {
        	// Both lookups use the root element's namespace, so Exception and ExceptionText must
        	// sit in the same namespace as the root.
        	XElement root = _xDoc.Root;
        	XNamespace defaultNs = root.Name.Namespace;
        	XElement exceptionElement = root.Element(defaultNs + "Exception");
            
        	StringBuilder sb = new StringBuilder();
        	ExceptionElement exElement = new ExceptionElement(ExceptionCode.Unknown);

            if (exceptionElement != null)
            {
                XAttribute exceptionCodeAttr = exceptionElement.Attribute("exceptionCode");
                XAttribute locatorAttr = exceptionElement.Attribute("locator");
                // A blank or whitespace locator is ignored, and Locator stays null.
                if (locatorAttr != null && !string.IsNullOrWhiteSpace(locatorAttr.Value))
                    exElement.Locator = locatorAttr.Value;

                if (exceptionCodeAttr != null)
                {
                    string exceptionCode = exceptionCodeAttr.Value;
                    exElement.ExceptionCode = Parse(exceptionCode);
                    // The message gets a code prefix only for unrecognised codes. A known code
                    // adds nothing, and a missing exceptionCode attribute leaves the code Unknown
                    // without any prefix. Example: exceptionCode "Foo" with ExceptionText "bad"
                    // and no locator yields the ExceptionCode resource text, then ": Foo bad".
                    if (ExceptionCode.Unknown == exElement.ExceptionCode)
                    {
                        if (!string.IsNullOrWhiteSpace(exceptionCode))
                        {
                            sb.Append(WmtsResourceManager.GetString("TeltaTro.Wmts.ExceptionCode"));
                            sb.Append(": ");
                            sb.Append(exceptionCode);
                            sb.Append(' ');
                        }
                        else
                        {
                            sb.Append(WmtsResourceManager.GetString("TeltaTro.Wmts.UnspecifedExceptionCode"));
                            sb.Append(' ');
                        }

                        if (exElement.Locator != null)
                        {
                            sb.Append("locator");
                            sb.Append(": ");
                            sb.Append(exElement.Locator);
                        }
                    }
                }

                // ExceptionText is appended to the message and also passed on separately; it stays
                // null when the element is absent.
                string exceptionText = null;
                XElement exceptionTextElement = exceptionElement.Element(defaultNs + "ExceptionText");
                if (exceptionTextElement != null)
                {
                    exceptionText = exceptionTextElement.Value;
                    sb.Append(exceptionText);
                }

                return new WmtsException(sb.ToString(), exElement, exceptionText);
            }
           

            return null;
        }

        /// <summary>
        /// Matches the code exactly and case-sensitively; any other string, including an empty one,
        /// maps to Unknown.
        /// </summary>
        static ExceptionCode Parse(string code)
		{
			switch (code)
			{
				case "OperationNotSupported":
					return ExceptionCode.OperationNotSupported;

				case "MissingParameterValue":
					return ExceptionCode.MissingParameterValue;

				case "InvalidParameterValue":
					return ExceptionCode.InvalidParameterValue;

				case "VersionNegotiationFailed":
					return ExceptionCode.VersionNegotiationFailed;

				case "InvalidUpdateSequence":
					return ExceptionCode.InvalidUpdateSequence;

				case "TileOutOfRange":
					return ExceptionCode.TileOutOfRange;

				case "PointIJOutOfRange":
					return ExceptionCode.PointIJOutOfRange;

				case "NoApplicableCode":
					return ExceptionCode.NoApplicableCode;

				default:
					return ExceptionCode.Unknown;
			}
		}
        #endregion //internal methods
    }
}
