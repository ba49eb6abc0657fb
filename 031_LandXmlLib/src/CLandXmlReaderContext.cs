/*
 * Holds the inputs and outputs of one LandXML read: file names, a progress callback, collected
 * warning and error text, the export tree, unit choices and linear and elevation converters. The
 * constructor sets the file names to empty strings and creates new message builders, while the
 * tree, unit choices and converters stay null until assigned. Each virtual property reads and
 * writes a public field, so both routes reach the same value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LandXmlLib.Models;
using LandXmlLib.ModelWrapper;
using LandXmlLib.Callbacks;

namespace LandXmlLib;

public class CLandXmlReaderContext : IReaderContext
{
	public CLandXmlReaderContext()
	{
		this._callback = null;
		this._outFileName = string.Empty;
		this._inpFileName = string.Empty;
		this._logFileName = string.Empty;
		this._warningMessages = new StringBuilder();
		this._errorMessages = new StringBuilder();
	}
	
	public virtual IProgressBarCallback Callback { get { return _callback; } set { _callback = value; } }
	public virtual String OutFileName { get { return _outFileName; } set { _outFileName = value; } }
	public virtual String InpFileName { get { return _inpFileName; } set { _inpFileName = value; } }
	public virtual String LogFileName { get { return _logFileName; } set { _logFileName = value; } }
	/// <summary>
	/// Assigning a new builder detaches any text appended earlier to the old one from this context.
	/// </summary>
	public virtual StringBuilder WarningMessages { get { return _warningMessages; } set { _warningMessages = value; } }
	public virtual StringBuilder ErrorMessages { get { return _errorMessages; } set { _errorMessages = value; } }
	public virtual IList<IFlatTreeNode> ExportTree { get { return _exportTree; } set { _exportTree = value; } }
	public virtual IUnitChoices UnitChoices { get { return _unitChoices; } set { _unitChoices = value; } }
	public virtual IUnitConverter LinearConverter { get { return _linearConverter; } set { _linearConverter = value; } }
	public virtual IUnitConverter ElevationConverter { get { return _elevationConverter; } set { _elevationConverter = value; } }
	/// <summary>
	/// These public fields back the properties above; writing them directly skips any override of
	/// those properties.
	/// </summary>
	public IProgressBarCallback _callback;
	public String _outFileName;
	public String _inpFileName;
	public String _logFileName;
	public StringBuilder _warningMessages;
	public StringBuilder _errorMessages;
	public IList<IFlatTreeNode> _exportTree;
	public IUnitChoices _unitChoices;
	public IUnitConverter _linearConverter;
	public IUnitConverter _elevationConverter;
}
