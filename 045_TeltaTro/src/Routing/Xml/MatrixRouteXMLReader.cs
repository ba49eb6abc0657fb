/*
 * Parses a routing server's XML reply to a matrix request into a MatrixRouteResponse, or throws
 * RoutingException when the envelope holds a fault. The caller sets MatrixRows and MatrixColumns
 * first, then calls Build, which walks the envelope and hands the cost matrix to
 * ReadMatrixRouteCostList. The time and distance units found at the top of the matrix are kept in
 * fields. They are used to convert each cost, and Build then stamps them onto the response. The
 * reader moves strictly forward through the stream, element by element.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using TeltaTro.Geometry;

namespace TeltaTro.Routing.Xml
{
    /// <summary>
    /// Reads an XML matrix routing response.
    /// </summary>
    public class MatrixRouteXMLReader
    {
        private readonly XmlTextReader _reader;
        /// <summary>
        /// Holds the enum's default value until a TimeUnit element is read, so costs in a response
        /// without one are converted with that default.
        /// </summary>
        private TimeUnit _timeUnit;
        private DistanceUnit _distanceUnit;
        /// <summary>
        /// Matrix dimensions supplied by the caller; both are zero until the setters run. _cols
        /// also drives the row wrap in ReadMatrixRouteCostList.
        /// </summary>
        private int _rows, _cols;

        internal MatrixRouteXMLReader(Stream inputStream) : this(new XmlTextReader(inputStream))
        {
        }

        internal MatrixRouteXMLReader(TextReader reader) : this(new XmlTextReader(reader))
        {
        }

        private MatrixRouteXMLReader(XmlTextReader reader)
        {
            _reader = reader;
            // Dropping whitespace nodes lets every Name check below see the next element directly,
            // instead of a text node between tags.
            _reader.WhitespaceHandling = WhitespaceHandling.None;
            // A null resolver stops the reader from fetching any DTD or external entity that the
            // response declares.
            _reader.XmlResolver = null;
            // MoveToContent passes the XML declaration and doctype, so Build's first
            // ReadStartElement lands on the root element.
            _reader.MoveToContent();
        }

        /// <summary>
        /// Must be set before Build, because ReadMatrixRouteCostList sizes the matrix from this
        /// value as soon as it starts.
        /// </summary>
        internal int MatrixRows
        {
            set { _rows = value; }
        }

        internal int MatrixColumns
        {
            set { _cols = value; }
        }

        internal void Close()
        { 
            _reader.Close();
        }

        internal MatrixRouteResponse Build()
        {
            // RoutingResponseEnvelope
            _reader.ReadStartElement();
            // A fault response takes the place of the RouteResponse. Its message and code become
            // an exception, so no partial result is returned.
            if ("RoutingFaultResponse".Equals(_reader.Name))
            {
                // RoutingFaultResponse
                _reader.ReadStartElement();
                string message = _reader.ReadString();
                _reader.ReadEndElement();
                // ReadEndElement leaves the reader on the next element, and ReadString returns
                // that element's text as the numeric fault code.
                int code = Convert.ToInt32(_reader.ReadString(), CultureInfo.CurrentCulture);
                throw new RoutingException(message, code);

            }

            // RouteResponse
            _reader.ReadStartElement();

            MatrixRouteCostMatrix matrixRouteCostMatrix = ReadMatrixRouteCostList();

            _reader.ReadEndElement();

            // The units are applied only after the matrix is read, because ReadMatrixRouteCostList
            // learns them while parsing.
            MatrixRouteResponse result = new MatrixRouteResponse(matrixRouteCostMatrix);
            result.SetTimeUnit(_timeUnit);
            result.SetDistanceUnit(_distanceUnit);

            return result;
        }

        internal MatrixRouteCostMatrix ReadMatrixRouteCostList()
        {
            MatrixRouteCostMatrix matrixRouteCostMatrix = new MatrixRouteCostMatrix(_rows, _cols);
            
            _reader.ReadStartElement();
            // Both unit elements are optional, but they must come in this order and before the
            // first RouteCostList; an absent one leaves its field unchanged.
            if ("TimeUnit".Equals(_reader.Name))
                _timeUnit = CommonXMLReader.ReadTimeUnit(_reader);
            if ("LinearUnit".Equals(_reader.Name))
                _distanceUnit = CommonXMLReader.ReadLinearUnit(_reader);

            // row and col are not reset per RouteCostList, so all the lists form one row-major
            // sequence. For example, with 3 columns the fourth cost goes to (1,0).
            int row = 0;
            int col = 0;
            while ("RouteCostList".Equals(_reader.Name))
            {
                // RouteCostList
                _reader.ReadStartElement();

                while ("RouteCost".Equals(_reader.Name) || "RouteCostFault".Equals(_reader.Name))
                {
                    // RouteCost/RouteCostFault
                    MatrixRouteCost matrixRouteCost = new MatrixRouteCost();

                    // The attribute is read before ReadStartElement, so it is taken from the
                    // RouteCost element itself.
                    string fb = _reader.GetAttribute("FellBackToMajorRoads");
                    // Only the exact text "true" sets the flag; any other value, including "True",
                    // gives false. An absent attribute leaves the cost's default.
                    if (fb != null)
                        matrixRouteCost.SetFellBackToMajorRoads(fb.Equals("true"));
                    _reader.ReadStartElement();
                    
                    if ("TimeValue".Equals(_reader.Name))
                    {
                        // TimeValue
                        _reader.ReadStartElement();
                        // Values are parsed with the invariant culture, matching the server's
                        // dot decimal separator.
                        double val = Convert.ToDouble(_reader.ReadString(), CultureInfo.InvariantCulture);
                        // The raw number is interpreted in the TimeUnit read at the top of the
                        // matrix.
                        matrixRouteCost.SetTime(CommonXMLReader.TimeValueToTimeSpan(val, _timeUnit));
                        _reader.ReadEndElement();
                    }
                    if ("LinearValue".Equals(_reader.Name))
                    {
                        // LinearValue
                        _reader.ReadStartElement();
                        double val = Convert.ToDouble(_reader.ReadString(), CultureInfo.InvariantCulture);
                        Distance dist = new Distance(val, _distanceUnit);
                        matrixRouteCost.SetDistance(dist);
                        _reader.ReadEndElement();
                    }
                    // error occurred
                    if ("FaultMessage".Equals(_reader.Name))
                    {
                        // A FaultMessage marks the cost invalid; a RouteCost without one keeps
                        // whatever validity MatrixRouteCost starts with.
                        _reader.ReadStartElement();
                        matrixRouteCost.SetError(_reader.ReadString());
                        matrixRouteCost.SetValid(false);
                        _reader.ReadEndElement();
                    }
                    if ("FaultCode".Equals(_reader.Name))
                    {
                        _reader.ReadStartElement();
                        Convert.ToInt32(_reader.ReadString(), CultureInfo.CurrentCulture);
                        _reader.ReadEndElement();
                    }

                    // Closes the RouteCost or RouteCostFault element, whichever was opened.
                    _reader.ReadEndElement();
                    
                    matrixRouteCostMatrix.SetCost(row, col++, matrixRouteCost);
                    // Wraps to the next row once a row holds _cols entries, e.g. with _cols 2:
                    // (0,0), (0,1), then (1,0).
                    if (col >= _cols)
                    {
                        row++;
                        col = 0;
                    }

                }

                _reader.ReadEndElement();
            }

            // Closes the element opened at the start of this method, which encloses the units and
            // all the cost lists.
            _reader.ReadEndElement();

            return matrixRouteCostMatrix;
        }
    }
}
