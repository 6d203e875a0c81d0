/*
 * Wraps the abstract Segment base, which Pipe, DuctBank and Cable derive from, and Cable itself.
 * It offers read-only material, curve type, slope and length, settable radius, angles and
 * elevation offsets, and a flow direction. Each accessor casts the base's unmanaged pointer to the
 * class's own pointer type through GetImpObj and forwards it to Module1. ConvertElev alone is
 * static and needs no object. A set of fixed-size opaque structs precedes the classes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Welvivio.Hbim.DatabaseServices;
using Microsoft.VisualC;
using Teigha.Runtime;

/// <summary>
/// Size = 31 makes the struct 31 bytes, more than its 8-byte field, and it has no other named
/// members.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 31)]
[UnsafeValueType]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(65)]
internal struct OpaqueLongBlock31
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueLongBlock32
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueIntBlock44
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[DebugInfoInPDB]
[UnsafeValueType]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueLongBlock33
{
	private long data;
}

/// <summary>
/// Size = 20 with a 4-byte int field: the other 16 bytes carry no named member.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct OpaqueIntBlock20
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct OpaqueIntRecord20
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueIntBlock28
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct OpaqueIntBlock36
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
[MiscellaneousBits(65)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct OpaqueIntBlock52
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 45)]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
[UnsafeValueType]
internal struct OpaqueLongBlock45
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueIntBlock12
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 30)]
[DebugInfoInPDB]
[NativeCppClass]
[UnsafeValueType]
[MiscellaneousBits(65)]
internal struct OpaqueLongBlock30
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[NativeCppClass]
[MiscellaneousBits(65)]
[UnsafeValueType]
[DebugInfoInPDB]
internal struct OpaqueLongBlock35
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueLongBlock36
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
[MiscellaneousBits(65)]
[NativeCppClass]
[DebugInfoInPDB]
[UnsafeValueType]
internal struct OpaqueLongBlock37
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
[UnsafeValueType]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(65)]
internal struct OpaqueLongBlock38
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[DebugInfoInPDB]
[UnsafeValueType]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueLongBlock39
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct OpaqueLongBlock41
{
	private long data;
}

/// <summary>
/// 24-byte pointer target for Segment.GetImpObj; CHbCable below has the same shape.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct CHbSegment
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct CHbCable
{
	private long data;
}

namespace Welvivio.Hbim.DatabaseServices
{
	public abstract class Segment : PipingServiceMember
	{
		/// <summary>
		/// MaterialType, CurveType, Slope and Length have only getters, and each read fetches the
		/// value from the unmanaged segment.
		/// </summary>
		public unsafe MaterialType MaterialType => (MaterialType)Module1.GetMaterialType(this.GetImpObj());

		public unsafe CurveType CurveType => (CurveType)Module1.GetCurveType(this.GetImpObj());

		public unsafe double Slope => Module1.GetSlope(this.GetImpObj());

		public unsafe double Length => Module1.GetLength(this.GetImpObj());

		/// <summary>
		/// Radius, StartAngle and EndAngle read and write the unmanaged value with no managed-side
		/// checking, so any double is passed on.
		/// </summary>
		public unsafe double Radius
		{
			get
			{
				return Module1.GetRadius(this.GetImpObj());
			}
			set
			{
				Module1.SetRadius(this.GetImpObj(), value);
			}
		}

		public unsafe double StartAngle
		{
			get
			{
				return Module1.GetStartAngle(this.GetImpObj());
			}
			set
			{
				Module1.SetStartAngle(this.GetImpObj(), value);
			}
		}

		public unsafe double EndAngle
		{
			get
			{
				return Module1.GetEndAngle(this.GetImpObj());
			}
			set
			{
				Module1.SetEndAngle(this.GetImpObj(), value);
			}
		}

		public unsafe double StartElevOffset
		{
			get
			{
				return Module1.GetStartElevOffset(this.GetImpObj());
			}
			set
			{
				Module1.SetStartElevOffset(this.GetImpObj(), value);
			}
		}

		public unsafe double EndElevOffset
		{
			get
			{
				return Module1.GetEndElevOffset(this.GetImpObj());
			}
			set
			{
				Module1.SetEndElevOffset(this.GetImpObj(), value);
			}
		}

		public unsafe FlowDirection FlowDirection
		{
			get
			{
				return (FlowDirection)Module1.GetFlowDirection(this.GetImpObj());
			}
			set
			{
				// The enum crosses by numeric value, so a managed FlowDirection member maps to the
				// Pipe.FlowDirection member with the same number.
				Module1.SetFlowDirection(this.GetImpObj(), (global::Pipe.FlowDirection)value);
			}
		}

		protected Segment(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		/// <summary>
		/// Passes an elevation, two ElevType values, the diameters and the system type to
		/// Module1.ConvertElev and returns its result. The enums cross by numeric cast, and no
		/// segment instance is involved.
		/// </summary>
		public static double ConvertElev(ElevType from, ElevType to, double elev, double outerDiameter, double wallThickness, SystemType systemType)
		{
			return Module1.ConvertElev((global::Pipe.ElevType)from, (global::Pipe.ElevType)to, elev, outerDiameter, wallThickness, (global::Pipe.SystemType)systemType);
		}

		/// <summary>
		/// Hides PipingServiceMember.GetImpObj inside Segment; DuctBank, Pipe and Cable each hide
		/// it again with their own pointer type.
		/// </summary>
		internal unsafe CHbSegment* GetImpObj()
		{
			return (CHbSegment*)base.UnmanagedObject.ToPointer();
		}
	}
	/// <summary>
	/// A Segment that adds cable type and diameter, and its accessors use the CHbCable pointer
	/// overloads.
	/// </summary>
	public class Cable : Segment
	{
		public unsafe CableType CableType
		{
			get
			{
				return (CableType)Module1.GetCableType(this.GetImpObj());
			}
			set
			{
				Module1.SetCableType(this.GetImpObj(), (global::Pipe.CableType)value);
			}
		}

		public unsafe double Diameter
		{
			get
			{
				return Module1.GetDiameter(this.GetImpObj());
			}
			set
			{
				Module1.SetDiameter(this.GetImpObj(), value);
			}
		}

		/// <summary>
		/// bAutoDelete is handed unchanged to the Segment constructor, as in every wrapper here.
		/// </summary>
		public Cable(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbCable* GetImpObj()
		{
			return (CHbCable*)base.UnmanagedObject.ToPointer();
		}
	}
}
