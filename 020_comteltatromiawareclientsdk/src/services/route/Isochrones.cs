using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	//Custom timing Matrix 可以定义一个行车路程的序列

	//存储成本，起始点，Tag，成本，时间值
	public class IsoCost
	{
		/// <summary>
		/// Cost is a plain int with no unit attached; the request that uses it decides how it is
		/// read.
		/// </summary>
		private int m_cost = 0;
		private string m_tag = null;
 
		public IsoCost()
		{
		}

		public IsoCost(string tag, int cost)
		{
			m_tag = tag;
			m_cost = cost;
		}

		public IsoCost(int cost) 
			: this(null, cost)
		{
		}

		//编辑时间	
		public  int Cost
		{
			get
			{
				return m_cost;
			}		
			set
			{
				m_cost = value;
			}		
		}

		//编辑标识
		public  string Tag
		{
			get
			{
				return m_tag;
			}		
			set
			{
				m_tag = value;
			}		
		}
	}

	//isochrones结果
	public abstract class IsoResult
	{
		//编写Tag属性
		public string Tag
		{
			get
			{
				return m_tag;
			}		
			set
			{
				m_tag = value;
			}		
		}

		//编写isochrones的geometry,多边形还是点

		public abstract Geometry getGeometry();
		private string m_tag = null;
 
		/// <summary>
		/// Protected, so only subclasses can be created; getGeometry returns a point set or a
		/// polygon set depending on the subclass.
		/// </summary>
		protected IsoResult()
		{
		}
	}

	public class IsoNodeResult : IsoResult
	{
		private MultiPoint m_points = null;

		public IsoNodeResult(string tag, MultiPoint points)
		{
			this.Tag = tag;
			m_points = points;
		}

		// 由XML对象构造IsoNodeResult
		internal IsoNodeResult(IsoNodeResultType xlsIsoNode)
		{
			// A null XML object gives a result with a null tag and null geometry, not an
			// exception.
			if (xlsIsoNode != null) 
			{
				this.Tag = xlsIsoNode.tag;
				// A missing or empty point list leaves the geometry null, so getGeometry can
				// return null.
				if (xlsIsoNode.Point != null && xlsIsoNode.Point.Length>0) 
				{
					m_points = new MultiPoint();
					for (int i = 0; i < (int) (xlsIsoNode.Point.Length); i++) 
					{
						m_points.addPoint(new Point(xlsIsoNode.Point[i]));
					}
				}
			}
		}

		public IsoNodeResult(MultiPoint points) 
			: this(null, points)
		{
		}
		
		/// <summary>
		/// isoresult里的geometry
		/// </summary>
		/// <returns>geometry</returns>
		public override Geometry getGeometry()
		{
			return m_points;
		}
	}

	/// <summary>
	/// isochrones的一种，多边形表示
	/// </summary>
	public class IsoPolygonResult : IsoResult
	{
		private MultiPolygon m_multipolygon = null;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tag">tag</param>
		/// <param name="multipolygon">Polygon</param>
		public IsoPolygonResult(string tag, MultiPolygon multipolygon)
		{
			this.Tag = tag;
			m_multipolygon = multipolygon;
		}

		/// <summary>
		/// 由XML对象构造IsoPolygonResult
		/// </summary>
		/// <param name="xlsIsoPoly">the IsoPolygonResultType XML object</param>
		internal IsoPolygonResult(IsoPolygonResultType xlsIsoPoly)
		{
			if (xlsIsoPoly != null) 
			{
				this.Tag = xlsIsoPoly.tag;
				// Without a routing polygon the geometry stays null.
				if (xlsIsoPoly.RoutingPolygon != null) 
				{
					m_multipolygon = new MultiPolygon(xlsIsoPoly.RoutingPolygon);
				}
			}
		}
		
		public IsoPolygonResult(MultiPolygon multipolygon) 
			: this(null, multipolygon)
		{
		}
		
		
		/// <summary>
		/// 返回isoresult里的geometry
		/// </summary>
		/// <returns> geometry</returns>
		public override Geometry getGeometry()
		{
			return m_multipolygon;
		}
	}
	
	/// <summary>
	/// 存储isochrone的结果（起始点和isoresult）
	/// </summary>
	public class IsoResultList
	{
		private Point m_startPoint;
		private IsoResult[] m_isoResult;

		/// <summary>
		/// Gets or sets the start point property.
		/// </summary>
		/// <returns> The positional geometry of the start point</returns>
		public virtual Point StartPoint
		{
			get
			{
				return m_startPoint;
			}		
			set
			{
				m_startPoint = value;
			}		
		}
		
		/// <summary>
		/// Gets or sets the  the array of IsoResults
		/// </summary>
		/// <returns> an array of isoresult objects</returns>
		public virtual IsoResult[] IsoResult
		{
			get
			{
				return m_isoResult;
			}		
			set
			{
				m_isoResult = value;
			}		
		}

		/// <summary>
		/// Contructs an IsoResultList from the corresponding XML object
		/// </summary>
		/// <param name="xlsIsoRes">IsoResultList XML object </param>
		internal IsoResultList(IsoResultListType xlsIsoRes)
		{
			// Holds the start point and one result per entry, each built as node or polygon by its
			// XML type.
			if (xlsIsoRes != null) 
			{
				if (xlsIsoRes.StartPoint != null) 
				{
					m_startPoint = new Point(xlsIsoRes.StartPoint);
				}
				if (xlsIsoRes.IsoResult != null && xlsIsoRes.IsoResult.Length>0) 
				{
					m_isoResult = new IsoResult[xlsIsoRes.IsoResult.Length];
					for (int i = 0; i < (int) (xlsIsoRes.IsoResult.Length); i++) 
					{
						// Entries that are neither node nor polygon types stay null in the array,
						// so the array length matches the XML but an element can be null.
						if (xlsIsoRes.IsoResult[i] is IsoNodeResultType)
						{
							m_isoResult[i] = new IsoNodeResult((IsoNodeResultType)xlsIsoRes.IsoResult[i]);
						}
						else if (xlsIsoRes.IsoResult[i] is IsoPolygonResultType)
						{
							m_isoResult[i] = new IsoPolygonResult((IsoPolygonResultType)xlsIsoRes.IsoResult[i]);
						}
					}
				}
			}
		}
	}
}
