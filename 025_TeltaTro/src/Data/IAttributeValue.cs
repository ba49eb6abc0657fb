using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// <para>This interface is deprecated.  <b>Use of this interface is not supported.</b></para>
	/// 
	/// Encapsulates a value and allows conversions to native types.
	/// </summary>
	public interface IAttributeValue : ICloneable
	{
		/// <summary>
		/// Clone. Create a deep copy of an object.
		/// </summary>
		new IAttributeValue Clone();
		/// <summary>
		/// The database type of the attribute.
		/// </summary>
		MIDbType DataType { get; }
		/// <summary>
		/// Copy from an attribute value
		/// </summary>
		void SetValue(IAttributeValue from, bool deepCopy);
		/// <summary>
		/// Is the value NULL
		/// </summary>
		bool IsNull { get; }
		/// <summary>
		/// Get the attribute value as a bool.
		/// </summary>
		bool GetBoolean();
		/// <summary>
		/// Get the attribute value as a int.
		/// </summary>
		int GetInt();
		/// <summary>
		/// Get the attribute value as a short.
		/// </summary>
		short GetShort();
		/// <summary>
		/// Get the attribute value as a double.
		/// </summary>
		double GetDouble();
		/// <summary>
		/// Get the attribute value as a string.
		/// </summary>
		string GetString();
		/// <summary>
		/// Get the attribute value as a IKey (StringKey).
		/// </summary>
		IKey GetKey();
		/// <summary>
		/// Get the attribute value as a DateTime.
		/// </summary>
		DateTime GetDateTime();
		/// <summary>
		/// Get the attribute value as a Teltatro.Data.Date.
		/// </summary>
		Date GetDate();
		/// <summary>
		/// Get the attribute value as a Teltatro.Data.Time.
		/// </summary>
		Time GetTime();
		/// <summary>
		/// Get the attribute value as a TeltaTro.Geometry.FeatureGeometry.
		/// </summary>
		TeltaTro.Geometry.FeatureGeometry GetFeatureGeometry();
		/// <summary>
		/// Get the attribute value as a Teltatro.Styles.Style.
		/// </summary>
		TeltaTro.Styles.Style GetStyle();
		/// <summary>
		/// Get the attribute value as a byte[]>
		/// </summary>
		byte[] GetBinary();
		/// <summary>
		/// Get the attribute value as a Teltatro.Raster.RasterInfo.
		/// </summary>
		TeltaTro.Raster.RasterInfo GetRasterInfo();
		/// <summary>
		/// Get the attribute value as a Teltatro.Raster.GridInfo.
		/// </summary>
		TeltaTro.Raster.GridInfo GetGridInfo();
		/// <summary>
		/// Get the attribute value as a Teltatro.Wms.WmsClient.
		/// </summary>
		TeltaTro.Wms.WmsClient GetWmsClient();

		/// <summary>
		/// Set the attribute to NULL
		/// </summary>
		void SetNull();
		/// <summary>
		/// Set to a bool value
		/// </summary>
		void SetBoolean(bool value);
		/// <summary>
		/// Set to a int value
		/// </summary>
		void SetInt(int value);
		/// <summary>
		/// Set to a short value
		/// </summary>
		void SetShort(short value);
		/// <summary>
		/// Set to a double value
		/// </summary>
		void SetDouble(double value);
		/// <summary>
		/// Set to a string
		/// </summary>
		void SetString(string value);
		/// <summary>
		/// Set to an IKey
		/// </summary>
		void SetKey(IKey value);
		/// <summary>
		/// Set to a FeatureGeometry
		/// </summary>
		void SetFeatureGeometry(TeltaTro.Geometry.FeatureGeometry value);
		/// <summary>
		/// Set to a Style
		/// </summary>
		void SetStyle(TeltaTro.Styles.Style value);
		/// <summary>
		/// Set to a DateTime
		/// </summary>
		void SetDateTime(DateTime value);
		/// <summary>
		/// Set to a Date
		/// </summary>
		void SetDate(Date value);
		/// <summary>
		/// Set to a Time
		/// </summary>
		void SetTime(Time value);
		/// <summary>
		/// Set to a byte[]
		/// </summary>
		void SetBinary(byte[] value);
		/// <summary>
		/// Set to a RasterInfo
		/// </summary>
		void SetRasterInfo(TeltaTro.Raster.RasterInfo value);
		/// <summary>
		/// Set to a GridInfo
		/// </summary>
		void SetGridInfo(TeltaTro.Raster.GridInfo value);
		/// <summary>
		/// Set to a WmsClient
		/// </summary>
		void SetWmsClient(TeltaTro.Wms.WmsClient value);
	}
}
