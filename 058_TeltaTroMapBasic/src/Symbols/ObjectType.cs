/*
 * Single shared data type for MapBasic objects. The static constructor creates it once, and it is
 * reached only through Ref because the constructor is private. CanAccept and CanBecome both allow
 * only this same instance, compared by reference, or any IdentifierType.
 */
using System;

using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// MapBasic object type.
	/// </summary>
	public class ObjectType: DataType
	{
		#region public static fields

		private static ObjectType only;

		public static ObjectType Ref { get { return only; } }

		#endregion

		#region Internal Methods

		// static constructor for object
		static ObjectType()

		{
			// create the (only) object data type
			only = new ObjectType();
		}

		#endregion

		#region Private Methods

		private ObjectType(): base("Object")
		{
		}

		#endregion


		#region Public Methods

		public override bool CanAccept(DataType type)
		{
			return type is IdentifierType || type==this;
		}

		public override bool CanBecome(DataType newType)
		{
			return newType is IdentifierType || newType==this;
		}


		#endregion

	}
}
