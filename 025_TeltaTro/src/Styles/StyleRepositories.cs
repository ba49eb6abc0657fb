using System;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.Styles
{
	/// <summary>The vector point symbols the engine knows.</summary>
	public sealed class VectorPointStyleRepository
	{
		private readonly mMIApp _app;
		internal VectorPointStyleRepository(mMIApp app) { _app = app; }
	}

	/// <summary>The bitmap point symbols the engine knows.</summary>
	public sealed class BitmapPointStyleRepository
	{
		private readonly mMIApp _app;
		internal BitmapPointStyleRepository(mMIApp app) { _app = app; }
	}

	/// <summary>The line styles the engine knows.</summary>
	public sealed class LineStyleRepository
	{
		private readonly mMIApp _app;
		internal LineStyleRepository(mMIApp app) { _app = app; }
	}

	/// <summary>The fill patterns the engine knows.</summary>
	public sealed class InteriorStyleRepository
	{
		private readonly mMIApp _app;
		private readonly TeltaTro.Engine.Resources _resources;
		internal InteriorStyleRepository(mMIApp app, TeltaTro.Engine.Resources res) { _app = app; _resources = res; }
	}

	/// <summary>The TrueType fonts the engine can draw symbols with.</summary>
	public sealed class TrueTypeFontInfoRepository
	{
	}
}
