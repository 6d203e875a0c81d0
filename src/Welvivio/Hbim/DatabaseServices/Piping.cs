/*
 * Declares managed wrappers over unmanaged piping objects held by their base classes: parts,
 * connectors, pipes, categories, fittings, valves and system definitions. Each wrapper declares
 * its own GetImpObj, which casts the base's UnmanagedObject pointer to its own pointer type and
 * hides the base class's version. Each property or method passes that pointer to a Module1
 * function named after it, so the overload called depends on the pointer type. Enum properties
 * convert between the managed enums and the top-level Pipe enums by numeric cast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Welvivio.Hbim.DatabaseServices;
using Microsoft.VisualC;
using Teigha.Runtime;

/// <summary>
/// Size = 34 makes the struct 34 bytes, while its declared field names only the first 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 34)]
[UnsafeValueType]
[MiscellaneousBits(65)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct OpaqueLongBlock34
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 69)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct OpaqueLongBlock69
{
	private long data;
}

/// <summary>
/// Like the other CHb structs, this 24-byte type is only a pointer target for GetImpObj, and none
/// of its contents is read here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct CHbPart
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct CHbPipe
{
	private long data;
}

/// <summary>
/// Size = 60 with an int field: the struct takes 60 bytes, of which only the first 4 are named.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 60)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct OpaqueIntBlock60
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct CHbPipeCategory
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CHbPipeConnectable
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct CHbPipeConnector
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct CHbPipeFitting
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CHbPipeSystemDef
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CHbSystemDef
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
internal struct CHbPipeValve
{
	private long data;
}

namespace Welvivio.Hbim.DatabaseServices
{
	/// <summary>
	/// Adds rotation and a custom-size flag to piping members; its constructor is protected, so it
	/// is created only through derived wrappers such as PipeConnectable.
	/// </summary>
	public abstract class Part : PipingServiceMember
	{
		public unsafe double Rotation
		{
			get
			{
				return Module1.GetRotation(this.GetImpObj());
			}
			set
			{
				Module1.SetRotation(this.GetImpObj(), value);
			}
		}

		public unsafe bool IsCustomSize
		{
			// U1 makes the bool cross the boundary as a single byte, with 0 as false.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.GetIsCustomSize(this.GetImpObj());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.SetIsCustomSize(this.GetImpObj(), value);
			}
		}

		protected Part(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		/// <summary>
		/// Because each wrapper declares its own GetImpObj, code inside Part gets a CHbPart
		/// pointer, while a subclass calling GetImpObj gets its own type; the pointer is
		/// reinterpreted, not converted.
		/// </summary>
		internal unsafe CHbPart* GetImpObj()
		{
			return (CHbPart*)base.UnmanagedObject.ToPointer();
		}
	}
	public class PipeConnector : RXObject
	{
		/// <summary>
		/// Returns the value without a cast because Module1.UnitsValue already yields
		/// OdDb.UnitsValue.
		/// </summary>
		public unsafe OdDb.UnitsValue UnitsValue()
		{
			return Module1.UnitsValue(this.GetImpObj());
		}

		public unsafe ConnectionType ConnectionType
		{
			get
			{
				return (ConnectionType)Module1.GetConnectionType(this.GetImpObj());
			}
			set
			{
				// global:: is needed because inside this namespace Pipe names the Pipe wrapper
				// class. The numeric cast requires the managed and Pipe.ConnectionType members to
				// share values: a managed value 2 becomes Pipe value 2, whatever its name.
				Module1.SetConnectionType(this.GetImpObj(), (global::Pipe.ConnectionType)value);
			}
		}

		public unsafe double NominalDiameter
		{
			get
			{
				return Module1.GetNominalDiameter(this.GetImpObj());
			}
			set
			{
				Module1.SetNominalDiameter(this.GetImpObj(), value);
			}
		}

		public unsafe bool UseOffset
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.GetUseOffset(this.GetImpObj());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.SetUseOffset(this.GetImpObj(), value);
			}
		}

		public unsafe double Offset
		{
			get
			{
				return Module1.GetOffset(this.GetImpObj());
			}
			set
			{
				Module1.SetOffset(this.GetImpObj(), value);
			}
		}

		/// <summary>
		/// Source and destination connectors are plain ints, passed unchanged to and from the
		/// unmanaged object.
		/// </summary>
		public unsafe int SrcConnector
		{
			get
			{
				return Module1.GetSrcConnector(this.GetImpObj());
			}
			set
			{
				Module1.SetSrcConnector(this.GetImpObj(), value);
			}
		}

		public unsafe int DestConnector
		{
			get
			{
				return Module1.GetDestConnector(this.GetImpObj());
			}
			set
			{
				Module1.SetDestConnector(this.GetImpObj(), value);
			}
		}

		public PipeConnector(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbPipeConnector* GetImpObj()
		{
			return (CHbPipeConnector*)base.UnmanagedObject.ToPointer();
		}
	}
	/// <summary>
	/// A Segment wrapper that adds diameters, wall thickness and a connector count. Its
	/// NominalDiameter calls the CHbPipe overload, separate from the connector's and the valve's.
	/// </summary>
	public class Pipe : Segment
	{
		public unsafe double NominalDiameter
		{
			get
			{
				return Module1.GetNominalDiameter(this.GetImpObj());
			}
			set
			{
				Module1.SetNominalDiameter(this.GetImpObj(), value);
			}
		}

		public unsafe double OuterDiameter
		{
			get
			{
				return Module1.GetOuterDiameter(this.GetImpObj());
			}
			set
			{
				Module1.SetOuterDiameter(this.GetImpObj(), value);
			}
		}

		public unsafe double WallThickness
		{
			get
			{
				return Module1.GetWallThickness(this.GetImpObj());
			}
			set
			{
				Module1.SetWallThickness(this.GetImpObj(), value);
			}
		}

		/// <summary>
		/// Has only a getter, and it reflects whatever the unmanaged object reports at each call.
		/// </summary>
		public unsafe int ConnectorCount => Module1.GetConnectorCount(this.GetImpObj());

		public Pipe(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		/// <summary>
		/// Returns the OdResult from Module1 unchanged rather than throwing, so callers must check
		/// it themselves.
		/// </summary>
		public unsafe OdResult UpdateConnectors()
		{
			return Module1.UpdateConnectors(this.GetImpObj());
		}

		internal unsafe CHbPipe* GetImpObj()
		{
			return (CHbPipe*)base.UnmanagedObject.ToPointer();
		}
	}
	/// <summary>
	/// Has no members of its own and only a protected constructor, so it can only be used as a base
	/// for derived types.
	/// </summary>
	public abstract class PipeAlgo
	{
		protected PipeAlgo()
		{
		}
	}
	public class PipeCategory : HbEntity
	{
		public unsafe PipeType PipeType
		{
			get
			{
				return (PipeType)Module1.GetPipeType(this.GetImpObj());
			}
			set
			{
				Module1.SetPipeType(this.GetImpObj(), (global::Pipe.PipeType)value);
			}
		}

		public PipeCategory(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbPipeCategory* GetImpObj()
		{
			return (CHbPipeCategory*)base.UnmanagedObject.ToPointer();
		}
	}
	/// <summary>
	/// Shared base of fittings and valves. MaterialType and ConnectorCount here use the
	/// CHbPipeConnectable pointer, distinct from Segment's read-only MaterialType.
	/// </summary>
	public abstract class PipeConnectable : Part
	{
		public unsafe MaterialType MaterialType
		{
			get
			{
				return (MaterialType)Module1.GetMaterialType(this.GetImpObj());
			}
			set
			{
				Module1.SetMaterialType(this.GetImpObj(), (global::Pipe.MaterialType)value);
			}
		}

		public unsafe int ConnectorCount => Module1.GetConnectorCount(this.GetImpObj());

		protected PipeConnectable(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbPipeConnectable* GetImpObj()
		{
			return (CHbPipeConnectable*)base.UnmanagedObject.ToPointer();
		}
	}
	public class PipeFitting : PipeConnectable
	{
		public unsafe FittingType FittingType
		{
			get
			{
				return (FittingType)Module1.GetFittingType(this.GetImpObj());
			}
			set
			{
				Module1.SetFittingType(this.GetImpObj(), (global::Pipe.FittingType)value);
			}
		}

		public PipeFitting(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbPipeFitting* GetImpObj()
		{
			return (CHbPipeFitting*)base.UnmanagedObject.ToPointer();
		}
	}
	/// <summary>
	/// Derives from DictRecord and only fixes the pointer type as CHbSystemDef, leaving properties
	/// to PipeSystemDef.
	/// </summary>
	public abstract class SystemDef : DictRecord
	{
		protected SystemDef(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbSystemDef* GetImpObj()
		{
			return (CHbSystemDef*)base.UnmanagedObject.ToPointer();
		}
	}
	public class PipeSystemDef : SystemDef
	{
		public unsafe SystemType SystemType
		{
			get
			{
				return (SystemType)Module1.GetSystemType(this.GetImpObj());
			}
			set
			{
				// SystemType can be set here, unlike the getter-only SystemType of
				// PipingServiceMember.
				Module1.SetSystemType(this.GetImpObj(), (global::Pipe.SystemType)value);
			}
		}

		public PipeSystemDef(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		public unsafe int NumPipeCategories()
		{
			return Module1.NumPipeCategories(this.GetImpObj());
		}

		/// <summary>
		/// The index goes to the call as given; NumPipeCategories gives the current count to stay
		/// within.
		/// </summary>
		public unsafe void RemovePipeCategoryAt(int index)
		{
			Module1.RemovePipeCategoryAt(this.GetImpObj(), index);
		}

		public unsafe void RemoveAllPipeCategory()
		{
			Module1.RemoveAllPipeCategory(this.GetImpObj());
		}

		internal unsafe CHbPipeSystemDef* GetImpObj()
		{
			return (CHbPipeSystemDef*)base.UnmanagedObject.ToPointer();
		}
	}
	public class PipeValve : PipeConnectable
	{
		public unsafe ValveType ValveType
		{
			get
			{
				return (ValveType)Module1.GetValveType(this.GetImpObj());
			}
			set
			{
				Module1.SetValveType(this.GetImpObj(), (global::Pipe.ValveType)value);
			}
		}

		/// <summary>
		/// Valves have their own diameter and length, read through the CHbPipeValve overloads
		/// rather than through Segment's getter-only Length.
		/// </summary>
		public unsafe double NominalDiameter
		{
			get
			{
				return Module1.GetNominalDiameter(this.GetImpObj());
			}
			set
			{
				Module1.SetNominalDiameter(this.GetImpObj(), value);
			}
		}

		public unsafe double Length
		{
			get
			{
				return Module1.GetLength(this.GetImpObj());
			}
			set
			{
				Module1.SetLength(this.GetImpObj(), value);
			}
		}

		public PipeValve(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAutoDelete)
			: base(unmanagedPointer, bAutoDelete)
		{
		}

		internal unsafe CHbPipeValve* GetImpObj()
		{
			return (CHbPipeValve*)base.UnmanagedObject.ToPointer();
		}
	}
}
