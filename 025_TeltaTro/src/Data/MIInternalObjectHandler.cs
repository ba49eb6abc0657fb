/*
 * Holds, for one parameter value, the native wrapper objects and managed values that the data
 * access layer reads back through the Get_ methods. Callers load it through the Set_ methods,
 * calling Init first to clear the previous value's objects. Init leaves the type code and
 * precision alone. Styles, dates and times may be stored in managed form and are turned into
 * native form only when read: Get_mAllStyle builds a new native style on each call, while
 * Get_mTime and Get_mDate convert once and then return the cached result.
 */
using System;
using TeltaTro.CoordSysWrapper;
using TeltaTro.StylesWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.UtilityWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Engine;


namespace TeltaTro.Data
{
	/// <summary>
	/// Holds the internal objects handed to the data access layer for a parameter value.
	/// </summary>
	internal sealed class MIInternalObjectHandler:IInternalObjectHandler
	{
		private mGeoObject	 m_mGeoObject;
		private FeatureGeometry m_FeatureGeometry;
		private mCoordSys	 m_mCoordSys;
		private mAllStyle	 m_mAllStyle;
		/// <summary>
		/// Counts as unset while any of y, m or d is zero; Get_mDate then fills it from m_Date.
		/// </summary>
		private mmiDATE	m_mDate;
		private mmiTime     m_mTime;
		private Key		 m_Key;
		private EmMIDbType	 m_MIDbType;
		private int			m_Precision;


		private mRasterImageInfo	m_mRasterInfo;
		private mGridImageInfo		m_mGridInfo;
		private mWMSImageInfo		m_mWmsInfo;

		private Style		 m_Style;
		private Date		 m_Date;
		private Time		 m_Time;


		/// <summary>
		/// Zeroing the native date makes the next Get_mDate convert the newly set Date instead of
		/// returning the old one.
		/// </summary>
		public void Init()
		{
			m_mGeoObject  = null;
			m_FeatureGeometry = null;
			m_mCoordSys   = null;
			m_mAllStyle   = null;
			m_mDate.y = 0;
			m_mDate.m = 0;
			m_mDate.d = 0;
			m_mTime  = null;
			m_Key		  = null;

			m_mRasterInfo = null;
			m_mGridInfo   = null;
			m_mWmsInfo	  = null;

			m_Style		  = null;
		}
		//---------------------------------------------------------------
		// Default constructor
		//---------------------------------------------------------------
		internal MIInternalObjectHandler()
		{		
			// The handler starts with the int type code and zero precision.
			m_MIDbType = EmMIDbType.miTypeInt;
			m_Precision = 0;

			Init();
		}

		public mGeoObject Get_mGeoObject()
		{
			return m_mGeoObject;
		}
		public mCoordSys  Get_mCoordSys()
		{
			return  m_mCoordSys;
		}
		/// <summary>
		/// m_Key is null after Init until Set_Key is called, and ToString is called on it directly.
		/// </summary>
		public string    Get_KeyString()
		{
			return m_Key.ToString();
		}
		public EmMIDbType Get_MIDbType()
		{
			return m_MIDbType;
		}
		public int Get_Precision()
		{
			return m_Precision;
		}
		public mRasterImageInfo Get_mRasterInfo()
		{
			return m_mRasterInfo;
		}
		public mGridImageInfo Get_mGridInfo()
		{
			return m_mGridInfo;
		}
		public mWMSImageInfo Get_mWMSInfo()
		{
			return m_mWmsInfo;
		}

		public bool Get_IsLegacyLine()
		{
			// Only a MultiCurve carries the legacy-line flag; any other geometry, or none, gives
			// false.
			if (m_FeatureGeometry != null && m_FeatureGeometry is MultiCurve)
			{
				return ((MultiCurve) m_FeatureGeometry).IsLegacyLine;
			}
			return false;
		}

		public mAllStyle Get_mAllStyle()
		{
			// A native style set through Set_mAllStyle wins; otherwise the managed style is
			// wrapped and copied into a fresh mAllStyle, and this result is not cached.
			if( m_mAllStyle != null )
				return m_mAllStyle;
			else if( m_Style != null )
			{
				mAllStyle wStyle = null;

				CompositeStyle style = new CompositeStyle( m_Style );
				wStyle = new mAllStyle();
				style.GetmAllStyle( wStyle );
				// Keeps the CompositeStyle reachable until GetmAllStyle has finished with it.
				System.GC.KeepAlive(style);

				return wStyle;
			}
			return null;
		}

		public void Set_FeatureGeometry(FeatureGeometry Value)
		{
			// Value must not be null, because GetInternal is called on it.
			m_FeatureGeometry = Value;

			// save the referebce to the mGeoObject,  so its lifetime will be managed
			// correctly.
			m_mGeoObject = Value.GetInternal();
		}

		public mmiTime Get_mTime()
		{
			// if we now have a valid MapBasic time then return it.
			if(m_mTime != null)
			{
				return m_mTime;
			}
			
			// otherwise, create an equivalent mapBasic time
			m_mTime = new mmiTime(m_Time.TotalHundredNanoseconds);
			return m_mTime;
		}

		public mmiDATE Get_mDate()
		{
			// if m_mDate already holds a valid date, simply return it
			if(m_mDate.y > 0 && m_mDate.m > 0 && m_mDate.d > 0)
			{
				return m_mDate;
			}
			// Convert.ToInt16 and Convert.ToSByte throw OverflowException for a part outside their
			// range, for example a year above 32767.
			m_mDate.y = Convert.ToInt16(m_Date.Year);
			m_mDate.m = Convert.ToSByte(m_Date.Month);
			m_mDate.d = Convert.ToSByte(m_Date.Day);

			return m_mDate;
		}

		public void Set_mCoordSys(mCoordSys Value)
		{
			m_mCoordSys   = Value;		
		}
	

		public void Set_mAllStyle(mAllStyle Value)
		{
			m_mAllStyle = Value;
		}
		public void Set_Style( Style Value )
		{
			m_Style = Value;
		}


		public void Set_Key(Key Value)
		{
			m_Key = Value;			
		}

		public void Set_MIDbType(EmMIDbType Value)
		{
			m_MIDbType = Value;			
		}

		public void Set_Precision(int Value)
		{
			m_Precision = Value;
		}

		public void Set_mRasterInfo(mRasterImageInfo Value)
		{
			m_mRasterInfo = Value;
		}

		public void Set_mGridInfo(mGridImageInfo Value)
		{
			m_mGridInfo = Value;
		}

		public void Set_mWmsInfo(mWMSImageInfo Value)
		{
			m_mWmsInfo = Value;
		}

		public void Set_Date(Date Value)
		{
			m_Date = Value;			
		}

		public void Set_Time( Time Value )
		{
			m_Time = Value;
		}
	}
}
