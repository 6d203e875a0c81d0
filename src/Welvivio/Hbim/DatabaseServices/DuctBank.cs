/*
 * Exposes the width, height, hole count and hole diameter of an unmanaged object through get/set
 * properties that forward to Module1 calls. Each accessor reinterprets the base class's unmanaged
 * pointer as a CHbDuctBank pointer through GetImpObj, so no value is held in managed fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Welvivio.Hbim.DatabaseServices;
using Microsoft.VisualC;
using Teigha.Runtime;

/// <summary>
/// Size = 24 gives the struct 24 bytes, though its one declared field covers 8; here it serves only
/// as the pointer type that GetImpObj returns.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct CHbDuctBank
{
	private long data;
}

namespace Welvivio.Hbim.DatabaseServices
{
	public class DuctBank : Segment
	{
		public unsafe double Width
		{
			get
			{
				return Module1.GetWidth(this.GetImpObj());
			}
			set
			{
				Module1.SetWidth(this.GetImpObj(), value);
			}
		}

		public unsafe double Height
		{
			get
			{
				return Module1.GetHeight(this.GetImpObj());
			}
			set
			{
				Module1.SetHeight(this.GetImpObj(), value);
			}
		}

		public unsafe int NumHoles
		{
			get
			{
				return Module1.GetNumHoles(this.GetImpObj());
			}
			set
			{
				Module1.SetNumHoles(this.GetImpObj(), value);
			}
		}

		public unsafe double HoleDiameter
		{
			get
			{
				return Module1.GetHoleDiameter(this.GetImpObj());
			}
			set
			{
				Module1.SetHoleDiameter(this.GetImpObj(), value);
			}
		}

		public DuctBank(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbDuctBank* GetImpObj()
		{
			return (CHbDuctBank*)base.UnmanagedObject.ToPointer();
		}
	}
}
