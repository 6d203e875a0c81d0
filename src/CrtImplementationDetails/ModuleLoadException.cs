/*
 * Defines an exception for a module that fails to load, with message and inner-exception
 * constructors, a serialization constructor, and a fixed Nested message text for use by other
 * code.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		public ModuleLoadException(string message)
			: base(message)
		{
		}

		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Rebuilds the exception from serialized data, which the Serializable attribute needs for
		/// the type to round-trip.
		/// </summary>
		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
