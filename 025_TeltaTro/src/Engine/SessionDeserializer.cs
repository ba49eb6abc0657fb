/*
 * Used during deserialization: the constructor applies the stored data to the current session, and
 * GetRealObject returns that same session, so no new session object is created.
 */
using System;
using System.Runtime.Serialization;

namespace TeltaTro.Engine
{
	[Serializable]
	internal sealed class SessionDeserializer : IObjectReference, ISerializable
	{
		private SessionDeserializer(SerializationInfo info, StreamingContext context)
		{
			((ISessionInternal)Session.Current).SetObjectData(info, context);
		}

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return Session.Current;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
