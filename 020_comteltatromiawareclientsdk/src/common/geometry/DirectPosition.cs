using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
    /// <summary>
    /// Defines the DirectPosition class.
    /// This class defines the position, srsName which defines the coordinate 
    /// reference system used by this position, dimension defines the coordinate Dimension
    /// </summary>
    public class DirectPosition
    {
        /// <summary>
        /// Coordinate reference system name; null means the position carries none and toXLS then
        /// omits it.
        /// </summary>
        private string m_srsName;

    
        /// <summary>
        /// Number of coordinates per position; toXLS writes it only when it is not zero.
        /// </summary>
        private int m_dimension;
      
        // finlly value is stored in this field
        private string swap = null;
    
        #region Constructors

        /// <summary>
        /// Starts as a 2D position with no coordinates, so Value and doubleValue stay null until
        /// set.
        /// </summary>
        public DirectPosition()
        {
            dimension = 2;
        }

        // Constructor 
        /// <summary>
        /// Constructor for a DirectPosition object( for serialization from XmlDocument)
        /// </summary>
        /// <param name="dpt"></param>
        public DirectPosition(DirectPositionType dpt)
        {          
            // Each field is copied only when present in the message, so missing attributes leave
            // the defaults in place.
            if (dpt.srsName != null) srsName = dpt.srsName;
            if (dpt.Value != null) swap = dpt.Value;           
            // An explicit dimension attribute wins over the coordinate text; a non-numeric value
            // makes Int32.Parse throw.
            if (dpt.dimension != null) dimension = Int32.Parse(dpt.dimension);
            else
            {
                // Without a dimension attribute, it is inferred from the coordinate text, and a
                // blank or missing text leaves it at zero.
                if ( swap != null && swap.Trim() != "")
                {
                    dimension = GetDimension(swap);
                }
            }
        }
        
        /// <summary>
        /// Constructor for a DirectPosition Object (for creating 2D geometry)
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <param name="srsName">srsName</param>
        public DirectPosition(double x, double y, string srsName) 
        {                 
            if (srsName != null) this.srsName = srsName;
            // Coordinates are stored as invariant text, for example x 1.5 and y 2 become "1.5 2".
            XYZToString(new double[2]{x,y});
            dimension = 2;
        }
        /// <summary>
        /// Constructor for a DirectPosition Object (for creating 2D geometry)
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        public DirectPosition(double x, double y)
        {
            XYZToString(new double[2] { x, y });
            dimension = 2;
        }

        /// <summary>
        /// Constructor for a DirectPosition Object (for creating 3D geometry)
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <param name="z">z coordinate</param>
        /// <param name="srsName"></param>
        public DirectPosition(double x, double y, double z, string srsName) 
        {
            if (srsName != null) this.srsName = srsName;
            XYZToString(new double[3] {x,y,z});
            dimension = 3;
        }

        /// <summary>
        /// Constructor for a DirectPosition Object. It will determine 2D or 3D by the doubleValue array.
        /// </summary>
        /// <param name="doubleValue"></param>
        /// <param name="srsName">according to coordinate system name match the doubleValue</param>
        /// <param name="dimension">coordinate array value count 2 or count 3</param>
        public DirectPosition(double[] doubleValue, string srsName, int dimension)
        {
            if (srsName != null) this.srsName = srsName;
            // Arrays of any other length, or null, leave Value unset while the dimension argument
            // is still stored.
            if (doubleValue != null && (doubleValue.Length == 2 || doubleValue.Length == 3))
            {
                // The setter already writes the text form, so the XYZToString call below writes
                // the same string again.
                this.doubleValue = doubleValue;
                XYZToString(doubleValue);
            }
            // An int is never null, so the given dimension is always stored, even when it
            // disagrees with the array length.
            if (dimension != null) this.dimension = dimension;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// get or set srsName
        /// </summary>
        public string srsName
        {
            get { return m_srsName; }
            set { m_srsName = value; }
        }
        /// <summary>
        /// get or set dimension, in miaware, 2 or 3
        /// </summary>
        public int dimension
        {
            get { return m_dimension; }
            set { m_dimension = value; }
        }
        /// <summary>
        /// get or set the value of X,or X,Y,or X, Y, Z
        /// </summary>
        public string Value
        {
            // Value and doubleValue share one backing string, so setting either replaces the
            // other.
            get { return swap; }
            set { swap = value; }
        }

        /// <summary>
        /// get or set the value of geometry, format: {X,Y,Z}
        /// </summary>
        public double[] doubleValue
        {
            set 
            {
                // Formats with en-US number rules so the decimal separator is always a dot,
                // whatever the thread culture is.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                // Only 2 or 3 values are written; any other length keeps the previous text
                // unchanged.
                if (value != null && value.Length == 2)
                    swap = value[0].ToString(ci.NumberFormat) + " " + value[1].ToString(ci.NumberFormat);
                if (value != null && value.Length == 3)
                    swap = value[0].ToString(ci.NumberFormat) + " " + value[1].ToString(ci.NumberFormat)
                        + " " + value[2].ToString(ci.NumberFormat); 
            }
            get
            {
                // Parsed again on every read, so a malformed Value surfaces here as an
                // ApplicationException.
                return XYZToDouble(swap);
            }
        }
        #endregion Properties

        // convert double to string 
        private void XYZToString(double[] XYZ)
        {
            // Same formatting as the doubleValue setter: single spaces between values and a dot as
            // the decimal separator.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
            if (XYZ != null && XYZ.Length == 2)
                Value = XYZ[0].ToString(ci.NumberFormat) + " " + XYZ[1].ToString(ci.NumberFormat);
            if (XYZ != null && XYZ.Length == 3)
                Value = XYZ[0].ToString(ci.NumberFormat) + " " + XYZ[1].ToString(ci.NumberFormat)
                    + " " + XYZ[2].ToString(ci.NumberFormat);
        }
        // convert string to double
        private double[] XYZToDouble(string xyz)
        {
            double []values = null;
            try
            {
                // Expects single-space separators; text with no space gives index -1, and
                // Substring then throws, which is reported below as invalid coordinates.
                int index = xyz.IndexOf(" ", 0, xyz.Length);
                string X = xyz.Substring(0, index);
                string YZ = xyz.Substring(index + 1, xyz.Length - index - 1);
                int index1 = YZ.IndexOf(" ", 0, YZ.Length);
                // One space means two values, for example "10 20" gives {10, 20}.
                if (index1 == -1)
                {
                    values = new double[2];
                    // Parsing is invariant, and thousands separators and trailing signs are
                    // accepted, so "1,000" reads as 1000.
                    values[0] = double.Parse(X, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowTrailingSign,
                                                   System.Globalization.NumberFormatInfo.InvariantInfo);
                    values[1] = double.Parse(YZ, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowTrailingSign,
                                                   System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                else
                {
                    // With a second space, "1 2 3" splits into Y "2" and Z "3", and any text after
                    // a third space stays in Z and makes its parse fail.
                    int index2 = YZ.IndexOf(" ", 0, YZ.Length);
                    string Y = YZ.Substring(0, index2);
                    string Z = YZ.Substring(index2 + 1, YZ.Length - index2 - 1);
                    values = new double[3];
                    values[0] = double.Parse(X,
                                             System.Globalization.NumberStyles.Float |
                                             System.Globalization.NumberStyles.AllowThousands |
                                             System.Globalization.NumberStyles.AllowTrailingSign,
                                             System.Globalization.NumberFormatInfo.InvariantInfo);
                    values[1] = double.Parse(Y,
                                                 System.Globalization.NumberStyles.Float |
                                                 System.Globalization.NumberStyles.AllowThousands |
                                                 System.Globalization.NumberStyles.AllowTrailingSign,
                                                 System.Globalization.NumberFormatInfo.InvariantInfo);
                    values[2] = double.Parse(Z,
                                                System.Globalization.NumberStyles.Float |
                                                System.Globalization.NumberStyles.AllowThousands |
                                                System.Globalization.NumberStyles.AllowTrailingSign,
                                                System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }
            catch (Exception ex)
            {
                // Every parse or split failure, including null input, is turned into this single
                // exception type with the cause's message.
                throw new ApplicationException("Invalid coordinates: " + ex.Message);
            }
            return values;
        }
        // convert DirectPosition to xls jaxb type
        public DirectPositionType toXLS()
        {
            DirectPositionType resultDirectPosition = new DirectPositionType();

            // Zero counts as unset, so a position with no dimension known produces no dimension
            // attribute.
            if (this.dimension != null && this.dimension != 0)
            {
                resultDirectPosition.dimension = this.dimension.ToString();
            }
            if (this.srsName != null)
                resultDirectPosition.srsName = this.srsName;

            if (this.Value != null)
                resultDirectPosition.Value = this.swap;

            return resultDirectPosition;
        }
        //get dimension from coordinate array
        private int GetDimension(string coord)
        {
            int d =0;
            // Assumes the text has at least one space; none makes Substring throw, unlike the
            // parse path, which wraps the error.
            int index = coord.IndexOf(" ", 0, coord.Length);
            String X = coord.Substring(0, index);
            String YZ = coord.Substring(index + 1, coord.Length - index - 1);
            int index1 = YZ.IndexOf(" ", 0, YZ.Length);
            if (index1 == -1)
            {
                d = 2;
            }
            else
            {
                String Y = YZ.Substring(0, index1);
                String Z = YZ.Substring(index1 + 1, YZ.Length - index1 - 1);
                // A trailing space after two values, as in "1 2 ", leaves Z empty and still counts
                // as 2D.
                if (Z != null && Z.Trim() != "")
                    d = 3;
                else
                    d = 2;
                     
            }
            return d;
        }
    }
}
