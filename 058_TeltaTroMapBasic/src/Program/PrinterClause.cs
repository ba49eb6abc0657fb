/*
 * Carries printer options as a set of settable fields: a default-printer flag, a name, orientation
 * flags, copies, paper size, several on/off and nested clauses, and two method flags. Each field
 * starts out false or null, so a Target that reads the clause through Gen can treat null as an
 * option that was not given.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class PrinterClause
	{
		private bool _defaultPrinter;
		private Expression _printer_name;
		private bool _portrait;
		private bool _landscape;
		private Expression _copies;
		private Expression _papersize;
		private OnOffClause _border;
		private OnOffClause _trueColor;
		private DitherClause _dither;
		private bool _methodDevice;
		private bool _methodEMF;
		private TransparencyClause _transparency;
		private MarginsClause _margins;
		private OnOffClause _scalePatterns;


		/// <summary>
		/// _scalePatterns is not assigned here, but as a reference field it still starts as null
		/// like the others.
		/// </summary>
		public PrinterClause()
		{
			_defaultPrinter = false;
			_printer_name = null;
			_portrait = false;
			_landscape = false;
			_copies = null;
			_papersize = null;
			_border = null;
			_trueColor = null;
			_dither = null;
			_methodDevice = false;
			_methodEMF = false;
			_transparency = null;
			_margins = null;
		}

		public bool DefaultPrinter
		{
			get{ return _defaultPrinter;}
			set { _defaultPrinter = value;}
		}

		public Expression PrinterName
		{
			get{ return _printer_name;}
			set{ _printer_name = value;}
		}

		/// <summary>
		/// Portrait and Landscape are separate flags, and their setters do not check one against
		/// the other, so both can be true, or both false, at once.
		/// </summary>
		public bool Portrait
		{
			get{ return _portrait;}
			set{ _portrait = value;}
		}
		public bool Landscape
		{
			get { return _landscape;}
			set { _landscape = value;}
		}
		public Expression Copies
		{	
			get { return _copies;}
			set { _copies = value;}
		}

		public Expression Papersize
		{
			get { return _papersize;}
			set { _papersize = value;}
		}
		public OnOffClause Border
		{
			get { return _border;}
			set { _border = value;}
		}

		public OnOffClause TrueColor
		{
			get { return _trueColor;}
			set { _trueColor = value;}
		}

		public DitherClause Dither
		{
			get { return _dither;}
			set { _dither = value;}
		}

		/// <summary>
		/// MethodDevice and MethodEMF are likewise independent flags that are never checked against
		/// each other.
		/// </summary>
		public bool MethodDevice
		{
			get { return _methodDevice;}
			set { _methodDevice = value;}
		}

		public bool MethodEMF
		{
			get { return _methodEMF;}
			set { _methodEMF = value;}
		}
		public TransparencyClause Transparency
		{
			get { return _transparency;}
			set { _transparency = value;}
		}
		public MarginsClause Margins
		{
			get { return _margins;}
			set { _margins = value;}
		}
		public OnOffClause ScalePatterns
		{
			get { return _scalePatterns;}
			set { _scalePatterns = value;}
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
