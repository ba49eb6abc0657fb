/*
 * Wraps a single AllType so that public callers can build, inspect and convert MapBasic values
 * without touching AllType directly. Each constructor and Set overload puts a fresh AllType in
 * _allType and resets it from a .NET value, a Date, a Time or another MbValue. The Is* and Type
 * properties ask that same instance. The Get* methods call the matching AllTypeTo* conversion and
 * throw InvalidCastException, with a message from Session.Current.Resources, when the conversion
 * returns false.
 */
using System;
using TeltaTro.AllTypeWrapper;
using TeltaTro.UtilityWrapper;
using TeltaTro.Data;
using TeltaTro.Engine;
using AllType = TeltaTro.AllTypeWrapper.AllType;

namespace TeltaTro.MapBasic.Targets
{
	public class MbValue : IMbValue
	{
		/// <summary>
		/// The only state. Every getter reads it, and each constructor and Set replaces it rather
		/// than changing the existing object.
		/// </summary>
		private AllType _allType;
		internal AllType AllType { get { return _allType; } }
		/// <summary>
		/// Returns the same instance as the internal AllType property, typed as object so it can be
		/// reached from outside the assembly.
		/// </summary>
		public object getAllType()
		{
			return _allType;
		}

		public string Type
		{
			get
			{
				return _allType.TypeName();
			}
		}

		/// <summary>
		/// Produces the same text as GetString, since both call AllType.ToString.
		/// </summary>
		public string Value
		{
			get
			{
				return _allType.ToString();
			}
		}

		public bool IsString
		{
			get
			{
				return _allType.IsString();
			}
		}

		public bool IsNumber
		{
			get
			{
				return _allType.IsNumber();
			}
		}

		public bool IsRealNum
		{
			get
			{
				return _allType.IsRealNum();
			}
		}

		public bool IsIntNum
		{
			get
			{
				return _allType.IsIntNum();
			}
		}

		public bool IsDate
		{
			get
			{
				return _allType.IsDate();
			}
		}

		public bool IsDateTime
		{
			get
			{
				return _allType.IsDateTime();
			}
		}

		public bool IsTime
		{
			get
			{
				return _allType.IsTime();
			}
		}

		public bool IsLogical
		{
			get
			{
				return _allType.IsLogical();
			}
		}

		public bool IsObject
		{
			get
			{
				return _allType.IsObject();
			}
		}

		public bool IsPen
		{
			get
			{
				return _allType.IsPen();
			}
		}

		public bool IsBrush
		{
			get
			{
				return _allType.IsBrush();
			}
		}

		public bool IsSymbol
		{
			get
			{
				return _allType.IsSymbol();
			}
		}

		public bool IsFont
		{
			get
			{
				return _allType.IsFont();
			}
		}

		public MbValue() { _allType = new AllType(); }

		internal MbValue( AllType allType ) { _allType = allType; }
		/// <summary>
		/// The expression is evaluated once, here, and the result's AllType is kept. Later changes
		/// the expression might see do not reach this value.
		/// </summary>
		public MbValue( MbExpression xp ) { _allType = xp.Eval().AllType; }

