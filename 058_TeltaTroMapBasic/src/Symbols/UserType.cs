using System;
using System.Text;

namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// User-defined record type whose fields form a singly linked list from FirstField.
	/// </summary>
	public class UserType : DataType
	{
		private TypeField firstField;
		public TypeField FirstField
		{
			get 
			{
				return firstField;
			}
		}
		private TypeField lastField;
		private int fieldCount;
		public int FieldCount
		{
			get
			{
				return fieldCount;
			}
		}

		/// <summary>
		/// Shared by every instance, so each new type gets the next Order number.
		/// </summary>
		static int udtCount = 0;
	
		/// <summary>
		/// Initializes a new instance of the UserType class.
		/// </summary>
		public UserType(string name) : base(name)
		{
			firstField = null;
			lastField = null;
			// The static Ref instance is built first, so it takes Order 0 and later types follow.
			Order = udtCount++;
		}

		/// <summary>
		/// Get a udtMember
		/// </summary>
		public TypeField GetField(string name)
		{
			// iterate till a match is found
			TypeField fieldPtr;
			// Returns the first field with an exactly matching name, or null if none matches.
			for (fieldPtr = firstField; fieldPtr != null ; fieldPtr = (TypeField)fieldPtr.Next)
			{
				if (fieldPtr.Name == name)
					break;
			}
			return fieldPtr;
		}
		/// <summary>
		/// Get a udtMember
		/// </summary>
		public TypeField GetField(short index)
		{
			// iterate till a match is found
			TypeField fieldPtr = firstField;
			short i;
			// Indexes start at 1: index 1 gives the first field, 3 the third; zero, negative or
			// too large values give null.
			for(i= 1; i <= index && fieldPtr != null; fieldPtr = (TypeField)fieldPtr.Next,i++)
			{
				if (i >= index)
					return fieldPtr;
			}
			return null; 
		}

		/// <summary>
		/// Add a udtMember
		/// </summary>
		public void AddField(TypeField field)
		{
			// Fields are numbered from 0 in the order they are added.
			field.Order = fieldCount++;
			
			// The first field starts the list; later fields are appended after lastField.
			if (firstField == null)
			{
				firstField = field;
				lastField = field;
			}
			else
			{
				lastField.Next = field;
				lastField = field;
			}
		}

		/// <summary>
		/// Single shared instance named UserType, created by the static constructor.
		/// </summary>
		public static UserType Ref 
		{
			get 
			{
				return only;
			}
		}
		static UserType only;

		static UserType()
		{
			only = new UserType("UserType");
		}

		public override string ToString() 
		{
			TypeField field = firstField;
			// A type with two fields prints as "T: name (2 fields)" followed by one line per
			// field.
			StringBuilder str = new StringBuilder(string.Format("T: {0} ({1} fields)",Name,fieldCount));
			while (field != null)
			{
				str.AppendFormat(Environment.NewLine + "{0}",field.ToString());
				field = (TypeField)field.Next;
			}
			return str.ToString();
		}
	}
}
