using System;
using System.Runtime.InteropServices;
using Teigha.Runtime;

namespace Welvivio.Hbim.DatabaseServices
{
	/// <summary>
	/// Base of the entities that the pipe library adds to a drawing: piping members and pipe categories.
	/// </summary>
	public abstract class HbEntity : RXObject
	{
		protected HbEntity(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}
	}
}
