/*
 * Reads the engine's session options from appSettings and from the ASP.NET session-state
 * configuration. Each static property reads ConfigurationManager.AppSettings afresh on every
 * access, with no caching, and turns a missing or unparsable value into a fixed default.
 * GetHttpSessionState first tries the loaded sessionState section and then falls back to reading
 * web.config files directly. The three tile-server properties share one setting string made of
 * name:value pairs.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Summary description for SessionSettings.
	/// </summary>
	internal class SessionSettings
	{
        internal enum StateType
		{
			Manual,
			HttpSessionState
		} ;
        internal enum HttpSessionStateType
		{
			Off,
			InProc,
			Server
		} ;
		public SessionSettings()
		{
		}
		/// <summary>
		/// Defaults to true when the key is absent. Any present value other than "true", compared
		/// case-insensitively, gives false. RestoreWithinCallContext follows the same rule.
		/// </summary>
		internal static bool UseCallContext
		{
			get
			{
				string useCallContext = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.UseCallContext"];
				if (useCallContext == null || string.Compare(useCallContext, "true", true) == 0)
					return true;
				return false;
			}
		}

		internal static bool RestoreWithinCallContext
		{
			get
			{
				string restoreWithinCallContext = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.RestoreWithinCallContext"];
				if (restoreWithinCallContext == null || string.Compare(restoreWithinCallContext, "true", true) == 0)
					return true;
				return false;
			}
		}
		/// <summary>
		/// The raw value is returned, so an empty setting yields an empty string and only an absent
		/// key yields null.
		/// </summary>
		internal static string PipelineMode
		{
			get
			{
				string pipelineMode = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.PipelineMode"];
				if (pipelineMode != null)
					return pipelineMode;
				else
					return null;
			}
		}
		/// <summary>
		/// Unlike the call-context flags, this defaults to false; only a case-insensitive "true"
		/// turns it on.
		/// </summary>
		internal static bool Pooled
		{
			get
			{
				string pooled = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.Pooled"];
				if (pooled != null)
					return string.Compare(pooled,"true",true) == 0;
				return false;
			}
		}
		internal static bool DebugMessages
		{
			get
			{
				string debugMessages = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.DebugMessages"];
				if (debugMessages != null)
					return string.Compare(debugMessages,"true",true) == 0;
				return false;
			}
		}
		/// <summary>
		/// Only a case-insensitive "Manual" selects Manual; absence or any other text selects
		/// HttpSessionState.
		/// </summary>
		internal static StateType State
		{
			get
			{
				string state = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.State"];
				if (state != null && string.Compare(state, "Manual", true) == 0)
					return SessionSettings.StateType.Manual;
				else
					return SessionSettings.StateType.HttpSessionState;
			}
		}

		/// <summary>
		/// Outside a request that has a Server object, the application is treated as non-web and
		/// Off is returned without reading any configuration.
		/// </summary>
		internal static HttpSessionStateType GetHttpSessionState()
		{
			if (HttpContext.Current != null && HttpContext.Current.Server != null)
			{
				object section2 = ConfigurationManager.GetSection("system.web/sessionState");
				if (section2 != null)
				{
					try
					{
						//better way would be to use IConfigurationSectionHandler , but the only way
						//right now is through reflection it seems.
						System.Web.SessionState.SessionStateMode ssm = (System.Web.SessionState.SessionStateMode)section2.GetType().GetField("_mode",System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(section2);
						// The mode comes from the section object's non-public _mode field, read by
						// reflection. If that field is missing or its value cannot be cast, the
						// exception is swallowed and the web.config fallback runs. SQLServer and
						// StateServer both map to Server, and any other mode maps to Off.
						switch (ssm)
						{
							case System.Web.SessionState.SessionStateMode.Off:
								return HttpSessionStateType.Off;
							case System.Web.SessionState.SessionStateMode.InProc:
								return HttpSessionStateType.InProc;
							case System.Web.SessionState.SessionStateMode.SQLServer:
								return HttpSessionStateType.Server;
							case System.Web.SessionState.SessionStateMode.StateServer:
								return HttpSessionStateType.Server;
							default:
								return HttpSessionStateType.Off;
						}
					}
						// could not get this from config: fall back to default config logic
					catch (System.Exception)
					{
					}
				}
				// try to read directly from web.config (which because of fostering rules may
				// not necessarily be a physical file)
				bool ifound = false;
                // MapPath resolves web.config relative to the current request's path; ~/web.config
                // is then tried from the application root. Only the second call is inside a try,
                // so an exception from this first call reaches the caller. If neither file has a
                // sessionState element, the result is InProc.
                HttpSessionStateType hsst = FindSessionStateModeValueFromWebConfig(HttpContext.Current.Server.MapPath("web.config"), out ifound);
				if (!ifound)
				{
					try
					{
						hsst = FindSessionStateModeValueFromWebConfig(HttpContext.Current.Server.MapPath("~/web.config"), out ifound);
					}
					catch(System.Exception)
					{
					}
				}
				return hsst;
			}
			else
				// if not within a http context assumes non web application
				return HttpSessionStateType.Off;
		}
		/// <summary>
		/// Returns InProc with bFound false when the path is null, the file is missing, the XML is
		/// malformed or no sessionState element exists.
		/// </summary>
		private static HttpSessionStateType FindSessionStateModeValueFromWebConfig(string webconfigpath, out bool bFound)
		{
			bFound = false;
			if (webconfigpath != null && System.IO.File.Exists(webconfigpath))
			{
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, loading does not fetch any external DTDs or entities the file
                // refers to.
                doc.XmlResolver = null;
				try
				{
					doc.Load(webconfigpath);
					// GetElementsByTagName searches the whole document, so the first sessionState
					// element anywhere in the file is the one used, even one nested under a
					// location element.
					System.Xml.XmlNodeList xnl = doc.GetElementsByTagName("sessionState");
					if (xnl != null && xnl.Count > 0)
					{
						bFound = true;
						System.Xml.XmlAttribute modeAttr = xnl[0].Attributes["mode"];
						if (modeAttr != null)
						{
							// The comparison is case-sensitive. An unknown mode gives Off and a
							// missing one InProc, yet bFound stays true so no further files are tried.
							if (modeAttr.Value == "Off")
								return HttpSessionStateType.Off;
							if (modeAttr.Value == "InProc")
								return HttpSessionStateType.InProc;
							if (modeAttr.Value == "StateServer" || modeAttr.Value == "SQLServer")
								return HttpSessionStateType.Server;
							return HttpSessionStateType.Off;
						}
					}
				}
				catch (System.Xml.XmlException)
				{
				}
			}
			return HttpSessionStateType.InProc;
		}

		internal static string Workspace
		{
			get
			{
				string workspace = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.Workspace"];
				if (workspace != null && workspace.Length > 0)
					return workspace;
				else
					return null;
			}
		}
		public static int kInvalidTimeOut = 0;
		/// <summary>
		/// The setting is split on ';', and each part whose trimmed text starts with ReadTimeOut is
		/// split on ':'. For example, "RequestTimeOut:60;ReadTimeOut:30" returns 30. A matching
		/// part with no colon is passed over. Once a part with a colon is found, the search stops
		/// even if its number fails to parse, which leaves kInvalidTimeOut.
		/// </summary>
		internal static int TileServerReadTimeOut
		{
			get
			{
				bool match = false;
				int timeOut = kInvalidTimeOut;
				string workspace = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.Workspace.TileServerSettings"];
				if (workspace != null && workspace.Length > 0)
				{
					string[] parameters = workspace.Split(';');

					foreach (string parameter in parameters)
					{
						if (parameter.Trim().StartsWith("ReadTimeOut"))
						{
							string[] val = parameter.Split(':');
							if (val.Length > 1)
							{
								match = true;
								try
								{
									timeOut = Int32.Parse(val[1].Trim());
								}
								catch
								{
								}
							}

							if(match)
							{
								break;
							}
						}
					}
				}

				return timeOut;
			}
		}

		/// <summary>
		/// Parses the same way as TileServerReadTimeOut, keyed on the RequestTimeOut prefix.
		/// </summary>
		internal static int TileServerRequestTimeOut
		{
			get
			{
				bool match = false;
				int timeOut = kInvalidTimeOut;
				string workspace = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.Workspace.TileServerSettings"];
				if (workspace != null && workspace.Length > 0)
				{
					string[] parameters = workspace.Split(';');

					foreach (string parameter in parameters)
					{
						if (parameter.Trim().StartsWith("RequestTimeOut"))
						{
							string[] val = parameter.Split(':');
							if (val.Length > 1)
							{
								match = true;
								try
								{
									timeOut = Int32.Parse(val[1].Trim());
								}
								catch
								{
								}
							}

							if(match)
							{
								break;
							}
						}
					}
				}

				return timeOut;
			}
		}

		public static string kInvalidTileServerKey = "";
		internal static string TileServerKey
		{
			get
			{
				bool match = false;
				string key = kInvalidTileServerKey;
				string workspace = System.Configuration.ConfigurationManager.AppSettings["TeltaTro.Engine.Session.Workspace.TileServerSettings"];
				if (workspace != null && workspace.Length > 0)
				{
					string[] parameters = workspace.Split(';');

					foreach (string parameter in parameters)
					{
						if (parameter.Trim().StartsWith("TileServerKey"))
						{
							// Only the text between the first and second colon is kept, so
							// "TileServerKey:ab:cd" yields "ab". If no entry matches,
							// kInvalidTileServerKey is returned.
							string[] val = parameter.Split(':');
							if (val.Length > 1)
							{
								match = true;
								try
								{
									key = val[1].Trim();
								}
								catch
								{
								}
							}

							if(match)
							{
								break;
							}
						}
					}
				}

				return key;
			}
		}

		/// <summary>
		/// An absent or non-numeric value gives 0; int.Parse uses the current culture.
		/// </summary>
		internal static int LanguagePreference
		{
			get
			{
				int languagePreference = 0;
				string languageStr = ConfigurationManager.AppSettings["TeltaTro.Engine.Session.LanguagePreference"];
				if (languageStr != null)
				{
					try
					{
						languagePreference = int.Parse(languageStr);
					}
					catch (Exception)
					{
						languagePreference = 0;
					}
				}
				return languagePreference;
			}
		}

		/// <summary>
		/// An absent or non-numeric value gives -1. The key uses the TeltaTro.Data prefix rather
		/// than TeltaTro.Engine.Session.
		/// </summary>
		internal static int ArcNodeResolution
		{
			get
			{
				int ArcNodeResolution = -1;
				string sArcNodeResolution = ConfigurationManager.AppSettings["TeltaTro.Data.ArcNodeResolution"];
				if (sArcNodeResolution != null)
				{
					try
					{
						ArcNodeResolution = int.Parse(sArcNodeResolution);
					}
					catch (Exception)
					{
						ArcNodeResolution = -1;
					}
				}
				return ArcNodeResolution;
			}
		}
    }
}
