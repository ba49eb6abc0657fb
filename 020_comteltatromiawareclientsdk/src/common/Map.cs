/*
 * Holds a map image and its context as used in XLS messages, converting between the stub
 * MapType/MapTypeEx types and plain properties. The MapType constructor reads a bounding box or,
 * failing that, a center context. It then reads base64-decoded image bytes, a URL, the format and
 * the pixel size from the Content element. The MapTypeEx constructor also reads zoom level values,
 * legends and a scale bar. toXLS goes the other way: it fills a caller-supplied MapType with the
 * contexts, the scale bar when the target is a MapTypeEx, and a newly built Content element. The
 * properties only store values and do no checks.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using System;
    using com.teltatro.miaware.clientsdk.common.geometry;
    using com.teltatro.miaware.clientsdk.stub;
    using com.teltatro.miaware.clientsdk.services.presentation;

    public class Map
    {
        virtual public CenterContext CenterContext
        {
            get
            {
                return m_centerContext;
            }

            set
            {
                this.m_centerContext = value;
            }
        }

        virtual public Envelope BBoxContext
        {
            get
            {
                return m_bBoxContext;
            }

            set
            {
                this.m_bBoxContext = value;
            }
        }

        virtual public string URL
        {
            get
            {
                return m_url;
            }

            set
            {
                this.m_url = value;
            }
        }

        virtual public byte[] Data
        {
            get
            {
                return m_data;
            }

            set
            {
                this.m_data = value;
            }
        }

        virtual public string Format
        {
            get
            {
                return m_format;
            }

            set
            {
                this.m_format = value;
            }
        }

        /// <summary>
        /// Pixel width. It stays 0 when the source content has no width, and toXLS then writes "0".
        /// </summary>
        private int m_width;
        virtual public int Width
        {
            get
            {
                return m_width;
            }

            set
            {
                this.m_width = value;
            }
        }

        private int m_height;
        virtual public int Height
        {
            get
            {
                return m_height;
            }

            set
            {
                this.m_height = value;
            }
        }


        public double ZoomLevelHeight
        {
            get
            {
                return zoomLevelHeight;
            }
            set
            {
                zoomLevelHeight = value;
            }
        }

        public double ZoomLevelWidth
        {
            get
            {
                return zoomLevelWidth;
            }
            set
            {
                zoomLevelWidth = value;
            }
        }

        public DistanceUnitType ZoomLevelUnit
        {
            get
            {
                return zoomLevelUnit;
            }
            set
            {
                zoomLevelUnit = value;
            }
        }

        public double ZoomLevelRadius
        {
            get
            {
                return zoomLevelRadius;
            }
            set
            {
                zoomLevelRadius = value;
            }
        }

        public LegendContent LegendContent
        {
            get
            {
                return legendContent;
            }
            set
            {
                legendContent = value;
            }
        }

        public LegendContent[] Legends
        {
            get
            {
                return legends;
            }
            set
            {
                legends = value;
            }
        }

        public ScaleBarContent ScaleBarContent
        {
            get
            {
                return scaleBarContent;
            }
            set
            {
                scaleBarContent = value;
            }
        }

        private Envelope m_bBoxContext = null;
        private CenterContext m_centerContext = null;
        private string m_url = null;
        private byte[] m_data = null;
        private string m_format = null;
        private double zoomLevelHeight;
        private double zoomLevelWidth;
        private DistanceUnitType zoomLevelUnit;
        private double zoomLevelRadius;
        private LegendContent legendContent;
        private LegendContent[] legends;
        private ScaleBarContent scaleBarContent;

        public Map(MapType xlsMapType)
        {
            if (xlsMapType != null)
            {
                // A bounding box takes precedence. The center context is read only when no
                // bounding box is present, so this constructor fills at most one of the two.
                if (xlsMapType.BBoxContext != null)
                {
                    BBoxContext = new Envelope(xlsMapType.BBoxContext);
                }
                else if (xlsMapType.CenterContext != null)
                {
                    this.CenterContext = new CenterContext(xlsMapType.CenterContext);
                }
				
                ContentType content = xlsMapType.Content;
                if (content != null)
                {
                    if (content.Data != null)
                    {
                        // Content.Data arrives as base64 text. Convert.FromBase64String throws
                        // FormatException on malformed input, and that exception escapes the
                        // constructor.
                        this.Data = Convert.FromBase64String(content.Data);
                    }
                    if (content.URL != null)
                    {
                        this.URL = content.URL;
                    }
                }
                if (content != null)
                {
                    this.Format = content.format;
                }
				
                // Height and width arrive as strings. int.Parse throws on non-numeric text such as
                // "256px", so such content makes construction fail.
                if (content != null && content.height != null)
                {
                    this.Height = int.Parse(content.height);
                }
                if (content != null && content.width != null)
                {
                    this.Width = int.Parse(content.width);
                }
            }
        }

        public Map(MapTypeEx xlsMapType)
        {
            if (xlsMapType != null)
            {
                // Zoom level values are read only when a ZoomLevel element exists. Otherwise the
                // three doubles keep their default of 0.
                if (xlsMapType.ZoomLevel != null)
                {
                    if (xlsMapType.ZoomLevel.height != null)
                        ZoomLevelHeight = xlsMapType.ZoomLevel.height;
                    if (xlsMapType.ZoomLevel.width != null)
                        ZoomLevelWidth = xlsMapType.ZoomLevel.width;
                    if (xlsMapType.ZoomLevel.unit != null)
                        ZoomLevelUnit = xlsMapType.ZoomLevel.unit;
                    // Radius is read through its Value and cast to double.
                    if (xlsMapType.ZoomLevel.Radius != null)
                        ZoomLevelRadius = (double)xlsMapType.ZoomLevel.Radius.Value;
                }
                if (xlsMapType.BBoxContext != null)
                {
                    BBoxContext = new Envelope(xlsMapType.BBoxContext);
                }
                else if (xlsMapType.CenterContext != null)
                {
                    this.CenterContext = new CenterContext(xlsMapType.CenterContext);
                }

                ContentType content = xlsMapType.Content;
                if (content != null)
                {
                    if (content.Data != null)
                    {
                        this.Data = Convert.FromBase64String(content.Data);
                    }
                    if (content.URL != null)
                    {
                        this.URL = content.URL;
                    }
                }
                if (content != null && (content.format != null))
                    this.Format = content.format;

                if (content != null && (content.height != null))
                    this.Height = int.Parse(content.height);

                if (content != null && (content.width != null))
                    this.Width = int.Parse(content.width);
                // LegendContent keeps only the first legend, while Legends holds every entry.
                // Entry 0 is therefore converted twice, giving two separate LegendContent objects.
                // An empty or missing array leaves both null.
                if (xlsMapType.LegendContent != null && (xlsMapType.LegendContent.Length > 0))
                {
                    LegendContent = new LegendContent(xlsMapType.LegendContent[0]);
                    legends = new LegendContent[xlsMapType.LegendContent.Length];

                    for (int i = 0; i < xlsMapType.LegendContent.Length; i++)
                    {
                        legends[i] = new LegendContent(xlsMapType.LegendContent[i]);
                    }
                }

                // Only this constructor reads a scale bar; the MapType constructor ignores it.
                if (xlsMapType.ScaleBarContent != null)
                    ScaleBarContent = new ScaleBarContent(xlsMapType.ScaleBarContent);
            }
        }

        public Map()
        {
        }

        /// <summary>	
        /// Method for transforming this Map to a XML representation.
        /// </summary>	
        /// <param name="xlsMapType">xls type for the map
        /// </param>
        /// <returns> The XLS element
        /// </returns>
        public MapType toXLS(MapType xlsMapType)
        {
            // toXLS fills and returns the caller's object rather than a new one. The scale bar is
            // written only when that object is actually a MapTypeEx.
            if (scaleBarContent != null && xlsMapType is MapTypeEx)
            {
                ((MapTypeEx)xlsMapType).ScaleBarContent = scaleBarContent.toXLS();
            }
            // Both contexts are written when both are set. The constructors fill at most one of
            // them, but the setters allow both.
            if (m_centerContext != null)
            {
                xlsMapType.CenterContext = m_centerContext.toXLS();
            }
            if (m_bBoxContext != null)
            {
                xlsMapType.BBoxContext = m_bBoxContext.toXLS();
            }

            // A new Content element always replaces any Content already on xlsMapType.
            ContentType content = new ContentType();
            // An empty byte array is treated like null, so no Data is written.
            if ((Data != null) && (Data.Length > 0))
            {
                content.Data = (System.Convert.ToBase64String(m_data));
            }
            if (URL != null)
            {
                content.URL = m_url;
            }
            content.format = m_format;
            // Height and width are always written, as "0" when never set. Format is written even
            // when it is null.
            content.height = (System.Convert.ToString(m_height));
            content.width = (System.Convert.ToString(m_width));

            // Zoom level and legend values are not written here; only the contexts, the scale bar
            // and the content are.
            xlsMapType.Content = content;

            return xlsMapType;
        }
    }
}
