using System;
using System.Runtime.Serialization;
using TeltaTro.ApplicationWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.JallaVik;
using TeltaTro.Mapping;
using TeltaTro.Persistence;
using TeltaTro.Styles;

namespace TeltaTro.Engine
{
	/// <summary>
	/// A session of the engine: the container of the catalog, the map factory, the selections,
	/// the coordinate system factory and the style repository. <see cref="Session.Current"/> returns it.
	/// </summary>
	public interface ISession
	{
		void Clear();
		void Reload(bool clearState);
		Catalog Catalog { get; }
		TileServerSettings TileServerSettings { get; set; }
		PBAPI PBAPI { get; }
		MapFactory MapFactory { get; }
		CoordSysFactory CoordSysFactory { get; }
		StyleRepository StyleRepository { get; }
		SearchPath TableSearchPath { get; set; }
		bool PartialWSLoadingEnabled { get; set; }
		bool ApplicationLogEnabled { get; set; }
		string ApplicationLogPath { get; set; }
		Selections Selections { get; }
		INamedResourceResolver NamedResourceResolver { get; set; }
		CustomProperties CustomProperties { get; set; }
		Resources Resources { get; }
		string[] AppDataPaths { get; }
	}

	/// <summary>
	/// The engine's side of a session: the native application object behind it.
	/// </summary>
	internal interface ISessionInternal
	{
		mMIApp GetInternalApp();
		mCSysMilGrid GetCSysMilGrid();
		mCSysUSNGrid GetCSysUSNGrid();
		void Activate();
		void Deactivate();
		void SetObjectData(SerializationInfo info, StreamingContext context);
	}

	/// <summary>
	/// A handler that the session loads from the session event handler folder and calls around
	/// the loading of the default workspaces.
	/// </summary>
	public interface ISessionEventHandler
	{
		string Name { get; }
		string Version { get; }
		void BeforeWorkspaceLoad(ISession session);
		void AfterWorkspaceLoad(ISession session);
	}

	/// <summary>
	/// What went wrong while a session was being created.
	/// </summary>
	public enum SessionInitError
	{
		UnspecifiedError,
		MissingCoordinateSystemSetFile,
		InvalidNamedConnectionFile,
		DuplicateNamedConnection
	}

	/// <summary>
	/// Handles the Added, Removed and other change events of the engine's collections.
	/// </summary>
	public delegate void CollectionEventHandler(object sender, CollectionEventArgs e);

	/// <summary>
	/// Handles <see cref="Session.ErrorInitializing"/>.
	/// </summary>
	public delegate void ErrorInitializingEventHandler(object sender, ErrorInitializingEventArgs e);

	/// <summary>
	/// Handles <see cref="Session.TileDownloadTimeoutEvent"/>.
	/// </summary>
	public delegate void TileServerDownloadTimeoutHandler(object sender, TileDownloadTimeoutEventArgs e);
}
