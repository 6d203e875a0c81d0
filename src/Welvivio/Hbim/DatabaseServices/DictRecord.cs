using System;
using System.Runtime.InteropServices;
using Teigha.Runtime;

namespace Welvivio.Hbim.DatabaseServices
{
	/// <summary>
	/// Base of the records that the pipe library keeps in a dictionary, such as system definitions.
	/// </summary>
	public abstract class DictRecord : RXObject
	{
		protected DictRecord(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}
	}
}
