/*
 * Holds one user's name with a read right and a write-resource right, and converts that entry to
 * and from the service stub's AccessPrivilegeType. Both directions map the rights with
 * Enum.ToObject, so values travel by their underlying number, not by name.
 */
using System;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
    public class CMCAccessWS : ICMCAccess
    {
        private string m_user;

        private CMCAccessRights m_read;
        private CMCAccessRights m_writeResource;

        /// <summary>
        /// Takes values already in client form and checks none of them, so a null user is stored as
        /// is.
        /// </summary>
        internal CMCAccessWS(string user, CMCAccessRights read, 
			CMCAccessRights writeResource)
        {
            User = user;

            m_read = read;
            m_writeResource = writeResource;
        }

		internal CMCAccessWS(com.teltatro.miaware.clientsdk.stub.AccessPrivilegeType apt)
		{
			m_user = apt.username;
			// Enum.ToObject keeps the numeric value without checking it is defined in
			// CMCAccessRights, so an unmatched stub value becomes an unnamed enum value, not an
			// error.
			m_read = (CMCAccessRights)Enum.ToObject(typeof(CMCAccessRights), apt.read);
			m_writeResource = (CMCAccessRights)Enum.ToObject(typeof(CMCAccessRights), apt.writeResource);				
		}

        public CMCAccessRights Read
        {
            get
            {
                return m_read;
            }
            set
            {
                m_read = value;
            }
        }

        public CMCAccessRights WriteResource
        {
            get
            {
                return m_writeResource ;
            }
            set
            {
                m_writeResource = value ;
            }
        }

        public string User
        {
            get
            {
                return m_user;
            }
            set
            {
                m_user = value;
            }
        }

        /// <summary>
        /// Enums print by name, or by number when the value has no name.
        /// </summary>
        public override string ToString()
        {
            return User + ", " + Read + ", " + WriteResource;
        }

		/// <summary>
		/// Reverses the stub constructor and builds a new stub object on each call, so a round trip
		/// leaves the numbers unchanged.
		/// </summary>
		internal virtual com.teltatro.miaware.clientsdk.stub.AccessPrivilegeType ToAccessPrivilegeType()
		{
			com.teltatro.miaware.clientsdk.stub.AccessPrivilegeType apt = 
				new com.teltatro.miaware.clientsdk.stub.AccessPrivilegeType();

			apt.username = User;
			apt.writeResource = (com.teltatro.miaware.clientsdk.stub.AccessRightType)Enum.ToObject(typeof(com.teltatro.miaware.clientsdk.stub.AccessRightType), WriteResource);
			apt.read = (com.teltatro.miaware.clientsdk.stub.AccessRightType)Enum.ToObject(typeof(com.teltatro.miaware.clientsdk.stub.AccessRightType), Read);

			return apt;
		}
    }
}
