using System;
using System.Collections;
using System.IO;
using System.Text;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.MBEncoding;

namespace TeltaTro.MapBasic.Program
{
/// <summary>The ParseTree
/// corresponds to the definition section
/// of a MapBasic program.  It bundles
/// the pieces of a program together; into
/// a form that may be used as a backing
/// store.  In addition, it carries the
/// MapBasic version and encoding.
/// For a given WOR file, only one ParseTree
/// exists, however in the case of a multi-
/// file app, many ParseTrees may exist.</summary>

	public class ParseTree
	{
		private string _sourcePath = "source.mb";
        private bool _debuggable = true;

		private SymbolTable _globals;
		private DefinedSub _mainSub;

		private ArrayList _moduleList = new ArrayList();
		private ArrayList _externalLibs = new ArrayList();
		private int _unresolvedCalls = -1;

		public String FileKind = "";
		public int Version = 0;
		public AppEncoding AppEncoding = new AppEncoding();
		public bool Debuggable 
        {
            set { _debuggable = value; }
            get { return _debuggable; }
        }

        public string SourcePath 
        {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }

		private const int MaxVersion = 800;


		public ParseTree(SymbolTable globals)
		{
			// A null argument gets a fresh table named "Global" with no parent; the inner null
			// check always holds here since nothing sets _globals earlier.
			if (globals == null)
			{
				if (_globals == null)
				{
					_globals = new SymbolTable("Global", null);
				}
			}
			else
			{
				_globals = globals;
			}
		}

		public ParseTree() : this(null)
		{
		}


