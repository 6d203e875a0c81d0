// Stand-in for the CAD SDK's runtime (not served by any registry): only the members that the
// wrappers call, so that they build and run without the CAD host.
using System;

namespace Teigha.Runtime
{
	/// <summary>
	/// Base of every wrapper: holds the pointer to the native object it wraps.
	/// </summary>
	public class RXObject
	{
		private readonly IntPtr unmanagedObject;

		public IntPtr UnmanagedObject
		{
			get
			{
				return unmanagedObject;
			}
		}

		protected RXObject(IntPtr unmanagedPointer, bool bAutoDelete)
		{
			unmanagedObject = unmanagedPointer;
		}
	}
}

namespace OdDb
{
	public enum UnitsValue
	{
		kUnitsUndefined = 0,
		kUnitsMillimeters,
		kUnitsMeters
	}
}

public enum OdResult
{
	eOk = 0,
	eInvalidInput
}
