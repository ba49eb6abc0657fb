/*
 * Statement node for opening a file. The constructor fixes the file spec, the file number
 * expression, whether a pound sign preceded it, the open mode and the access type. Length, byte
 * order, character set and file type are optional and set afterward. Enum fields start at
 * Undefined and expressions at null, so a target can tell an omitted part from a given one.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for OpenFileCommand.
	/// </summary>
	public class OpenFileCommand: Statement
	{
		private Expression _fileSpec;
		public Expression FileSpec { get { return _fileSpec; } }
		
		private Expression _fileNum;
		public Expression FileNum { get { return _fileNum; } }
		/// <summary>
		/// True when the file number was written with a leading pound sign.
		/// </summary>
		private bool _poundSeen = false;
		public bool PoundSeen { get { return _poundSeen; } }
		
		private FileOpenFor _openFor = FileOpenFor.Undefined;
		public FileOpenFor OpenFor { get { return _openFor; } }

		private MBFileAccess _accessType = MBFileAccess.Undefined;
		public MBFileAccess AccessType { get { return _accessType; } }

		private Expression _fileLength;
		public Expression FileLength { get { return _fileLength; } set { _fileLength = value; } }

		private FileByteOrder _byteOrder = FileByteOrder.Undefined;
		public FileByteOrder ByteOrder { get { return _byteOrder; } set { _byteOrder = value; } }
		
		private Expression _charSet;
		public Expression CharSet { get { return _charSet; } set { _charSet = value; } }

		private Expression _fileType;
		public Expression FileType { get { return _fileType; } set { _fileType = value; } }

		public OpenFileCommand(Expression fileSpec, Expression fileNum, bool poundSeen, FileOpenFor openFor,
			MBFileAccess accessType)
		{
			_fileSpec = fileSpec;
			_fileNum = fileNum;
			_poundSeen = poundSeen;
			_openFor = openFor;
			_accessType = accessType;
		}
		public override void Gen(Target target) { target.Gen(this); }

	}
}