		// used by code gen
		public void StripPreamble(System.IO.Stream stream, string sourcePath)
		{
			// Rewinds so the header is read from the start even if the caller has already read
			// from the stream.
			stream.Seek(0, System.IO.SeekOrigin.Begin); // entire file

			// The first three header lines are read as ASCII, before the file's own character set
			// is known.
			StreamReader reader = new StreamReader(stream, Encoding.ASCII, false);

			FileKind = reader.ReadLine();

			// Only a first line starting with '!' is accepted; an empty file or empty first line
			// falls through to the exception below.
			if (FileKind != null && FileKind != "" && FileKind[0] == '!') // This is a WOR file
			{	
				// The second line must be "!Version N"; a missing second line or missing number
				// throws from the split, index or parse rather than with a tidy message.
				string[] tokens = reader.ReadLine().Split(new char[] {' '});
				if (tokens[0].ToUpper() != "!VERSION")
				{
					throw new ApplicationException(string.Format("The file {0} does not specify a version.", sourcePath));
				}
				// The version is kept as an integer hundred times the release, so 650 is reported
				// as 6.50.
				Version = int.Parse(tokens[1]);

				// Anything above 800 (8.00) is refused before the charset is read.
				if (Version > MaxVersion)
				{
					throw new ApplicationException(
						string.Format(
							"The file {0} is a version {1:F2} file. We can only parse version {2:F2} or earlier.",
							sourcePath, (double)Version/100, (double)MaxVersion/100));
				}

				tokens = reader.ReadLine().Split(new char[] {' '});
				if (tokens[0].ToUpper() != "!CHARSET")
				{
					throw new ApplicationException(string.Format("The file {0} does not specify a charset.", sourcePath));
				}
				// The third line must name the charset, which sets AppEncoding for the rest of the
				// file.
				AppEncoding = new AppEncoding(tokens[1]);

				//Only three lines are ASCII, so we can manipulate the input stream to be after these three lines.
				// For some reason, along with the hit of swithing to UTF, it seems that the stream
				// is left with a position at the start of the 4th line, but all the newlines 
				// have been stripped; so what you are left with is the rest of the line. For this
				// reason, I am using reflection to get at the value of charPos within the reader.
				// Once that value is grabbed, the input stream can be moved appropriately.
				Type type = reader.GetType();
				// Reads the reader's private charPos field by reflection (named _charPos on Mono).
				System.Reflection.FieldInfo fi = type.GetField("charPos", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance)
					?? type.GetField("_charPos", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
				
				// charPos counts characters in the reader's buffer; it only matches a byte offset
				// because the header is single-byte ASCII and the buffer was filled from position
				// zero.
				int charPos = (int)fi.GetValue(reader);

				// Leaves the stream positioned after the three header lines so the body can be
				// decoded with the file's charset.
				stream.Seek(charPos, System.IO.SeekOrigin.Begin);
				return;
			}

			// A first line starting with '?' suggests the header was not saved as ASCII, so a hint
			// is added to the message.
			throw new ApplicationException(string.Format("The file {0} is not a valid WOR workspace.{1}", sourcePath,
				(FileKind!=null && FileKind != "" && FileKind[0] == '?' ? " Make sure the first three lines are in ASCII format." : "")));							
		}

		/// <summary>
		/// Drops every module and returns a new one tied to this tree; the new module is not added
		/// to the list here.
		/// </summary>
		public Module Clear()
		{
			_moduleList.Clear();
			return new Module(this, null);
		}


		public void Add(Module module)
		{
			_moduleList.Add(module);
		}

		public Module DefaultModule
		{
			// Assumes at least one module was added; an empty list throws.
			get { return (Module) _moduleList[0]; }
		}

        public ArrayList ExternalLibs 
        {
            get { return _externalLibs; }
        }

		private Library FindLibrary(string name)
		{			
			foreach (Library library in _externalLibs)
				if (library.Name == name)
					return library;

			return null;
		}

		/// <summary>
		/// Returns the existing library of that name or creates and registers it, so each name
		/// appears once; the match is case-sensitive.
		/// </summary>
		public Library GetLibrary(string name)
		{
			Library library = FindLibrary(name);
			if (library == null)
			{
				library = new Library(name);
				_externalLibs.Add(library);
			}

			return library;
		}

        public DefinedSub MainSub 
        {
            get 
            {
                // Created lazily on the default module but, unlike the setter, not added to the
                // globals.
                if (_mainSub == null)
                {
                    _mainSub = new DefinedSub(DefaultModule, "Main");
                    _mainSub.IsDefined = true;
                }
                return _mainSub;
            }
            set 
            {
                // Clearing removes the old main sub from the globals; replacing with a non-null
                // value does not remove the previous one.
                if (value == null && _mainSub != null)
                    _globals.Remove(_mainSub);

                _mainSub = value;

                if(_mainSub != null)
                {
                    _mainSub.IsDefined = true;
                    _globals.Add(null, _mainSub);
                }
            }
        }

        public SymbolTable Globals { get {return _globals;} }
        public Module[] ModuleList 
        {
            get 
            {
                // Copies into a new array, so callers cannot change the module list through it.
                Module[] list = new Module[_moduleList.Count];

                int i=0;
                foreach(Module module in _moduleList)
                    list[i++] = module;

                return list;
            }
        }

        public Callable[] CallableList { get { return _globals.CallableList; } }
        public UserType[] UserTypeList { get { return _globals.UserTypeList; } }
        public Variable[] GlobalVarList { get { return _globals.VariableList; } }

        public int UnresolvedCalls 
        {
            get 
            {
                // Counted once and cached; calls defined or added afterwards are not reflected.
                if(_unresolvedCalls < 0)
                {
                    _unresolvedCalls = 0;
                    foreach(Callable call in CallableList)
                        if(call.IsInternal && !call.IsDefined)
                            _unresolvedCalls++;
                }

                return _unresolvedCalls;
            }
        }

        public int SubsCount 
        {
            get 
            {
                // Recounted on every access, unlike UnresolvedCalls.
                int count = 0;

                foreach(Callable call in CallableList)
                    if(call.IsInternal)
                        count++;

                return count;
            }
        }

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		public override String ToString()
		{
            // Only the path and a header banner are written; no header values are included.
            StringBuilder output = new StringBuilder(
                String.Format("MapBasic Program: {0}{1}",
                SourcePath, System.Environment.NewLine));

			output.Append("**** Header Info ****************************************"
                + System.Environment.NewLine);

			return output.ToString();
		}

		public void PrintSymbolTables()
		{
			if (Globals != null)
			{
				// Prints globals, then each module's table, then each callable's, skipping any
				// that are null.
				Globals.Print();
			}

			foreach (Module module in ModuleList)
			{
				if (module.Symbols != null)
				{
					module.Symbols.Print();
				}
			}

			foreach (Callable callable in CallableList)
			{
				if (callable.Symbols != null)
				{
					callable.Symbols.Print();
				}
			}
		}

	} // end class ParseTree

}// namespace TeltaTro.MapBasic.Program
