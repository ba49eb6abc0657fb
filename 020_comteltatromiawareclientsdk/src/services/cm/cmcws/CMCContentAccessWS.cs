using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
	// Summary:
	//		[WS][CMC] content access class.
	public class CMCContentAccessWS : CMCAccessWS, ICMCContentAccess
	{
		#region constructors


		/// <summary>
		///  user: the user that access right are going to be added for
		///  read: read access rights on user level
		///  resource: resource access rights on user level
		///  data: data access rights on user level
		/// </summary>
		internal CMCContentAccessWS
			(string user,
			CMCAccessRights read,
			CMCAccessRights writeResource,
			CMCAccessRights writeData)
			: base(user, read, writeResource)
		{

			// The read and write-resource rights are stored by the base class; only the write-data
			// right lives here.
			this.m_writeData = writeData;

		}

		internal CMCContentAccessWS(AccessPrivilegeType apt) : base(apt)
		{
			// Converts by numeric value, so the two enums must keep matching underlying values or
			// the right read back will differ.
			m_writeData = (CMCAccessRights)Enum.ToObject(typeof(CMCAccessRights), apt.writeData);
		}

		#endregion
		#region public functions

		// Summary:
		//		Data access rigts.
		public CMCAccessRights WriteData
		{
			get { return m_writeData; }
			set { m_writeData = value; }
		}

		// Summary:
		//		Returns string representation of the object.
		public override string ToString()
		{
			return base.ToString() + ", " + this.WriteData;
		}

		internal override AccessPrivilegeType ToAccessPrivilegeType()
		{
			AccessPrivilegeType result = base.ToAccessPrivilegeType();
			// Relies on the base result and adds only writeData; the enum cast is by number, as in
			// the stub constructor.
			result.writeData = (AccessRightType)Enum.ToObject(typeof(AccessRightType), WriteData);
			return result;
		}

		#endregion

		#region attributes

		private CMCAccessRights m_writeData;

		#endregion

	}
}
