using System;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
/** Base node for AlterObject statement. */
public abstract class AlterObjectCommand : Statement {

	/// <summary>
	/// Every Alter Object form shares the target object; subclasses add their own operands.
	/// </summary>
	public AlterObjectCommand( Expression obj ) {
	    _object = obj;
		} //end ==

	public Expression Object {
		get{ return _object; }
		} //end Object

	//Implementation
	private Expression _object;
	} //end AlterObjectCommand


/** Node for the MapBasic "Alter Object obj Geography ..." statement. */
public class AlterObjectGeographyCommand : AlterObjectCommand {
	public AlterObjectGeographyCommand(
		Expression obj,
		Expression objectGeoCode,
		Expression newGeoValue
		) : base( obj ) {
		// Both are fixed at construction.
		_objectGeoCode = objectGeoCode;
		_newGeoValue = newGeoValue;
		} //end ==

	public override void Gen( Target target ) {
		target.Gen( this );
		} //end Gen

	public Expression ObjectGeoCode {
		get{ return _objectGeoCode; }
		} //end ObjectGeoCode

	public Expression NewGeoValue {
		get{ return _newGeoValue; }
		} //end NewGeoValue

	//Implementation
	private Expression _objectGeoCode = null;
	private Expression _newGeoValue = null;
	} //end class AlterObjectGeographyCommand


/** Node for the MapBasic "Alter Object obj Info ..." statement. */
public class AlterObjectInfoCommand : AlterObjectCommand {
	public AlterObjectInfoCommand(
		Expression obj,
		Expression objectInfoCode,
		Expression newInfoValue
		) : base( obj ) {
		// Both are fixed at construction.
		_objectInfoCode = objectInfoCode;
		_newInfoValue = newInfoValue;
		} //end ==

	public override void Gen( Target target ) {
		target.Gen( this );
		} //end Gen

	public Expression ObjectInfoCode {
		get{ return _objectInfoCode; }
		} //end ObjectInfoCode

	public Expression NewInfoValue {
		get{ return _newInfoValue; }
		} //end NewInfoValue

	//Implementation
	private Expression _objectInfoCode = null;
	private Expression _newInfoValue = null;
	} //end AlterObjectInfoCommand


/** Node for the MapBasic "Alter Object obj Node Remove ..." statement. */
public class AlterObjectNodeRemoveCommand : AlterObjectCommand {
	public AlterObjectNodeRemoveCommand(
		Expression obj,
		Expression polygonNumber,
		Expression nodeNumber
		) : base( obj ) {
		// Both numbers are fixed at construction; no range check is made here.
		_polygonNumber = polygonNumber;
		_nodeNumber = nodeNumber;
		} //end ==

	public override void Gen( Target target ) {
		target.Gen( this );
		} //end Gen

	public Expression PolygonNumber {
		get{ return _polygonNumber; }
		} //end PolygonNumber

	public Expression NodeNumber {
		get{ return _nodeNumber; }
		} //end NodeNumber

	//Implementation
	private Expression _polygonNumber = null;
	private Expression _nodeNumber = null;
	} //end AlterObjectNodeRemoveCommand
} //end namespace