		public MbValue(short value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public MbValue(int value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public MbValue(double value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public MbValue(string value, bool isIdentifier)
		{
			_allType = new AllType();
			_allType.ResetAllType(value, isIdentifier);
		}

		public MbValue(string value) : this(value, false)
		{
		}

		public MbValue(bool value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		/// <summary>
		/// Month and day are narrowed to sbyte, which holds up to 127, so any real month or day (at
		/// most 31) keeps its value. For example, month 12 stays 12.
		/// </summary>
		public MbValue(short year, byte month, byte day)
		{
			_allType = new AllType();
			mmiDATE date;

			date.y = year;
			date.m = (sbyte) month;
			date.d = (sbyte) day;

			_allType.ResetAllType(ref date, ALLTYPE_OWNERSHIP.AT_STANDARD);
		}

		/// <summary>
		/// Year is narrowed to short, and Month and Day to byte and then sbyte, before the
		/// three-part constructor is used.
		/// </summary>
		public MbValue(Date date) : this((short) date.Year, (byte) date.Month, (byte) date.Day)
		{}

		public MbValue(System.DateTime dateTime)
		{
			_allType = new AllType();
			// DateTime.Ticks counts 100-nanosecond units. GetDateTime rebuilds the DateTime from
			// TotalHundredNanoseconds in that same unit, but through new DateTime(long), so the
			// DateTimeKind comes back as Unspecified.
			mmiDateTime value = new mmiDateTime(dateTime.Ticks);
			// dateTime struct owns all underlying data.
			_allType.ResetAllType(value, ALLTYPE_OWNERSHIP.AT_MM);
		}

		public MbValue(Time time)
		{
			_allType = new AllType();
			// Time is stored as a hundred-nanosecond count. GetTime reads it back in the same
			// unit.
			mmiTime value = new mmiTime(time.TotalHundredNanoseconds);
			_allType.ResetAllType(value, ALLTYPE_OWNERSHIP.AT_MM);
		}

		/// <summary>
		/// Each Set assigns a new AllType, so an AllType taken earlier through AllType or
		/// getAllType keeps its old value.
		/// </summary>
		public void Set(short value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public void Set(int value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public void Set(double value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public void Set(string value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public void Set(bool value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value);
		}

		public void Set(short year, byte month, byte day)
		{
			_allType = new AllType();
			mmiDATE date = new mmiDATE();
			date.d = (sbyte) day;
			date.m = (sbyte) month;
			date.y = year;
			_allType.ResetAllType(ref date, ALLTYPE_OWNERSHIP.AT_STANDARD);
		}

		public void Set(Data.Date value)
		{
			Set((short) value.Year, (byte) value.Month, (byte) value.Day);
		}

		public void Set(System.DateTime value)
		{
			_allType = new AllType();
			mmiDateTime dateTime = new mmiDateTime(value.Ticks);
			// dateTime struct owns all underlying data.
			_allType.ResetAllType(dateTime, ALLTYPE_OWNERSHIP.AT_MM);
		}

		public void Set(Time value)
		{
			_allType = new AllType();
			mmiTime time = new mmiTime(value.TotalHundredNanoseconds);
			_allType.ResetAllType(time, ALLTYPE_OWNERSHIP.AT_MM);
		}

		/// <summary>
		/// A null argument throws at value.AllType only after _allType has already been replaced by
		/// an empty AllType.
		/// </summary>
		public void Set(MbValue value)
		{
			_allType = new AllType();
			_allType.ResetAllType(value.AllType);
		}

		public string GetString()
		{
			return _allType.ToString();
		}

		public double GetDouble()
		{
			double value = 0;
			// Unlike the other getters, this path builds its message through ConcatIxbemexMessage
			// and attaches no inner exception.
			if (!_allType.AllTypeToDouble(ref value))
			{
				throw new System.InvalidCastException(
					CoreEngineException.ConcatIxbemexMessage(
						string.Format(
							Session.Current.Resources.GetString("InvalidTypeConversion"),
							_allType,
							_allType.TypeName(),
							"Float"
							)
						)
					);
			}
			return value;
		}

		public Date GetDate()
		{
			Data.Date retVal;
			mmiDATE value;
			// All three fields are zeroed so the struct is definitely assigned before it is passed
			// by ref.
			value.d = 0;
			value.m = 0;
			value.y = 0;
			if (!_allType.AllTypeToDate(ref value))
			{
				// AllType only returns false if it was unable to parse the string and the minimum
				// date was set by default.
				throw new System.InvalidCastException(
					string.Format(
					Session.Current.Resources.GetString("InvalidTypeConversion"),
					_allType,
					_allType.TypeName(),
					"Date"
					),
					new CoreEngineException()
				);
			}

			// Each part is clamped to at least 1, so a zero part cannot reach the Date
			// constructor. For example, y=0, m=0, d=0 gives Date(1, 1, 1), and y=2000, m=0, d=15
			// gives Date(2000, 1, 15).
			retVal =
				new Data.Date(
					Math.Max((short) 1, value.y),
					Math.Max((short) 1, value.m),
					Math.Max((short) 1, value.d)
				);

			return retVal;
		}

		public Time GetTime()
		{
			// The value starts as null because the conversion may succeed without setting it. That
			// case is handled after the check.
			mmiTime value = null;
			if (!_allType.AllTypeToTime(ref value))
			{
				// AllType only returns false if it was unable to parse the string and the minimum
				// time was set by default.
				throw new System.InvalidCastException(
					string.Format(
					Session.Current.Resources.GetString("InvalidTypeConversion"),
					_allType,
					_allType.TypeName(),
					"DateTime"
					),
					new CoreEngineException()
				);
			}
			// A successful conversion that leaves the value null yields a zero-length Time instead
			// of throwing.
			if (value != null)
			{
				return new Time(value.TotalHundredNanoseconds());
			}

			return new Time(0L);
		}

		public System.DateTime GetDateTime()
		{
			mmiDateTime value = null;
			if (!_allType.AllTypeToDateTime(ref value))
			{
				throw new System.InvalidCastException(
					string.Format(
					Session.Current.Resources.GetString("InvalidTypeConversion"),
					_allType,
					_allType.TypeName(),
					"DateTime"
					),
					new CoreEngineException()
				);
			}
			if (value != null)
			{
				return new System.DateTime(value.TotalHundredNanoseconds());
			}

			// The null case maps to DateTime.MinValue, which has 0 ticks, the same as new
			// DateTime(0).
			return DateTime.MinValue;
		}

		public short GetSmallInt()
		{
			short value = 0;
			if (!_allType.AllTypeToShort(ref value))
			{
				throw new System.InvalidCastException(
					string.Format(
					Session.Current.Resources.GetString("InvalidTypeConversion"),
					_allType,
					_allType.TypeName(),
					"SmallInt"
					),
					new CoreEngineException()
				);
			}
			return value;
		}

		public int GetInteger()
		{
			int value = 0;
			// AllTypeToLong fills an int here, so the "Integer" target is a 32-bit value.
			if (!_allType.AllTypeToLong(ref value))
			{
				throw new System.InvalidCastException(
					string.Format(
					Session.Current.Resources.GetString("InvalidTypeConversion"),
					_allType,
					_allType.TypeName(),
					"Integer"
					),
					new CoreEngineException()
				);
			}
			return value;
		}

		public float GetFloat()
		{
			double value = 0;
			// The conversion goes through double, the same as GetDouble, and is then narrowed.
			if (!_allType.AllTypeToDouble(ref value))
			{
				throw new System.InvalidCastException(
					string.Format(
						Session.Current.Resources.GetString("InvalidTypeConversion"),
						_allType,
						_allType.TypeName(),
						"Float"
						),
						new CoreEngineException()
						);
			}
			// Narrowing to float loses precision: 0.1 becomes about 0.1000000015. A magnitude
			// above about 3.4e38 becomes infinity instead of failing.
			return (float) value;
		}

		public bool GetLogical()
		{
			bool value = false;
			if (!_allType.AllTypeToBool(ref value))
			{
				throw new System.InvalidCastException(
					string.Format(
						Session.Current.Resources.GetString("InvalidTypeConversion"),
						_allType,
						_allType.TypeName(),
						"Logical"
						),
						new CoreEngineException()
						);
			}
			return value;
		}

		/// <summary>
		/// The choice of CLR type for the result rests entirely with AllTypeToObject.GetValue.
		/// Nothing here checks it.
		/// </summary>
		public Object GetValue()
		{
			return AllTypeToObject.GetValue(_allType);
		}


	}
}
