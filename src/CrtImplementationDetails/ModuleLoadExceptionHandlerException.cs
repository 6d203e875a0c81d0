/*
 * Pairs a primary failure, kept as InnerException, with a nested exception raised after it, and
 * prints both in marked sections from ToString. GetObjectData stores the nested exception under
 * the key "NestedException", and the serialization constructor reads the same key back, so the two
 * must stay in step.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception nestedException;

		public Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the key written by GetObjectData; renaming one without the other makes
			// GetValue throw during deserialization.
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public override string ToString()
		{
			// A null inner or nested exception prints as an empty section between its start and
			// end markers instead of failing on ToString.
			string innerText = (InnerException != null) ? InnerException.ToString() : string.Empty;
			string nestedText = (NestedException != null) ? NestedException.ToString() : string.Empty;
			return string.Format(formatString, GetType(), Message ?? string.Empty, innerText ?? string.Empty, nestedText ?? string.Empty);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", NestedException, typeof(Exception));
		}
	}
}
