using System;
using System.Text;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Targets {
	/// <summary>
	/// Wrapper for the <see cref="TeltaTro.MapBasic.Symbols.Variable"/>
	/// to hold one or more <see cref="TeltaTro.MapBasic.Targets.MbValue"/> instances.
	/// Can be a scalar, an array, or a type.
	/// </summary>
	public class MbVariable {

		private Variable _var;
		/// <summary>
		/// Only array elements and user type fields get a name set here; a variable built from a
		/// bare MbValue keeps this placeholder.
		/// </summary>
		private string _name = "<Anonymous Variable>";
		private RunTarget _target;
		
		private MbValue _value;
		private DataType _type;
		private MbVariable[] _varList;


		#region Properties...

		/// <summary>
		/// The scalar value of this MbVariable.
		/// Use the Assign() method to set the value.
		/// </summary>
		public MbValue Value {
			get { return _value; }
		}
		
		/// <summary>
		/// The name of this variable.
		/// Can only get the name, but not set it.
		/// </summary>
		public string Name {
			get { return _name; }
		}

		public Variable Variable
		{
			get{
				return _var;
			}
		}

		#endregion


		#region Constructors...

		/// <summary>
		/// Wraps an existing value with no type, so Assign() falls through to the untyped branch
		/// and copies the value as given.
		/// </summary>
		public MbVariable(MbValue value) {
			_value = value;
		}

		/// <summary>
		/// Constructor used for a Variable created by a DIM statement
		/// and not as part of an array or a type.
		/// Based on the data type of the parameter Variable, this
		/// constructor will create the appropriate kind of MbVariable.
		/// </summary>
		/// <param name="var"></param>
		/// <param name="target"></param>
		public MbVariable(Variable var, RunTarget target) {
			_var = var;
			_target = target;
			_name = var.Name;
			_type = var.Type;

			// The array check comes first so an array of a user type allocates elements, each of
			// which then allocates its own fields.
			if (var.IsAnArray) {
				AllocateElements(var);
			} else if (var.IsUserDefined) {
				AllocateFields((UserType) var.Type);
			} else {
				_value = GetMbValueForDataType(var.Type);
			}
		}


		/// <summary>
		/// Constructor used by AllocateElements() and
		/// Redim() to create a new MbVariable.
		/// 
		/// If data type is a UserType, the AllocateFields() method
		/// will be called to create MbVariable instances for that type.
		/// 
		/// If the data types is not complex (an integer, float, datetime, etc.)
		/// a new MbValue will be created.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="target"></param>
		private MbVariable(DataType type, RunTarget target) {
			_target = target;
			_type = type;

			// We should never see an array at this point, because even
			// an anonymous element has a type (not an array type).
			
			if (type is UserType) {
				AllocateFields((UserType) type);
			} else {
				_value = GetMbValueForDataType(type);
			}
		}

		/// <summary>
		/// Return a element from the list (the list must hold 
		/// either array elements or user type fields)
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public MbVariable GetElement (int index) {
			MbVariable element = null;
			try {
				// Any failure reading the list, including a negative index or an index at or past
				// the length, is turned into a script runtime error.
				element = _varList[index];
			} catch(Exception) {
				throw new TeltaTro.MapBasic.RunTimeException("Array index is out of bounds.");
			}
			return element;
		}

		/// <summary>
		/// If this instanceMbVariable is really a user defined type, then
		/// allocate memory for each element.
		/// </summary>
		/// <param name="ut"></param>
		private void AllocateFields(UserType ut) {
			_varList = new MbVariable[ut.FieldCount];
			for (int i = 0; i < ut.FieldCount; i++) {
				// Fields are numbered from 1 in the user type, so list slot i holds field i + 1.
				TypeField field = ut.GetField((short) (i + 1));
				_varList[i] = new MbVariable(field, _target);
				// Field names take the form TypeName.FieldName, using the type name rather than
				// the variable name.
				_varList[i]._name = ut.Name + "." + field.Name;
			}
		}

		/// <summary>
		/// Allocate memory for each element in the array.
		/// </summary>
		private void AllocateElements (Variable var) {
			// Allocates the full list up front; AddElements then fills every slot from 0.
			_varList = new MbVariable[var.Dimension];
			AddElements(var, 0);
		}

		/// <summary>
		/// Add elements to the end of the current array.
		///   Parameter origin is used to preserve the
		///   previously allocated number of elements,
		///   rather than clobbering them with new
		///   empty MbVariables.
		/// </summary>
		/// <param name="var"></param>
		/// <param name="origin"></param>
		private void AddElements (Variable var, int origin) {
			/*
			 * Instantiate a new MbVariable for each element.
			 */
			for (int i = origin; i < var.Dimension; i++) {
				// Script array names are 1-based: slot 0 is named var(1), so a Dimension of 3
				// gives var(1), var(2), var(3).
				_varList[i] = new MbVariable(var.Type, _target);
				_varList[i]._name = 
					var.Name + "(" + (i + 1) + ")";
			}
		}

		#endregion


		#region Public methods...

		/// <summary>
		/// Assigns the value of the MbVariable to the argument
		/// passed in. 
		/// 
		/// Assumes that the passed argument MbValue is set to the
		/// appropriate data type!!! BE CAREFUL!!!
		/// 
		/// This method calls the appropriate Set() method on the appropriate
		/// MbValue to perform the actual type conversion! (Rather than invoking
		/// special casting algorithms...)
		/// </summary>
		/// <param name="value"></param>
		public void Assign (MbValue value) {
			// Each branch converts the incoming value to this variable's declared type, so
			// assigning a float to an integer variable goes through GetInteger(). FixedStringType
			// is treated the same as StringType here.
			if (_type is SmallIntType) {
				_value.Set(value.GetSmallInt());
			} else if (_type is IntegerType) {
				_value.Set(value.GetInteger());
			} else if (_type is FloatType) {
				_value.Set(value.GetFloat());
			} else if (_type is StringType) {
				_value.Set(value.GetString());
			} else if (_type is FixedStringType) {
				_value.Set(value.GetString());
			} else if (_type is LogicalType) {
				_value.Set(value.GetLogical());
			} else if (_type is DateType) {
				_value.Set(value.GetDateTime());
			} else {
				_value.Set(value);
			}

			// fire event to notify subscribers that assignment has occurred
			if (Assigned != null)
				Assigned(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reallocate the array elements and preserve the current ones. This 
		/// will be used by the Redim statement and also by implicitly invoking
		/// it for each array reference by index.
		/// </summary>
		public void Redim (Variable var) {
			// Existing elements up to the smaller of the two lengths are carried over by
			// reference, so their values are kept.
			int oldLen = _varList.Length;
			int newLen = var.Dimension;
			
			MbVariable[] newList = new MbVariable[newLen];

			for (int i = 0; i < Math.Min(oldLen, newLen); i++) {
				newList[i] = _varList[i];
			}

			_varList = newList;
			// New slots are filled starting at the old length. For example, growing from 3 to 5
			// creates elements (4) and (5) and leaves elements (1) to (3) untouched.
			AddElements(var, oldLen);
		}

		#endregion

		#region Private methods...

		/// <summary>
		/// Creates a new MbValue instance and instantiates the underlying
		/// data to the default value for the argument data type.
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		private MbValue GetMbValueForDataType(DataType dataType) {
			if (dataType is SmallIntType) {
				return new MbValue((short) 0);
			} else if (dataType is IntegerType) {
				return new MbValue(0);
			} else if (dataType is FloatType) {
				return new MbValue(0.0);
			} else if (dataType is StringType) {
				return new MbValue("");
			} else if (dataType is FixedStringType) {
				return new MbValue("");
			} else if (dataType is LogicalType) {
				return new MbValue(false);
			} else if (dataType is DateType) {
				// The default date is built from zero year, month and day parts.
				return new MbValue ((short) 0, (byte) 0, (byte) 0);
			} else {
				return new MbValue();
			}	
		}

		#endregion
		
		#region Events...

		/// <summary>
		/// event fired when assignment occurs.  This enables
		/// consumers of this class to respond to changes in value.
		/// </summary>
		public event EventHandler Assigned;

		#endregion

	}
}
