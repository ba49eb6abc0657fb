using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using TeltaTro.Data.Provider;
using TeltaTro.Data.Provider.Ogc;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Raster;
using TeltaTro.Styles;
using TeltaTro.Wms;

namespace TeltaTro.Data
{
	/// <summary>
	/// AllType is a helper class that is used for stub SPIs.
	/// It is derived from the internal AttributeValue in TeltaTro.Data.Common.
	/// Once the internal AttributeValue is marked as no longer internal,
	/// this class will begone.
	/// NOTE:  Serialization of subclasses of gecode types is really showing
	/// its teeth with this class, if you change any members you will need to
	/// modify the serializer/deserializer.
	/// </summary>
	internal class AllType : IAttributeValueExtended, IAttributeValue, ICloneable
	{
		/// <summary>
		/// m_intValue holds SmallInt, Int and Int64. m_doubleValue holds Double and dBaseDecimal.
		/// m_objectValue holds strings, keys, dates, times and all object kinds. Fields belonging
		/// to another type keep stale values after the type changes, so readers must dispatch on
		/// m_type. Adding or changing a member means updating SetValue, Equals, ToString and
		/// SetFromValueUtil together.
		/// </summary>
		private bool m_isNull;
		private MIDbType m_type;
		private long m_intValue;
		private bool m_booleanValue;
		private double m_doubleValue;
		private byte[] m_binaryValue;
		private object m_objectValue;

		/// <summary>
		/// Default constructor sets a null value
		/// </summary>
		public AllType()
		{
			// A new value is null. m_type keeps the enum's default, so DataType means nothing
			// until a setter runs.
			SetNull();
		}

		/// <summary>
		/// Create an attribute value of type Boolean.
		/// </summary>
		/// <param name="z">Value of the attribute.</param>
		public AllType(bool z)
		{
			SetBoolean(z);
		}

		/// <summary>
		/// Create an attribute value of type SmallInt.
		/// </summary>
		/// <param name="s">Value of the attribute.</param>
		public AllType(short s)
		{
			SetShort(s);
		}
		/// <summary>
		/// Create an attribute value of type Integer.
		/// </summary>
		/// <param name="i">Value of the attribute.</param>
		public AllType(int i)
		{
			SetInt(i);
		}
		/// <summary>
		/// Create an attribute value of type Int64.
		/// </summary>
		/// <param name="i">Value of the attribute.</param>
		public AllType(long i)
		{
			SetInt64(i);
		}
		/// <summary>
		/// Create an attribute value of type Double.
		/// </summary>
		/// <param name="d">Value of the attribute.</param>
		public AllType(double d)
		{
			SetDouble(d);
		}
		/// <summary>
		/// Create an attribute value of type String.
		/// </summary>
		/// <param name="s">Value of the attribute.</param>
		public AllType(string s)
		{
			SetString(s);
		}
		/// <summary>
		/// Create an attribute value of type Binary.
		/// </summary>
		/// <param name="b">Value of the attribute.</param>
		public AllType(byte[] b)
		{
			SetBinary(b);
		}

		/// <summary>
		/// Create an attribute value of type DateTime.
		/// </summary>
		/// <param name="d">Value of the attribute.</param>
		public AllType(DateTime d)
		{
			SetDateTime(d);
		}

		/// <summary>
		/// Create an attribute value of type FeatureGeometry.
		/// </summary>
		/// <param name="g">Value of the attribute.</param>
		public AllType(FeatureGeometry g)
		{
			SetFeatureGeometry(g);
		}

		/// <summary>
		/// Create an attribute value of type Style.
		/// </summary>
		/// <param name="s">Value of the attribute.</param>
		public AllType(TeltaTro.Styles.Style s)
		{
			SetStyle(s);
		}

		/// <summary>
		/// Create an attribute value of type WmsClient
		/// </summary>
		/// <param name="wms">WmsClient value of the attribute.</param>
		public AllType(WmsClient wms)
		{
			SetWmsClient(wms);
		}

		/// <summary>
		/// Create an attribute value of type Raster.
		/// </summary>
		/// <param name="r">Value of the attribute.</param>
		public AllType(RasterInfo r)
		{
			SetRasterInfo(r);
		}

		/// <summary>
		/// Create an attribute value of type Grid.
		/// </summary>
		/// <param name="gridinfo">Value of the attribute.</param>
		public AllType(GridInfo gridinfo)
		{
			SetGridInfo(gridinfo);
		}

		/// <summary>
		/// The data type of this attribute value.
		/// </summary>
		public MIDbType DataType
		{
			get { return m_type; }
		}

		#region Setters

		private void SetDataType(MIDbType type)
		{
			// Every typed setter passes through here, so setting any value clears the null flag.
			m_isNull = false;
			m_type = type;
		}


		/// <summary>
		/// Create a deep copy of this instance.
		/// </summary>
		/// <returns>The deep copy of this instance.</returns>
		public AllType Clone()
		{
			// The copy goes through SetFromValueEx so that Int64 is handled. Even this deep copy
			// shares a Raster value with the source.
			AllType value = new AllType();
			AllType.SetFromValueEx(value, this, true);
			return value;
		}

		/// <summary>
		/// Set from the type of AllType.
		/// </summary>
		/// <param name="from"></param>
		public void SetValue(AllType from)
		{
			// This is a shallow copy: the byte array and the object reference are shared with
			// from, so a Style or geometry changed through either instance shows in both.
			m_isNull = from.m_isNull;
			m_type = from.m_type;
			m_intValue = from.m_intValue;
			m_booleanValue = from.m_booleanValue;
			m_doubleValue = from.m_doubleValue;
			m_binaryValue = from.m_binaryValue;
			m_objectValue = from.m_objectValue;
		}

		#endregion Setters

		/// <summary>
		/// Create a deep copy of this instance.
		/// </summary>
		/// <returns>The deep copy of this instance.</returns>
		IAttributeValueExtended IAttributeValueExtended.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Create a deep copy of this instance.
		/// </summary>
		/// <returns>The deep copy of this instance.</returns>
		IAttributeValue IAttributeValue.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Create a deep copy of this instance.
		/// </summary>
		/// <returns>The deep copy of this instance.</returns>
		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Set the value from an instance of the IAttributeValueExtended interface.
		/// </summary>
		/// <param name="from">IAttributeValue to copy from.</param>
		/// <param name="deepCopy">True for a deep copy, false for a shallow copy.</param>
		public void SetValue(IAttributeValue from, bool deepCopy)
		{
			AllType altype = from as AllType;
			// Only AllType sources take the field-by-field shortcut. Other implementations, and
			// every deep copy, go through the typed getters.
			if (!deepCopy && altype != null)
			{
				SetValue(altype);
				return;
			}
			AllType.SetFromValue(this, from, deepCopy);
		}

