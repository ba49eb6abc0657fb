/*
 * Hooks the engine's session lifetime into the ASP.NET request pipeline as an HTTP module. Init
 * picks one activator from SessionSettings: a manual one, or one for InProc or Server HTTP session
 * state; session state Off throws NotSupportedException. At BeginRequest each activator first
 * answers image-helper requests from the cache and ends the response. Other requests get a session
 * that is created or restored, saved after the handler runs where session state is used, and
 * disposed or deactivated at EndRequest, with Error routed to the same cleanup.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;

namespace TeltaTro.Engine
{
	public class WebSessionActivator : IHttpModule
	{
		/// <summary>
		/// Base for the activators. It holds the shared image-serving step and an empty Dispose
		/// that subclasses override to unhook their handlers.
		/// </summary>
		internal class SessionActivator : IDisposable
		{
			/// <summary>
			/// Returns false only when ImageHelperPath does not occur anywhere in the path. On a
			/// match it looks up the cached stream named by StreamID and sends it with content type
			/// image/ plus Format, so Format=png gives image/png. It returns true even when no
			/// stream is cached, which leaves the response empty. The finally block closes the
			/// stream and removes it from the cache, so each cached image can be fetched only once.
			/// </summary>
			internal bool InterceptMapImageRequest(HttpRequest request, HttpResponse response, Cache cache)
			{
				if (request.Path.IndexOf(ImageHelperPath) < 0)
				{
					return false;
				}
				Stream stream = null;
				string streamId = null;
				try
				{
					streamId = request[StreamIDParameter];
					string contentType = $"image/{request[FormatParameter]}";
					stream = (cache[streamId] as Stream);
					if (stream != null)
					{
						// Rewinds so the whole content is read no matter where the position was
						// left; the full length is read as one byte array.
						stream.Position = 0L;
						BinaryReader binaryReader = new BinaryReader(stream);
						int length = (int)stream.Length;
						if (contentType != null)
						{
							response.ContentType = contentType;
						}
						response.OutputStream.Write(binaryReader.ReadBytes(length), 0, length);
					}
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
						cache.Remove(streamId);
					}
				}
				return true;
			}

			public virtual void Dispose()
			{
			}
		}

		/// <summary>
		/// Creates a session at the start of each non-image request and disposes it at the end;
		/// nothing is kept between requests.
		/// </summary>
		internal class ManualStateSessionActivator : SessionActivator
		{
			public ManualStateSessionActivator(HttpApplication context)
			{
				context.BeginRequest += OnBeginRequest;
				context.Error += OnError;
				context.EndRequest += OnEndRequest;
			}

			private void OnBeginRequest(object sender, EventArgs e)
			{
				HttpApplication httpApplication = (HttpApplication)sender;
				// Image requests end here, so no session is created for them.
				if (InterceptMapImageRequest(httpApplication.Request, httpApplication.Response, httpApplication.Context.Cache))
				{
					httpApplication.Response.End();
				}
				else
				{
					Session.Create();
				}
			}

			private void OnError(object sender, EventArgs e)
			{
				OnEndRequest(sender, e);
			}

			/// <summary>
			/// Checks for a current session first because image requests end without ever creating
			/// one.
			/// </summary>
			private void OnEndRequest(object sender, EventArgs e)
			{
				if (Session.GetCurrent(false) != null)
				{
					Session.Dispose();
				}
			}

			/// <summary>
			/// Unhooks from the current request's application instance, and only when an HTTP
			/// context exists.
			/// </summary>
			public override void Dispose()
			{
				if (HttpContext.Current != null && HttpContext.Current.ApplicationInstance != null)
				{
					HttpContext.Current.ApplicationInstance.BeginRequest -= OnBeginRequest;
					HttpContext.Current.ApplicationInstance.Error -= OnError;
					HttpContext.Current.ApplicationInstance.EndRequest -= OnEndRequest;
				}
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// For Server session state. A session is created per request and saved to ASP.NET session
		/// state after the handler runs. It is saved directly, or as a binary-serialized stream
		/// when RestoreWithinCallContext and UseCallContext are both set.
		/// </summary>
		internal class ServerStateSessionActivator : SessionActivator
		{
			/// <summary>
			/// Session-state key under which the serialized session stream is kept.
			/// </summary>
			private static readonly string DelayStreamName = typeof(ISession).FullName + ".DelayStream";

			public ServerStateSessionActivator(HttpApplication context)
			{
				context.BeginRequest += OnBeginRequest;
				context.AcquireRequestState += OnAcquireRequestState;
				context.Error += OnError;
				context.PostRequestHandlerExecute += OnPostRequestHandlerExecute;
				context.EndRequest += OnEndRequest;
			}

			private void OnBeginRequest(object sender, EventArgs e)
			{
				HttpApplication httpApplication = (HttpApplication)sender;
				if (InterceptMapImageRequest(httpApplication.Request, httpApplication.Response, httpApplication.Context.Cache))
				{
					httpApplication.Response.End();
				}
				else
				{
					Session.Create();
				}
			}

			private void OnError(object sender, EventArgs e)
			{
				OnEndRequest(sender, e);
			}

			/// <summary>
			/// Only in call-context mode: once session state is available and a session exists,
			/// this deserializes the stream saved by an earlier request. The resulting object is
			/// not kept, and the using block disposes the stream.
			/// </summary>
			private void OnAcquireRequestState(object sender, EventArgs ea)
			{
				if (SessionSettings.RestoreWithinCallContext && SessionSettings.UseCallContext)
				{
					HttpContext current = HttpContext.Current;
					if (current.Session != null && Session.GetCurrent(false) != null && current.Session[DelayStreamName] != null)
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						using (MemoryStream memoryStream = current.Session[DelayStreamName] as MemoryStream)
						{
							memoryStream.Position = 0L;
							binaryFormatter.Deserialize(memoryStream);
						}
					}
				}
			}

			/// <summary>
			/// Runs after the handler and is skipped when there is no ASP.NET session or no engine
			/// session.
			/// </summary>
			private void OnPostRequestHandlerExecute(object sender, EventArgs ea)
			{
				HttpContext current = HttpContext.Current;
				if (current.Session == null || Session.GetCurrent(false) == null)
				{
					return;
				}
				if (SessionSettings.RestoreWithinCallContext && SessionSettings.UseCallContext)
				{
					// The stream is rewound and left in session state for OnAcquireRequestState in
					// a later request.
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					MemoryStream memoryStream = new MemoryStream();
					binaryFormatter.Serialize(memoryStream, Session.GetCurrent(false));
					memoryStream.Position = 0L;
					current.Session[DelayStreamName] = memoryStream;
				}
				else
				{
					// Outside call-context mode, the live session object itself is stored under
					// DataSlotName.
					current.Session[Session.DataSlotName] = Session.GetCurrent(false);
				}
			}

			private void OnEndRequest(object sender, EventArgs e)
			{
				if (Session.GetCurrent(false) != null)
				{
					Session.Dispose();
				}
			}

			public override void Dispose()
			{
				if (HttpContext.Current != null && HttpContext.Current.ApplicationInstance != null)
				{
					HttpContext.Current.ApplicationInstance.BeginRequest -= OnBeginRequest;
					HttpContext.Current.ApplicationInstance.Error -= OnError;
					HttpContext.Current.ApplicationInstance.AcquireRequestState -= OnAcquireRequestState;
					HttpContext.Current.ApplicationInstance.PostRequestHandlerExecute -= OnPostRequestHandlerExecute;
					HttpContext.Current.ApplicationInstance.EndRequest -= OnEndRequest;
				}
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// For InProc session state. The session object lives in ASP.NET session state between
		/// requests, is activated at AcquireRequestState and deactivated rather than disposed at
		/// EndRequest. It is disposed when the ASP.NET session ends.
		/// </summary>
		internal class InProcStateSessionActivator : SessionActivator
		{
			/// <summary>
			/// Per-request Items key; its presence marks the session for Deactivate instead of
			/// Dispose at EndRequest.
			/// </summary>
			private static readonly string DeactivateSlotName = typeof(ISession).FullName + ".Deactivate";

			private readonly HttpApplication _application;

			public InProcStateSessionActivator(HttpApplication context)
			{
				_application = context;
				// InProc state cannot be combined with pooled sessions; the constructor throws
				// before hooking any event.
				if (SessionSettings.Pooled)
				{
					throw new NotSupportedException(new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString("TeltaTro.Engine.Session.InProcWhilePooling"));
				}
				context.BeginRequest += OnBeginRequest;
				context.AcquireRequestState += OnAcquireRequestState;
				context.Error += OnError;
				context.PostRequestHandlerExecute += OnPostRequestHandlerExecute;
				context.EndRequest += OnEndRequest;
				// OnSessionEnd is hooked only when a SessionStateModule is registered under the
				// name Session.
				if (context.Modules["Session"] is SessionStateModule sessionStateModule)
				{
					sessionStateModule.End += OnSessionEnd;
				}
			}

			/// <summary>
			/// Unlike the other activators, this does not create a session here, because the stored
			/// session can only be read once session state is acquired.
			/// </summary>
			private void OnBeginRequest(object sender, EventArgs e)
			{
				HttpApplication httpApplication = (HttpApplication)sender;
				if (InterceptMapImageRequest(httpApplication.Request, httpApplication.Response, httpApplication.Context.Cache))
				{
					httpApplication.Response.End();
				}
			}

			/// <summary>
			/// Reuses the stored session when one exists and marks it for deactivation. Otherwise
			/// it creates a fresh session, which is disposed at EndRequest unless
			/// OnPostRequestHandlerExecute stores and marks it.
			/// </summary>
			private void OnAcquireRequestState(object sender, EventArgs e)
			{
				ISession session = null;
				if (HttpContext.Current.Session != null)
				{
					session = (HttpContext.Current.Session[Session.DataSlotName] as ISession);
				}
				if (session != null)
				{
					Session.Activate(session);
					HttpContext.Current.Items.Add(DeactivateSlotName, null);
				}
				else
				{
					Session.Create();
				}
			}

			private void OnError(object sender, EventArgs ea)
			{
				OnEndRequest(sender, ea);
			}

			private void OnPostRequestHandlerExecute(object sender, EventArgs ea)
			{
				if (Session.GetCurrent(false) != null && HttpContext.Current.Session != null)
				{
					HttpContext.Current.Session[Session.DataSlotName] = Session.GetCurrent(false);
					// Items.Add throws on a duplicate key, so the mark already set in
					// OnAcquireRequestState is not added twice.
					if (!HttpContext.Current.Items.Contains(DeactivateSlotName))
					{
						HttpContext.Current.Items.Add(DeactivateSlotName, null);
					}
				}
			}

			/// <summary>
			/// Marked sessions are deactivated and stay in session state for the next request;
			/// unmarked ones are disposed.
			/// </summary>
			private void OnEndRequest(object sender, EventArgs e)
			{
				if (Session.GetCurrent(false) != null)
				{
					if (HttpContext.Current.Items.Contains(DeactivateSlotName))
					{
						Session.Deactivate();
						HttpContext.Current.Items.Remove(DeactivateSlotName);
					}
					else
					{
						Session.Dispose();
					}
				}
			}

			/// <summary>
			/// Disposes the session held in the ended session state and clears its slot. Missing
			/// state, an empty slot or a value that is not an ISession is left alone.
			/// </summary>
			internal static void OnSessionEnd(HttpSessionState sessionState)
			{
				if (sessionState != null && sessionState[Session.DataSlotName] != null)
				{
					ISession session = sessionState[Session.DataSlotName] as ISession;
					if (session != null)
					{
						(session as IDisposable).Dispose();
						sessionState.Remove(Session.DataSlotName);
					}
				}
			}

			private void OnSessionEnd(object sender, EventArgs e)
			{
				// Uses the application's Session when there is no current HTTP context.
				OnSessionEnd(HttpContext.Current != null ? HttpContext.Current.Session : _application.Session);
			}

			public override void Dispose()
			{
				if (HttpContext.Current != null && HttpContext.Current.ApplicationInstance != null)
				{
					HttpContext.Current.ApplicationInstance.BeginRequest -= OnBeginRequest;
					HttpContext.Current.ApplicationInstance.AcquireRequestState -= OnAcquireRequestState;
					HttpContext.Current.ApplicationInstance.Error -= OnError;
					HttpContext.Current.ApplicationInstance.PostRequestHandlerExecute -= OnPostRequestHandlerExecute;
					HttpContext.Current.ApplicationInstance.EndRequest -= OnEndRequest;
					if (HttpContext.Current.ApplicationInstance.Modules["Session"] is SessionStateModule sessionStateModule)
					{
						sessionStateModule.End -= OnSessionEnd;
					}
				}
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// The single activator chosen by Init; null before Init and again after Dispose.
		/// </summary>
		private SessionActivator _activator;

		/// <summary>
		/// Matched as a substring of the request path by InterceptMapImageRequest.
		/// </summary>
		internal const string ImageHelperPath = "GetMapXtremeImage.aspx";

		internal const string StreamIDParameter = "StreamID";

		internal const string FormatParameter = "Format";

		/// <summary>
		/// Manual state skips the HTTP session-state check entirely. A session-state type not
		/// listed in the switch leaves _activator null.
		/// </summary>
		void IHttpModule.Init(HttpApplication context)
		{
			if (SessionSettings.State == SessionSettings.StateType.Manual)
			{
				_activator = new ManualStateSessionActivator(context);
				return;
			}
			switch (SessionSettings.GetHttpSessionState())
			{
			case SessionSettings.HttpSessionStateType.Off:
				throw new NotSupportedException(new Resources(typeof(Session).Assembly, "TeltaTro.CoreEngine.Resources").GetString("TeltaTro.Engine.Session.Off"));
			case SessionSettings.HttpSessionStateType.InProc:
				_activator = new InProcStateSessionActivator(context);
				break;
			case SessionSettings.HttpSessionStateType.Server:
				_activator = new ServerStateSessionActivator(context);
				break;
			}
		}

		/// <summary>
		/// Disposing the activator unhooks its pipeline handlers.
		/// </summary>
		void IHttpModule.Dispose()
		{
			if (_activator != null)
			{
				_activator.Dispose();
				_activator = null;
			}
			GC.SuppressFinalize(this);
		}
	}
}
