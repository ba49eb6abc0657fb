using System;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	/// <summary>
	/// Use this class to assert whether an Object is valid.
	/// </summary>
	public class Validator
	{
		private Validator() 
		{
		}

		/// <summary>Assert that a particular condition is true. Throws exception if assertion has failed.</summary>
		public static void AssertIsTrue(bool condition, String message)
		{
			AssertIsTrue(condition, message, null);
		}

		/// <summary>Assert that a particular condition is true. Throws exception if assertion has failed.</summary>
		public static void AssertIsTrue(bool condition, String message, params object[] args)
		{
			if (! condition)
				AssertFail(message, args);
		}

		/// <summary>Assert that an Object is not null. Throws exception if assertion has failed.</summary>
		public static void AssertIsNotNull(object anObject, String message, params object[] args)
		{
			// Strings must be non-empty as well as non-null; a null string is not a string at
			// runtime, so it is caught by the object branch below.
			if (anObject is string)
			{
				// The key names the failure kind and message is passed as its argument, so message
				// should name the parameter being checked.
				AssertIsTrue(anObject != null && ((string)anObject).Length > 0, "error.parameter.string.null_or_empty", message);
			}
			else
			{
				AssertIsTrue(anObject != null, "error.paramters.object.null", message);
			}
		}

		public static void AssertTrueType(object anObject, Type expectedType)
		{
			// Exact type equality is required, so a subclass of expectedType fails; a null
			// anObject throws NullReferenceException instead.
			AssertIsTrue(anObject.GetType().Equals(expectedType), "error.invalid.type", expectedType.ToString());
		}

		/// <summary>
		/// Checks whether aObject is instance of the any one of the possible types. Throws
		/// Exception if assertion has failed.
		/// </summary>
		public static void AssertTrueTypes(object anObject, params Type[] expectedTypes)
		{
			bool isTypeFound = false;
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			for (int i=0; expectedTypes!=null && i<expectedTypes.Length;i++)
			{
				builder.Append(expectedTypes[i].ToString()).Append(" ");
				if (anObject.GetType().Equals(expectedTypes[i]))
				{
					isTypeFound = true;
				}
			}
			// The message lists every accepted type, separated by spaces, for the exception text.
			AssertIsTrue(isTypeFound, "error.invalid.type", builder.ToString());
		}

		/// <summary>Assert that an Object is not null. Throws exception if assertion has failed.</summary>
		public static void AssertIsNotNull(object anObject, String message)
		{
			AssertIsNotNull(anObject, message, null);
		}

		/// <summary>
		/// A null message becomes an empty string so the exception is always built with a key.
		/// </summary>
		private static void AssertFail(String message, params object[] args)
		{
			if (message == null)
				message = string.Empty;
			throw new miAwareException(message, args);
		}
	}
}