		/// <summary>
		/// Set the value from an instance of the IAttributeValueExtended interface.
		/// </summary>
		/// <param name="from">IAttributeValue to copy from.</param>
		/// <param name="deepCopy">True for a deep copy, false for a shallow copy.</param>
		public void SetValueEx(IAttributeValueExtended from, bool deepCopy)
		{
			AllType altype = from as AllType;
			if (!deepCopy && altype != null)
			{
				SetValue(altype);
				return;
			}
			AllType.SetFromValueEx(this, from, deepCopy);
		}

		private void throwIfNull()
		{
			if (m_isNull)
				throw new FeatureException(FeatureMessageKey.AttributeValueIsNull);
		}

		#region IAttributeValueExtended Members

		/// <summary>
		/// Indicates whether a column value is null.
		/// </summary>
		/// <returns></returns>
		public bool IsNull
		{
			get { return (m_isNull); }
		}

		/// <summary>
		/// Sets the column value to null
		/// </summary>
		public void SetNull()
		{
			// Only the flag changes. m_type and the stored fields stay, so DataType still reports
			// the last type that was set.
			m_isNull = true;
		}

		/// <summary>
		/// Obtains the value of type Boolean from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Boolean from the <see cref="AttributeValue"/> object.</returns>
		public bool GetBoolean()
		{
			throwIfNull();
			if (m_type == MIDbType.Boolean)
				return m_booleanValue;
			// A non-Boolean value falls back to GetInt. An Int or SmallInt of 0 gives false and
			// any other value, such as -3, gives true. Int64 and all other types throw
			// UnconvertableType.
			return (GetInt() != 0);
		}

		/// <summary>
		/// Sets the attribute value of type Boolean.
		/// </summary>
		/// <param name="z">The value of type Boolean.</param>
		public void SetBoolean(bool z)
		{
			SetDataType(MIDbType.Boolean);
			m_booleanValue = z;
		}

