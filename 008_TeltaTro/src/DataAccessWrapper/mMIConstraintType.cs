/*
 * Lists constraint kinds as fixed codes: 0 unknown, then MBR, key list and all records.
 */
using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
	internal 		enum  mMIConstraintType
	{
		miConstraintTypeUnknown = 0,
		miConstraintTypeMBR = 1,
		miConstraintTypeKeyList = 2,
		miConstraintTypeAllRecords = 3
	}
}
