/*
 * Base wrapper for piping objects that exposes a read-only system type and two operations. Each
 * passes the CHbPipingServiceMember pointer to Module1 and returns its OdResult unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Welvivio.Hbim.DatabaseServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct CHbPipingServiceMember
{
	private long data;
}

namespace Welvivio.Hbim.DatabaseServices
{
	public abstract class PipingServiceMember : HbEntity
	{
		/// <summary>
		/// Has only a getter here, and its value is fetched from the unmanaged object on every
		/// read.
		/// </summary>
		public unsafe SystemType SystemType => (SystemType)Module1.GetSystemType(this.GetImpObj());

		protected PipingServiceMember(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		public unsafe OdResult SetDefaultLayer()
		{
			return Module1.SetDefaultLayer(this.GetImpObj());
		}

		public unsafe OdResult UpdateModel()
		{
			return Module1.UpdateModel(this.GetImpObj());
		}

		internal unsafe CHbPipingServiceMember* GetImpObj()
		{
			return (CHbPipingServiceMember*)base.UnmanagedObject.ToPointer();
		}
	}
}