		/// <summary>
		/// Returns the SmallInt field of the AttributeValue object as short.
		/// </summary>
		/// <returns>A value of type Int16 from the <see cref="AttributeValue"/> object.</returns>
		public short GetShort()
		{
			throwIfNull();

			// Only SmallInt is accepted; an Int holding 5 throws even though it would fit.
			if (m_type == MIDbType.SmallInt)
				return (short)(m_intValue);
			else
				throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the value of the <see cref="AttributeValue"/> object to type SmallInt.
		/// </summary>
		/// <param name="s">The value of type Int16.</param>
		public void SetShort(short s)
		{
			SetDataType(MIDbType.SmallInt);
			m_intValue = s;
		}

		/// <summary>
		/// Obtains the value of type Int32 from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Int32 from the <see cref="AttributeValue"/> object.</returns>
		public int GetInt()
		{
			throwIfNull();
			// Int64 is rejected even when the value fits in 32 bits. SmallInt widens.
			if (m_type != MIDbType.Int && m_type != MIDbType.SmallInt)
				throw new FeatureException(FeatureMessageKey.UnconvertableType);
			else
				return (int)m_intValue;
		}

		/// <summary>
		/// Sets the attribute value of type Int32.
		/// </summary>
		/// <param name="i">The value of type Int32.</param>
		public void SetInt(int i)
		{
			SetDataType(MIDbType.Int);
			m_intValue = i;
		}

		/// <summary>
		/// Obtains the value of type Int64 from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Int64 from the <see cref="AttributeValue"/> object.</returns>
		public long GetInt64()
		{
			throwIfNull();
			// All three integer kinds widen to long without loss.
			if ((m_type != MIDbType.Int64) && (m_type != MIDbType.Int) && (m_type != MIDbType.SmallInt))
				throw new FeatureException(FeatureMessageKey.UnconvertableType);
			else
				return m_intValue;
		}

		/// <summary>
		/// Sets the attribute value of type Int64.
		/// </summary>
		/// <param name="i">The value of type Int64.</param>
		public void SetInt64(long i)
		{
			SetDataType(MIDbType.Int64);
			m_intValue = i;
		}

		/// <summary>
		/// Obtains the value of type Double from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Double from the <see cref="AttributeValue"/> object.</returns>
		public double GetDouble()
		{
			throwIfNull();
			if (m_type == MIDbType.Double)
				return m_doubleValue;
			// Integer kinds convert to double. Beyond 2^53 they can round, so an Int64 of
			// 9007199254740993 reads back as 9007199254740992.
			if (
				(m_type == MIDbType.Int) ||
				(m_type == MIDbType.SmallInt) ||
				(m_type == MIDbType.Int64))
				return m_intValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}
		/// <summary>
		/// Sets the attribute value of type Double.
		/// </summary>
		/// <param name="d">The value of type Double.</param>
		public void SetDouble(double d)
		{
			SetDataType(MIDbType.Double);
			m_doubleValue = d;
		}

		/// <summary>
		/// Obtains the value of type String from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type String from the <see cref="AttributeValue"/> object.</returns>
		public string GetString()
		{
			throwIfNull();
			if (m_type == MIDbType.String)
				return (string)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type String.
		/// </summary>
		/// <param name="s">The value of type String.</param>
		public void SetString(string s)
		{
			// Null is refused rather than stored; use SetNull for a null value. The other
			// reference setters follow the same rule.
			if (s == null)
				throw new ArgumentNullException("s");
			SetDataType(MIDbType.String);
			m_objectValue = s;
		}

		/// <summary>
		/// Obtains the value of type Key from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Key from the <see cref="AttributeValue"/> object.</returns>
		public IKey GetKey()
		{
			throwIfNull();
			if (m_type == MIDbType.Key)
				return (IKey)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type Key.
		/// </summary>
		/// <param name="k">The value of type Key.</param>
		public void SetKey(IKey k)
		{
			if (k == null)
				throw new ArgumentNullException("k");
			SetDataType(MIDbType.Key);
			m_objectValue = k;
		}

		/// <summary>
		/// Obtains the value of type Binary from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Binary from the <see cref="AttributeValue"/> object.</returns>
		public byte[] GetBinary()
		{
			throwIfNull();
			if (m_type == MIDbType.Binary)
				return (byte[])m_binaryValue.Clone();
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type Binary.
		/// </summary>
		/// <param name="b">The value of type Binary.</param>
		public void SetBinary(byte[] b)
		{
			if (b == null)
				throw new ArgumentNullException("b");
			SetDataType(MIDbType.Binary);
			// The caller's array is stored without copying, so later changes to it show through.
			m_binaryValue = b;
		}

		/// <summary>
		/// Obtains the value of type Date from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Date from the <see cref="AttributeValue"/> object.</returns>
		public Date GetDate()
		{
			throwIfNull();
			if (m_type == MIDbType.Date)
				return (Date)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type Date.
		/// </summary>
		/// <param name="d">The value of type Date.</param>
		public void SetDate(Date d)
		{
			SetDataType(MIDbType.Date);
			m_objectValue = d;
		}

		/// <summary>
		/// Obtains the value of type DateTime from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type DateTime from the <see cref="AttributeValue"/> object.</returns>
		public DateTime GetDateTime()
		{
			throwIfNull();
			if (m_type == MIDbType.DateTime)
				return (DateTime)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type DateTime.
		/// </summary>
		/// <param name="dt">The value of type DateTime.</param>
		public void SetDateTime(DateTime dt)
		{
			SetDataType(MIDbType.DateTime);
			m_objectValue = dt;
		}


		/// <summary>
		/// Obtains the value of type Time from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Time from the <see cref="AttributeValue"/> object.</returns>
		public Time GetTime()
		{
			throwIfNull();
			if (m_type == MIDbType.Time)
				return (Time)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type Time.
		/// </summary>
		/// <param name="t">The value of type Time.</param>
		public void SetTime(Time t)
		{
			SetDataType(MIDbType.Time);
			m_objectValue = t;
		}

		/// <summary>
		/// Obtains the value of type FeatureGeometry from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type FeatureGeometry from the <see cref="AttributeValue"/> object.</returns>
		public FeatureGeometry GetFeatureGeometry()
		{
			throwIfNull();
			if (m_type == MIDbType.FeatureGeometry)
				return (FeatureGeometry)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type FeatureGeometry.
		/// </summary>
		/// <param name="g">The value of type FeatureGeometry.</param>
		public void SetFeatureGeometry(FeatureGeometry g)
		{
			if (g == null)
				throw new ArgumentNullException("g");
			SetDataType(MIDbType.FeatureGeometry);
			m_objectValue = g;
		}


		/// <summary>
		/// Obtains the value of type Style from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type Style from the <see cref="AttributeValue"/> object.</returns>
		public Styles.Style GetStyle()
		{
			throwIfNull();
			if (m_type == MIDbType.Style)
				return (Styles.Style)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type Style.
		/// </summary>
		/// <param name="s">The value of type Style.</param>
		public void SetStyle(Styles.Style s)
		{
			if (s == null)
				throw new ArgumentNullException("s");
			SetDataType(MIDbType.Style);
			m_objectValue = s;
		}

		/// <summary>
		/// Obtains the value of type RasterInfo from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type RasterInfo from the <see cref="AttributeValue"/> object.</returns>
		public RasterInfo GetRasterInfo()
		{
			throwIfNull();
			if (m_type == MIDbType.Raster)
				return (RasterInfo)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type RasterInfo.
		/// </summary>
		/// <param name="r">The value of type RasterInfo.</param>
		public void SetRasterInfo(RasterInfo r)
		{
			if (r == null)
				throw new ArgumentNullException("r");
			SetDataType(MIDbType.Raster);
			m_objectValue = r;
		}

		/// <summary>
		/// Obtains the value of type GridInfo from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type GridInfo from the <see cref="AttributeValue"/> object.</returns>
		public GridInfo GetGridInfo()
		{
			throwIfNull();
			if (m_type == MIDbType.Grid)
				return (GridInfo)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type GridInfo.
		/// </summary>
		/// <param name="mrgi">The value of type GridInfo.</param>
		public void SetGridInfo(GridInfo mrgi)
		{
			if (mrgi == null)
				throw new ArgumentNullException("mrgi");
			SetDataType(MIDbType.Grid);
			m_objectValue = mrgi;
		}

		/// <summary>
		/// Obtains the value of type WmsClient from the <see cref="AttributeValue"/> object.
		/// </summary>
		/// <returns>A value of type WmsClient from the <see cref="AttributeValue"/> object.</returns>
		public WmsClient GetWmsClient()
		{
			throwIfNull();
			if (m_type == MIDbType.Wms)
				return (WmsClient)m_objectValue;
			throw new FeatureException(FeatureMessageKey.UnconvertableType);
		}

		/// <summary>
		/// Sets the attribute value of type WmsClient.
		/// </summary>
		/// <param name="mwwc">The value of type Wms.</param>
		public void SetWmsClient(WmsClient mwwc)
		{
			if (mwwc == null)
				throw new ArgumentNullException("mwwc");
			SetDataType(MIDbType.Wms);
			m_objectValue = mwwc;
		}


		#endregion

		/// <summary>
		/// Indicates whether the specified object is the same as this object.
		/// </summary>
		/// <param name="o">An object.</param>
		/// <returns>True if the specified Object is equal to this instance, otherwise false.</returns>
		public override bool Equals(object o)
		{
			// The runtime types must match exactly, so an instance of a subclass never equals an
			// AllType.
			if ((o == null) || (GetType() != o.GetType()))
				return false;
			return (this.Equals((AllType)o));
		}


		/// <summary>
		/// Indicates whether the specified object's value is the same as
		/// the value of this object.
		/// </summary>
		/// <param name="atobj">object to compare to.</param>
		/// <returns></returns>
		public bool Equals(AllType atobj)
		{
			if (atobj == null)
				return false;

			if (object.ReferenceEquals(this, atobj))
				return true;

			// Two null values are equal whatever type they last held.
			if ((this.IsNull) && (atobj.IsNull))
				return true;

			// The type must match exactly. An Int of 5 and an Int64 of 5 are unequal even though
			// GetInt64 returns 5 for both.
			if ((this.IsNull) || (atobj.IsNull) || (m_type != atobj.m_type))
				return false;

			bool ret = false;

			switch (m_type)
			{
				case MIDbType.Boolean: ret = m_booleanValue == atobj.m_booleanValue; break;

				case MIDbType.Int:
				case MIDbType.SmallInt:
				case MIDbType.Int64: ret = m_intValue == atobj.m_intValue; break;

				case MIDbType.Double:
				// Compared with ==, so NaN never equals NaN unless both sides are the same
				// instance, which the ReferenceEquals check above catches.
				case MIDbType.dBaseDecimal: ret = m_doubleValue == atobj.m_doubleValue; break;
				case MIDbType.Binary: ret = Arrays.Equals(m_binaryValue, atobj.m_binaryValue); break;

				case MIDbType.FeatureGeometry: ret = ((FeatureGeometry)m_objectValue).Equivalent((FeatureGeometry)atobj.m_objectValue); break;

				// The most common cases should be on the list
				case MIDbType.String:
				case MIDbType.Date:
				case MIDbType.DateTime:
				case MIDbType.Time:
				default: ret = object.Equals(m_objectValue, atobj.m_objectValue); break;
			}

			return ret;
		}

		/// <summary>
		/// Returns the hash value for this instance.
		/// </summary>
		/// <returns>The hash value.</returns>
		public override int GetHashCode()
		{
			// Hashing the text keeps equal values on equal hashes. For Binary, ToString yields the
			// array's type name, so all binary values share one hash code.
			return (ToString().GetHashCode());
		}

		/// <summary>
		/// Returns the <see cref="AttributeValue"/> representation of a value as a string .
		/// </summary>
		/// <returns>The <see cref="AttributeValue"/> representation of a value as a string </returns>
		public override string ToString()
		{
			// A null value prints "null". It therefore hashes like the String "null" but does not
			// equal it.
			if (IsNull)
				return ("null");
			switch (m_type)
			{
				case MIDbType.Boolean:
					return (m_booleanValue.ToString());
				case MIDbType.Int:
				case MIDbType.SmallInt:
				case MIDbType.Int64:
					// The invariant culture keeps the text, and with it the hash, independent of
					// the current culture.
					return (m_intValue.ToString(CultureInfo.InvariantCulture));
				case MIDbType.Double:
				case MIDbType.dBaseDecimal:
					return (m_doubleValue.ToString(CultureInfo.InvariantCulture));
				case MIDbType.Binary:
					return (m_binaryValue.ToString());

				case MIDbType.String:
				case MIDbType.Date:
				case MIDbType.DateTime:
				case MIDbType.Time:
				case MIDbType.FeatureGeometry:
				case MIDbType.Style:
				case MIDbType.Raster:
				case MIDbType.Grid:
				case MIDbType.Wms:
				default:
					return (m_objectValue.ToString());
			}
		}

		/// <summary>
		/// Used internally to set id's and stuff according to the type of "from".
		/// Called from the setter methods.
		/// </summary>
		/// <param name="dest"></param>
		/// <param name="from"></param>
		/// <param name="bDeepCopy"></param>
		public static void SetFromValue(IAttributeValue dest, IAttributeValue from, bool bDeepCopy)
		{
			MIDbType smt = from.DataType;
			// A null source makes dest null whatever its type.
			if (from.IsNull)
			{
				dest.SetNull();
				return;
			}

			SetFromValueUtil(dest, from, bDeepCopy);
		}

		/// <summary>
		/// Used internally to set id's and stuff according to the type of "from".
		/// Called from the setter methods.
		/// </summary>
		/// <param name="dest"></param>
		/// <param name="from"></param>
		/// <param name="bDeepCopy"></param>
		public static void SetFromValueEx(IAttributeValueExtended dest, IAttributeValueExtended from, bool bDeepCopy)
		{
			if (from.IsNull)
			{
				dest.SetNull();
				return;
			}
			// SetFromValueUtil has no Int64 case, so Int64 is copied here. Through SetFromValue an
			// Int64 source reaches the default case and throws TypeNotHandled.
			if (from.DataType == MIDbType.Int64)
			{
				dest.SetInt64(from.GetInt64());
			}
			else
			{
				SetFromValueUtil(dest, from, bDeepCopy);
			}
		}

		/// <summary>
		/// With a deep copy, Binary, FeatureGeometry, Style, Grid, Wms and Key values are copied.
		/// Raster is always shared. String, Date, DateTime and Time values are passed on as they
		/// are.
		/// </summary>
		private static void SetFromValueUtil(IAttributeValue dest, IAttributeValue from, bool bDeepCopy)
		{
			switch (from.DataType)
			{
				case MIDbType.Int:
					dest.SetInt(from.GetInt());
					break;

				case MIDbType.String:
					dest.SetString(from.GetString());
					break;

				case MIDbType.Boolean:
					dest.SetBoolean(from.GetBoolean());
					break;

				case MIDbType.SmallInt:
					dest.SetShort(from.GetShort());
					break;

				case MIDbType.Double:
					dest.SetDouble(from.GetDouble());
					break;

				// dBaseDecimal arrives in dest as Double, so the original type is not kept.
				case MIDbType.dBaseDecimal:
					dest.SetDouble(from.GetDouble());
					break;

				case MIDbType.Binary:
					// For an AllType source, GetBinary already returns a fresh array, so both
					// branches store a copy.
					if (bDeepCopy)
					{
						// clone the raw bytes...
						byte[] tmpBytes = (byte[])from.GetBinary().Clone();

						// insert them into the target...
						dest.SetBinary(tmpBytes);
					}
					else
						dest.SetBinary(from.GetBinary());
					break;

				case MIDbType.DateTime:
					dest.SetDateTime(from.GetDateTime());
					break;

				case MIDbType.Time:
					dest.SetTime(from.GetTime());
					break;

				case MIDbType.Date:
					dest.SetDate(from.GetDate());
					break;

				case MIDbType.FeatureGeometry:
					FeatureGeometry s_fg = from.GetFeatureGeometry();
					if (bDeepCopy)
						s_fg = s_fg.CopyFeatureGeometry();
					dest.SetFeatureGeometry(s_fg);
					break;

				case MIDbType.Style:
					Styles.Style tmpSty = from.GetStyle();
					if (bDeepCopy)
						dest.SetStyle((Styles.Style)tmpSty.Clone());
					else
						dest.SetStyle(tmpSty);
					break;

				case MIDbType.Raster:
					dest.SetRasterInfo(from.GetRasterInfo());
					break;

				case MIDbType.Grid:
					GridInfo rgi = from.GetGridInfo();
					if (bDeepCopy)
						dest.SetGridInfo((GridInfo)rgi.Clone());
					else
						dest.SetGridInfo(rgi);
					break;

				case MIDbType.Wms:
					WmsClient ogcWmsClient = from.GetWmsClient();
					if (bDeepCopy)
					{
						dest.SetWmsClient(ogcWmsClient.Copy());
					}
					else
					{
						dest.SetWmsClient(ogcWmsClient);
					}
					break;
				case MIDbType.Key:
					IKey key = from.GetKey();
					if (bDeepCopy)
						dest.SetKey(key.Clone());
					else
						dest.SetKey(key);
					break;
				default:
					throw new FeatureException(FeatureMessageKey.TypeNotHandled);
			}
		}
	}

	/// <summary>
	/// Class describing the details of a <see cref="TeltaTro.Data.Common.ColumnInfo"/> changed event.
	/// </summary>
	public class AttributeChangedEventArgs : EventArgs
	{
		private TeltaTro.Data.Common.AttributeValue m_attribute;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="attribute">The attribute changed.</param>
		public AttributeChangedEventArgs(TeltaTro.Data.Common.AttributeValue attribute)
		{
			m_attribute = attribute;
		}

		/// <summary>
		/// The attribute value of this <see cref="TeltaTro.Data.Common.ColumnInfo"/> changed event.
		/// </summary>
		public TeltaTro.Data.Common.AttributeValue Attribute { get { return (m_attribute); } }
	}

    /// <summary>
    /// This class implements a simple collection of IKeys
    /// that belong to a single IKeySet.  
    /// This class is not thread-safe.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
    public class KeySet : IKeySet
    {
        /// <summary>
        /// The keys are backed by a list: duplicates are kept, lookups are linear, and enumeration
        /// follows insertion order.
        /// </summary>
        List<IKey> _keys = null;

        /// <summary>
        /// Create an instance of a KeySet object.
        /// </summary>
        public KeySet()
        {
            _keys = new List<IKey>();
        }

        #region IKeySet members

        /// <summary>
        /// This method returns the enumerator for the KeySet.
        /// By returning an enumerator, clients can enumerate
        /// over the collection as one would a regular container.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerator<IKey> GetEnumerator()
        {
            return _keys.GetEnumerator();
        }

        /// <summary>
        /// IsEmpty is true if this keyset contains no keys
        /// </summary>
        public bool IsEmpty
        {
            get { return (_keys.Count == 0); }
        }

        /// <summary>
        /// Returns true is 'key' is contained within this IKeySet.
        /// </summary>
        /// <param name="key">Key to be located in this IKeySet</param>
        /// <returns>True if key is contained within this IKeySet, otherwise false.</returns>
        public bool Contains(IKey key)
        {
            return _keys.Contains(key);
        }

        /// <summary>
        /// Returns true is 'key' is contained within this IKeySet. Virtual so that it can be overriden
        /// with a more efficient implementation for subclasses of IKeySet.
        /// </summary>
        /// <param name="key">Keys to be located in this IKeySet</param>
        /// <returns>True if all the keyys are contained withing this IKeySet, otherwise false.</returns>
        public bool ContainsAll(IKeySet keys)
        {
            // An empty argument gives true. Each check is linear, so the whole call costs the
            // product of both counts.
            foreach (IKey key in keys)
            {
                if (!_keys.Contains(key))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true is 'key' is contained within this IKeySet. Virtual so that it can be overriden
        /// with a more efficient implementation for subclasses of IKeySet.
        /// </summary>
        /// <param name="key">Keys to be located in this IKeySet</param>
        /// <returns>True if any of the keys are contained within this IKeySet, otherwise false</returns>
        public bool ContainsAny(IKeySet keys)
        {
            // An empty argument gives false.
            foreach (IKey key in keys)
            {
                if (_keys.Contains(key))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a given key to the KeySet.
        /// </summary>
        /// <param name="key">the key to add.</param>
        public void Add(IKey key)
        {
            // There is no duplicate check, so a key added twice is counted twice.
            _keys.Add(key);
        }

        /// <summary>
        /// Adds a collection of keys to the KeySet
        /// </summary>
        /// <param name="keys">the keysSet to add.</param>
        public void AddAll(IKeySet keys)
        {
            // Passing this set itself throws InvalidOperationException, because the list grows
            // while its own enumerator runs.
            foreach (IKey key in keys)
                _keys.Add(key);
        }

        /// <summary>
        /// Removes all keys from the KeySet.
        /// </summary>
        public void Clear()
        {
            _keys.Clear();
        }

        /// <summary>
        /// Remove a given key from the KeySet.
        /// </summary>
        /// <param name="key">The key to remove.</param>
        public void Remove(IKey key)
        {
            // Only the first occurrence is removed, and an absent key is ignored.
            _keys.Remove(key);
        }

        /// <summary>
        /// Removes all the keys from a given KeySet from the KeySet.
        /// </summary>
        /// <param name="keys">The KeySet whos keys need to be removed.</param>
        public void RemoveAll(IKeySet keys)
        {
            // Removes one occurrence per key in the argument. Passing this set itself throws,
            // because the list shrinks while it is enumerated.
            foreach (IKey key in keys)
                _keys.Remove(key);
        }

        /// <summary>
        /// Copies the keys of the KeySet to the given array, starting at a given index.
        /// </summary>
        /// <param name="array">Array of type IKey</param>
        /// <param name="index">Starting index.</param>
        public void CopyTo(Array array, int index)
        {
            // Filling stops silently when the array is full. With 5 keys, an array of length 4 and
            // index 2, the first two keys go to slots 2 and 3 and the rest are dropped. A negative
            // index makes SetValue throw.
            foreach (IKey key in _keys)
            {
                if (index < array.Length)
                {
                    array.SetValue(key, index);
                    index++;
                }
            }
        }

        /// <summary>
        /// Gets the number of keys in the KeySet.
        /// </summary>
        public int Count
        {
            get { return _keys.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether this collection is synchronized (thread safe).
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }   // at present, this class is not thread safe...
        }

        /// <summary>
        /// Gets an object used to synchronize acccess to the KeySet.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                // The instance is its own sync root. The class never locks, so callers that share
                // it must lock on this object consistently.
                return this;
            }
        }
        #endregion

        #region IEnumerable members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _keys.GetEnumerator();
        }
        #endregion

    }

	/// <summary>
	/// This collection defines a collection of providers and provider callbacks.
	/// When a keyed item needs to be operated on, we use the Key to find all the
	/// callaback Providers and use them.
	/// </summary>
	public class DataProviderCallbacksCollection : Dictionary<Type, DataProviderCallbackCollection>
	{
        /// <summary>
        /// DataProviderCallbacksCollection constructor
        /// </summary>
		internal DataProviderCallbacksCollection() { }

        /// <summary>
        /// Add callbacks for a specific key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
		public void AddProviderCallback(Type key, IDataProviderCallback value)
		{
			checkNull(key, "key");
			checkNull(value, "value");
			// A callback already registered for the type is ignored, so each callback appears at
			// most once per key.
			if (ContainsKey(key))
			{
				DataProviderCallbackCollection c = this[key];
				if (c.Contains(value))
					return;
				c.Add(value);
			}
			else
			{
				DataProviderCallbackCollection c = new DataProviderCallbackCollection();
				c.Add(value);
				Add(key, c);
			}
		}

        /// <summary>
        /// Remove callbacks for a specific key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
		public void RemoveProviderCallback(Type key, IDataProviderCallback value)
		{
			checkNull(key, "key");
			checkNull(value, "value");

			// The emptied collection stays in place, so GetEnumerator then returns an empty
			// enumerator rather than null.
			if (ContainsKey(key))
				this[key].Remove(value);
		}

        /// <summary>
        /// Associate a collection of callbacks with the given key.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="callbacks"></param>
		public void Add(Type key, DataProviderCallbackCollection callbacks)
		{
			checkNull(key, "key");
			checkNull(callbacks, "callbacks");
			// This hides Dictionary.Add, so merging happens only when it is called through this
			// type; through a Dictionary reference a repeated key throws ArgumentException. For a
			// new key the caller's collection itself is stored, so later changes to it show here.
			if (ContainsKey(key))
			{
				DataProviderCallbackCollection dpc = this[key];
				foreach (IDataProviderCallback cb in callbacks)
					if (!dpc.Contains(cb))
						dpc.Add(cb);
			}
			else
				base.Add(key, callbacks);
		}

        /// <summary>
        /// Get the collection of callbacks for a given key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns> 
		new public IEnumerator<IDataProviderCallback> GetEnumerator(Type key)
		{
			DataProviderCallbackCollection dpc = null;
			// Returns null when no callbacks are registered for the type, and OpenDataSource
			// passes that on to the provider. A null key throws from TryGetValue.
			if (TryGetValue(key, out dpc))
				return dpc.GetEnumerator();
			return null;
		}

        /// <summary>
        /// Validate object.
        /// </summary>
        /// <param name="obj"></param>
		private void checkNull(object obj, string parameterName)
		{
			if (obj == null)
				throw new ArgumentNullException(parameterName);
		}
	}

	/// <summary>
	/// Simple class to associate a string name with a data source
	/// </summary>
	public class NamedDataSource
	{
		string _dataSourceName;
		IDataSource _dataSource;

		internal NamedDataSource(string dataSourceName, IDataSource dataSource)
		{
			if (dataSourceName == null)
				throw new ArgumentNullException("dataSourceName");
			if (dataSource == null)
				throw new ArgumentNullException("dataSource");
			_dataSourceName = dataSourceName;
			_dataSource = dataSource;
		}

		/// <summary>
		/// The unique name of this data source.
		/// </summary>
		public string Name
		{
			get
			{
				return _dataSourceName;
			}
		}

		/// <summary>
		/// The datasource referred to by this named datasource
		/// </summary>
		public IDataSource DataSource
		{
			get
			{
				return _dataSource;
			}
		}

		/// <summary>
		/// Compare this NamedDataSource instance to another.
		/// This is used when resolving Images when loading
		/// the themes/layers for a project - each DataSource should be opened
		/// once.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (this == obj) return true;

			NamedDataSource nds = obj as NamedDataSource;
			if (nds == null)
			{
				return false;
			}

			// DataSource is compared by reference, so one source under two names gives two unequal
			// instances.
			return Name == nds.Name && DataSource == nds.DataSource;
		}

		public override int GetHashCode()
		{
			// Hashing by name only is consistent with Equals, since equal instances share a name.
			// The constructor guarantees Name is never null.
			return Name.GetHashCode();
		}
	}

	/// <summary>
	/// A collection containing an element for each IDataSource object that
	/// has been associate with an IProject object (and possibly deleted)
	/// </summary>
	[Serializable]
	public class DataSourceCollection : IEnumerable<NamedDataSource>, ISerializable
	{
		/// <summary>
		/// This counter feeds both the fallback names and the suffixes, and it only grows.
		/// </summary>
		private int _tmpdsid = 0;
		private Dictionary<string, IDataSource> _closedDataSources = new Dictionary<string, IDataSource>();
		SortedList<string, NamedDataSource> _openDataSources = new SortedList<string, NamedDataSource>();

		// Note that you must create this via IProject.DataSourceCollection
		internal DataSourceCollection()
		{        
		}

		private string getUniqueDataSourceName(string name)
		{
			// names must be unique - append _2/_3 etc until a unique name can be found.
			string uniqueName = name;
			int post = 2;
			// If "Roads" and "Roads_2" are taken, this returns "Roads_3".
			while (_openDataSources.ContainsKey(uniqueName))
				uniqueName = name + "_" + (post++).ToString();
			return uniqueName;
		}

		/// <summary>
		/// Synchronize the add/remove to DbmsDataSources
		/// </summary>
		private void syncDataSourceCollection()
		{
			// Session.Current must be set. Every indexer, Count, Contains and enumerator calls
			// this, so all of them depend on the session catalog and cost a pass over both catalog
			// lists. Sources added here are not subscribed to DataSourceClosedEvent, so they leave
			// the collection only through a later sync or Close.
			DbmsConnectionCollection dbmsCol = Session.Current.Catalog.DbmsConnections;
			GeopackageDataProvider gpDataProvider = GeopackageDataProvider.Instance;
			// close data sources that are no longer open
			foreach (NamedDataSource ds in _openDataSources.Values)
			{
				// check DBMS
				if (ds.DataSource is DbmsConnection)
				{
					// is this data source still open?
					bool found = false;
					foreach (DbmsConnection dds in dbmsCol)
						if (ds.DataSource == dds)
							found = true;
					if (!found)
					{
						addToClosedList(ds.DataSource);
					}
				}
				// check Geopackage
				else if (ds.DataSource is GeopackageDataSource)
				{
					// is this data source still open?
					bool found = false;
					foreach (GeopackageDataSource geopackageDs in gpDataProvider)
						if (ds.DataSource == geopackageDs)
							found = true;
					if (!found)
					{
						addToClosedList(ds.DataSource);
					}
				}
				

			}
			// Finalize before the add passes so that names freed by removed sources can be taken
			// again by newly opened ones.
			FinalizeClosedDataSources();
			// add newly opened DBMS
			foreach (DbmsConnection dds in dbmsCol)
			{
				// is this data source already in the list
				bool found = false;
				foreach (NamedDataSource ds in _openDataSources.Values)
					if (dds == ds.DataSource)
						found = true;
				//  not in list
				if (!found)
				{
					// get an unique name for this directory connection
					string name = getUniqueDataSourceKey(dds);
					NamedDataSource namedDS = new NamedDataSource(name, dds);
					_openDataSources.Add(getUniqueDataSourceName(name), namedDS);
				}
			}
			// add newly opened Geopackage
			foreach (GeopackageDataSource geopackageDs in gpDataProvider)
			{
				// is this data source already in the list
				bool found = false;
				foreach (NamedDataSource ds in _openDataSources.Values)
					if (geopackageDs == ds.DataSource)
						found = true;
				//  not in list
				if (!found)
				{
					// get an unique name for this directory connection
					string name = getUniqueDataSourceKey(geopackageDs);
					NamedDataSource namedDS = new NamedDataSource(name, geopackageDs);
					_openDataSources.Add(name, namedDS);
				}
			}
		}

		/// <summary>
		/// Open a data source.  Because of the delayed OpenConnection for Dbms
		/// please do not rely on returned diagnostics.
		/// </summary>
		/// <param name="dataSourceDefinition">The definition of the data source</param>
		/// <param name="dataSourceName">The unique name of the datasource, or null if you don't want to specify one</param>
		internal NamedDataSource OpenDataSource(IDataSourceDefinition dataSourceDefinition, string dataSourceName)
		{
			// return data source if it has been mapped with null name
			if (dataSourceName == null)
				return OpenDataSource(dataSourceDefinition);
			if (dataSourceDefinition == null)
				throw new ArgumentNullException("dataSourceDefinition");
			// Syncing before the lookup makes DBMS and Geopackage sources opened through the
			// catalog findable by name.
			syncDataSourceCollection();
			// Is there an existing dataSource in the list with this name
			NamedDataSource ds = this[dataSourceName];
			if (ds != null)
			{
				// yes - is the definition the same?
				if (dataSourceDefinition.Equals(ds.DataSource.Definition))
					return ds;
				throw new InvalidOperationException("Collection contains mis-matched DataSourceDefinition");
			}
			// nope - open it
			IDataProvider dataProvider = dataSourceDefinition.DataProvider;
			if (dataProvider == null)
				throw new InvalidOperationException("DataProvider not defined");
			IEnumerator<IDataProviderCallback> dpcIEnum =
				Session.Current.Catalog.DataProviderCallbacksCollection.GetEnumerator(dataSourceDefinition.GetType());
			IDataSource ids = dataProvider.OpenDataSource(dataSourceDefinition, dpcIEnum);
			if (ids != null)
			{
				// The provider may return a source that is already in the collection under another
				// name. That entry is then returned, and dataSourceName is not used.
				ds = this[ids];
				if (ds == null)
				{
					ds = new NamedDataSource(dataSourceName, ids);
					_openDataSources.Add(dataSourceName, ds);
					ids.DataSourceClosedEvent += new ClosedEventHandler(DataSourceClosed);
				}
			}
			// Null when the provider returned no source.
			return ds;
		}

		/// <summary>
		/// Open a data source.  Because of the delayed OpenConnection for Dbms
		/// please do not rely on returned diagnostics.
		/// </summary>
		/// <param name="dataSourceDefinition">The definition of the data source</param>
		public NamedDataSource OpenDataSource(IDataSourceDefinition dataSourceDefinition)
		{
			if (dataSourceDefinition == null)
				throw new ArgumentNullException("dataSourceDefinition");

			// get any newly opened Dbms Connections and add them to the list
			syncDataSourceCollection();

			NamedDataSource namedDataSource = null;
			// first of all see if dataSourceDefinition is already open (ie a duplicate of) one we have open
			foreach (NamedDataSource ds in _openDataSources.Values)
				if (ds.DataSource.Definition.Equals(dataSourceDefinition))
				{
					namedDataSource = ds;
					break;
				}


			if (namedDataSource == null)
			{
				// nope - open it
				IDataProvider dataProvider = dataSourceDefinition.DataProvider;
				if (dataProvider == null)
					throw new InvalidOperationException("DataProvider not defined");
				IEnumerator<IDataProviderCallback> dpcIEnum =
					Session.Current.Catalog.DataProviderCallbacksCollection.GetEnumerator(dataSourceDefinition.GetType());
				IDataSource ids = dataProvider.OpenDataSource(dataSourceDefinition, dpcIEnum);
				if (ids != null)
				{
					namedDataSource = this[ids];
					if (namedDataSource == null)
					{
						string name = getUniqueDataSourceKey(ids);
						namedDataSource = new NamedDataSource(name, ids);
						_openDataSources.Add(name, namedDataSource);
						// The subscription lets closes made elsewhere mark the source for removal.
						ids.DataSourceClosedEvent += new ClosedEventHandler(DataSourceClosed);
					}
				}
			}
			return namedDataSource;
		}

		/// <summary>
		/// Closes the dataSource and reports any errors. The dataSource is removed from
		/// the DataSourceCollection.  If a map or query is using this data source,
		/// it cannot be closed until the map or query is closed.
		/// </summary>
		/// <param name="ids">A data source</param>
		/// <param name="expectCloseEvent">do you expect a close event for this data source
		/// (i.e. removing from collection is triggered by close event)?</param>
		/// <returns>true if this source WAS closed, false if it WAS NOT closed</returns>
		public bool Close(IDataSource ids, bool expectCloseEvent)
		{
			bool bClosed = true;
			if (ids == null)
				throw new ArgumentNullException("ids");
			// When no event will come, the source is recorded now; otherwise the event handler
			// records it. Recording has to happen while the source is still in _openDataSources,
			// because addToClosedList looks it up there.
			if (!expectCloseEvent)
				addToClosedList(ids);
			// A source that was already closed makes this return false, yet with expectCloseEvent
			// false it is still removed.
			if (!ids.IsClosed)
				ids.Close();
			else
				bClosed = false;
			FinalizeClosedDataSources();
			syncDataSourceCollection();
			return bClosed;
		}

		/// <summary>
		/// Closes the dataSource with dataSourceName and reports any errors.  The dataSource is removed from
		/// the DataSourceCollection.  If a map or query is using this data source,
		/// it cannot be closed until the map or query is closed.
		/// </summary>
		/// <param name="dataSourceName">A unique name of a datasource</param>
		/// <param name="expectCloseEvent">do you expect a close event for this data source
		/// (i.e. removing from collection is triggered by close event)?</param>
		/// <returns>true if the named datasource WAS closed, false otherwise</returns>
		public bool Close(string dataSourceName, bool expectCloseEvent)
		{
			NamedDataSource nds = this[dataSourceName];
			if (nds != null)
				return Close(nds.DataSource, expectCloseEvent);
			return false;
		}

		/// <summary>
		/// Records a source for removal under its name. Only a source that is currently open is
		/// recorded, and one already recorded is skipped, so Close and the close event may both
		/// call this for the same source.
		/// </summary>
		private void addToClosedList(IDataSource ids)
		{
			if (!_closedDataSources.ContainsValue(ids))
			{
				NamedDataSource ds = null;
				foreach (NamedDataSource d in _openDataSources.Values)
					if (ids == d.DataSource)
						ds = d;
				if (ds != null)
					_closedDataSources.Add(ds.Name, ds.DataSource);
			}
		}
		/// <summary>
		/// Closes all data sources in the collection and reports any errors.
		/// If a map or query is using a data source, that individual source
		/// cannot be closed until the map or query is closed.
		/// </summary>
		/// <param name="expectCloseEvent">do you expect a close event for this data source
		/// (i.e. removing from collection is triggered by close event)?</param>
		public void CloseAll(bool expectCloseEvent)
		{
			syncDataSourceCollection();
			// Close may raise DataSourceClosedEvent during this loop. The handler only records the
			// source, so the list is not changed while it is being enumerated.
			foreach (NamedDataSource ds in _openDataSources.Values)
			{
				if (!expectCloseEvent)
					addToClosedList(ds.DataSource);
				if (!ds.DataSource.IsClosed)
					ds.DataSource.Close();
			}
			FinalizeClosedDataSources();
		}

        /// <summary>
        /// Gets the number of data sources in the collection.
        /// This number includes those data sources that may contain a map,
        /// query or another data source.
        /// </summary>
		public int Count
		{
			get
			{
				FinalizeClosedDataSources();
				syncDataSourceCollection();
				return _openDataSources.Count;
			}
		}

		/// <summary>
		/// Returns whether a given IDataSource is part of this DataSourceCollection.
		/// </summary>
		/// <param name="dataSource">IDataSource to locate.</param>
		/// <returns>True - if found, otherwise false</returns>
		public bool Contains(IDataSource dataSource)
		{
			FinalizeClosedDataSources();
			syncDataSourceCollection();
			return this[dataSource] != null;
		}

		/// <summary>
		/// Returns whether a data source with the given name is part of this DataSourceCollection.
		/// </summary>
		/// <param name="dataSourceName">Name of the data source to locate.</param>
		/// <returns>True - if found, otherwise false.</returns>
		public bool Contains(string dataSourceName)
		{
			FinalizeClosedDataSources();
			syncDataSourceCollection();
			return _openDataSources.ContainsKey(dataSourceName);
		}

		/// <summary>
		/// Index into the DataSource collection using the name
		/// </summary>
		public NamedDataSource this[string dataSourceName]
		{
			get
			{
				syncDataSourceCollection();
				NamedDataSource ds = null;
				try
				{
					// A missing name gives null. A null name throws ArgumentNullException from the
					// SortedList, which is not caught.
					ds = _openDataSources[dataSourceName];
				}
				catch (KeyNotFoundException)
				{
				}
				return ds;
			}
		}
		/// <summary>
		/// Index into the DataSource collection using the index
		/// </summary>
		public NamedDataSource this[int index]
		{
			get
			{
				syncDataSourceCollection();
				// Entries are ordered by name, so positions shift as sources are added or removed.
				// An index out of range throws.
				return _openDataSources.Values[index];
			}
		}

		/// <summary>
		/// Index into the DataSource collection using the datasource
		/// </summary>
		/// <remarks>This method may return NULL if the DataSource for dataSource is null</remarks>
		/// <returns>NamedDataSource for the given data source, or null if not found</returns>
		public NamedDataSource this[IDataSource dataSource]
		{
			get
			{
				syncDataSourceCollection();
				foreach (NamedDataSource ds in _openDataSources.Values)
					if (dataSource == ds.DataSource)
						return ds;
				return null;
			}
		}


		#region IEnumerable member
		/// <summary>
		/// Returns an enumerator that can iterate
		/// through the collection of IDataSource objects
		/// </summary>
		/// <returns>An IEnumerator object.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// The enumerator becomes invalid once the list changes. Calling an indexer, Count or
			// Contains inside the loop can sync and add or remove entries, after which MoveNext
			// throws.
			syncDataSourceCollection();
			// because openDataSources is a sorted list its IList interface is an enumerator of ValuePairs
			return _openDataSources.Values.GetEnumerator();
		}
		#endregion

		#region IEnumerable<IDataSource> Members

		System.Collections.Generic.IEnumerator<NamedDataSource> IEnumerable<NamedDataSource>.GetEnumerator()
		{
			syncDataSourceCollection();
			// because openDataSources is a sorted list its IList interface is an enumerator of ValuePairs
			return _openDataSources.Values.GetEnumerator();
		}
		#endregion

		/// <summary>
		/// Handle Datasource closed events from internal datasources 
		/// caused by the dba commands.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataSourceClosed(object sender, EventArgs e)
		{
			// The sender is cast to IDataSource. The source is only recorded here;
			// FinalizeClosedDataSources removes it later.
			IDataSource ids = (IDataSource)sender;
			addToClosedList(ids);
		}

		/// <summary>
		/// Removal from _openDataSources is deferred to here because close events can arrive while
		/// a loop such as CloseAll is still enumerating _openDataSources. The handler only records
		/// the source, and this method runs once no enumeration is active, so the sorted list is
		/// never changed under a live enumerator.
		/// </summary>
		private void FinalizeClosedDataSources()
		{
			// Now do the deferred unreferencing
			foreach (KeyValuePair<string, IDataSource> ds in _closedDataSources)
				_openDataSources.Remove(ds.Key);
			_closedDataSources.Clear();
		}

		#region ISerializable Members

		/// <summary>
		/// Field initializers have already run, so both dictionaries exist. this[ids] syncs, so
		/// Session.Current is needed during deserialization. Catalog sources added by that sync
		/// come first, and a serialized entry whose name they already took is dropped.
		/// </summary>
		protected DataSourceCollection(SerializationInfo info, StreamingContext context)
		{
			int i;
			int dsCount = info.GetInt32("DSCount");
			// Named Data Sources
			BinaryFormatter b = new BinaryFormatter();
			MemoryStream m = (MemoryStream)info.GetValue("DataSources", typeof(System.IO.MemoryStream));
			// Read the pairs from the start of the stream, wherever its position was left.
			m.Position = 0;
			for (i = 0; i < dsCount; i++)
			{

				string s = (string)b.Deserialize(m);
				IDataSource ids = (IDataSource)b.Deserialize(m);
				// Null sources, sources already present, and names already taken are skipped
				// rather than throwing.
				if (ids != null && this[ids] == null && !_openDataSources.ContainsKey(s))
				{
					NamedDataSource ds = new NamedDataSource(s, ids);
					_openDataSources.Add(s, ds);
					ids.DataSourceClosedEvent += new ClosedEventHandler(DataSourceClosed);
				}
			}
		}

		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Count finalizes and syncs first, so the number written matches the entries the loop
			// below writes. The reader uses it to know how many name/source pairs follow.
			info.AddValue("DSCount", this.Count);
			// first the non DBMS data sources
			BinaryFormatter b = new BinaryFormatter();
			MemoryStream m = new MemoryStream();
			foreach (NamedDataSource ds in _openDataSources.Values)
			{
				// Each entry is written as a name followed by its source, and the constructor
				// reads them back in that order.
				b.Serialize(m, ds.Name);
				b.Serialize(m, ds.DataSource);

			}
			info.AddValue("DataSources", m);
			m = null;
			b = null;
		}

		#endregion

		private string getDataSourceName(IDataSource ds)
		{
			string name = null;
			if (ds != null)
				name = ds.PreferredName;
			// A null or empty PreferredName falls back to a generated name; with the counter at 0
			// this gives "DataSource_1".
			if (string.IsNullOrEmpty(name))
				return "DataSource_" + (++_tmpdsid);
			return name;
		}

		private string getUniqueDataSourceKey(IDataSource ds)
		{
			string name = getDataSourceName(ds);
			// Only one suffix is tried. If "Roads" is taken and the counter is at 4, the result is
			// "Roads_5".
			if (_openDataSources.ContainsKey(name))
			{
				name = name + "_" + (++_tmpdsid);
			}
			return name;
		}


	}
}
