using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using TeltaTro.Engine;

namespace Desktop.Tests
{
	/// <summary>
	/// Starts Grande Preview behind the engine's licence check. The check (LicenseManager.Validate in the
	/// session's constructor) refuses on the stand-in engine, so the session is built here by running the
	/// statements of SessionInternal's constructor that follow the check, as written; then the program's own
	/// constructor runs as written over that session (Ui.cs). Controls.Tests builds this file too.
	/// </summary>
	internal static class BehindLicenceCheck
	{
		private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		private static readonly Type SessionInternal = typeof(Session).GetNestedType("SessionInternal", BindingFlags.NonPublic);

		/// <summary>Makes the engine session of this thread, past its licence check.</summary>
		public static ISession BuildSession()
		{
			object session = FormatterServices.GetUninitializedObject(SessionInternal);
			// The field initialisers.
			Set(session, "_tableSearchPath", new SearchPath(""));
			Set(session, "_TrialLicenseDaysRemaining", -1L);
			// The constructor before the check.
			Call(null, "Add", session);
			Call(typeof(Session), "Deactivate");
			Call(typeof(Session), "Activate", session);
			Set(session, "_initErrors", new ArrayList());
			Call(session, "InitAppDataPaths");

			// The constructor after the check.
			Resources resources = new Resources(SessionInternal.Assembly, "TeltaTro.CoreEngine.Resources");
			Set(session, "_resources", resources);
			Call(typeof(CoreEngineException), "SetIxbemexResMngr", resources);
			// GetPatternHBitmaps turns each pattern bitmap into a GDI handle through gdi32/user32, which are Windows-only:
			// the session begins past that step with the null handle the code gives a missing pattern.
			Set(null, "_hFillPatternBitmaps", new nint[Resources.PatternBitmapCount]);
			Set(null, "_hFillPatternBitmapsCount", (int)Get(null, "_hFillPatternBitmapsCount") + 1);
			Set(null, "_leadtoolsCounter", (int)Get(null, "_leadtoolsCounter") + 1);
			string coordinateSystemSet = (string)Call(session, "GetDefaultCoordinateSystemSetFile");
			if (string.IsNullOrEmpty(coordinateSystemSet))
				((ArrayList)Get(session, "_initErrors")).Add(new SessionInitErrorInfo(SessionInitError.MissingCoordinateSystemSetFile));
			else
				Set(typeof(TeltaTro.Wms.WmsClient).Assembly.GetType("TeltaTro.Wms.CSysInfo"), "FileLocation", coordinateSystemSet);
			Type settings = SessionInternal.Assembly.GetType("TeltaTro.Engine.SessionSettings");
			Set(session, "_mmiapp", new TeltaTro.ApplicationWrapper.mMIApp((nint[])Get(null, "_hFillPatternBitmaps"), (string[])((ArrayList)Get(session, "_appDataPaths")).ToArray(typeof(string)),
				(int)Get(settings, "LanguagePreference"), coordinateSystemSet, (int)Get(settings, "ArcNodeResolution")));
			if ((int)Get(settings, "LanguagePreference") != 0)
				Thread.CurrentThread.CurrentCulture = new CultureInfo((int)Get(settings, "LanguagePreference"));
			Set(session, "_catalog", New(typeof(TeltaTro.Data.Catalog), Get(session, "_mmiapp")));
			Set(session, "_selections", New(typeof(Selections), Get(session, "_mmiapp")));
			Set(session, "_mapFactory", New(typeof(TeltaTro.Mapping.MapFactory)));
			Set(session, "_csysFactory", New(typeof(TeltaTro.Geometry.CoordSysFactory)));
			Call(session, "LoadCoordSysMappings");
			Set(session, "_tileServerSettings", new TileServerSettings());
			Set(Get(typeof(TeltaTro.TileServer.TSSettings).Assembly.GetType("TeltaTro.TileServer.TileServerManager"), "TileServerSetting"), "Session", session);
			Set(session, "_pbAPI", new TeltaTro.JallaVik.PBAPI());
			Set(session, "_styleRepository", New(typeof(TeltaTro.Styles.StyleRepository), Get(session, "_mmiapp"), resources));
			Set(session, "_customProperties", new CustomProperties());
			object handlers = Get(null, "_sessionEventHandler");
			Call(handlers, "BeforeWorkspaceLoad", session);
			Call(session, "AutoLoadNamedConnections");
			((ISession)session).Reload(false);
			Call(handlers, "AfterWorkspaceLoad", session);
			ArrayList errors = (ArrayList)Get(session, "_initErrors");
			if (errors.Count > 0)
			{
				Call(typeof(Session), "RaiseErrorInitializingEvent", Call(typeof(Session), "GetCurrent", false), errors.ToArray(typeof(SessionInitErrorInfo)));
			}
			errors.Clear();
			// A built session stays current on this thread, as Session.Current leaves the one it creates.
			return (ISession)session;
		}

		/// <summary>The object a member is asked of: an instance, a type (its static members), or null for SessionInternal's statics.</summary>
		private static object Target(object target, out Type type)
		{
			type = target as Type ?? (target == null ? SessionInternal : target.GetType());
			return target is Type ? null : target;
		}

		private static MemberInfo Member(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MemberInfo[] members = t.GetMember(name, Any);
				if (members.Length > 0)
					return members[0];
			}
			throw new MissingMemberException(type.FullName, name);
		}

		private static object Get(object target, string name)
		{
			object o = Target(target, out Type type);
			MemberInfo member = Member(type, name);
			return member is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)member).GetValue(o, null);
		}

		private static void Set(object target, string name, object value)
		{
			object o = Target(target, out Type type);
			MemberInfo member = Member(type, name);
			if (member is FieldInfo f)
				f.SetValue(o, value);
			else
				((PropertyInfo)member).SetValue(o, value, null);
		}

		private static object Call(object target, string name, params object[] args)
		{
			object o = Target(target, out Type type);
			try
			{
				return ((MethodInfo)Member(type, name)).Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw new InvalidOperationException(name + " failed", e.InnerException);
			}
		}

		private static object New(Type type, params object[] args)
		{
			try
			{
				return Activator.CreateInstance(type, Any, null, args, null);
			}
			catch (TargetInvocationException e)
			{
				throw new InvalidOperationException(type.Name + " failed", e.InnerException);
			}
		}
	}
}
