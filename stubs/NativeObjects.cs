// Stand-in for the native pipe library's objects that the wrappers reach through Module1: each
// holds its fields and the rules that the native code applies to them. The host (the example or a
// test) creates them, sets what the host sets at creation, and opens a handle for each in HandleTable.
using System;
using System.Collections.Generic;

namespace Pipe
{
	public abstract class CHbPipingServiceMember
	{
		public SystemType SystemType { get; set; }

		public string Layer { get; set; }

		/// <summary>
		/// The default layer is named after the system type; a member of no system has none and
		/// keeps its layer.
		/// </summary>
		public OdResult SetDefaultLayer()
		{
			if (SystemType == SystemType.eUndefinedSystem)
			{
				return OdResult.eInvalidInput;
			}
			Layer = SystemType.ToString();
			return OdResult.eOk;
		}

		/// <summary>
		/// Stands for the CAD host regenerating the member's body, which is not rebuilt here.
		/// </summary>
		public OdResult UpdateModel()
		{
			return OdResult.eOk;
		}
	}

	public abstract class CHbSegment : CHbPipingServiceMember
	{
		public MaterialType MaterialType { get; set; }

		public CurveType CurveType { get; set; }

		public double StartX { get; set; }

		public double StartY { get; set; }

		public double EndX { get; set; }

		public double EndY { get; set; }

		public double Radius { get; set; }

		public double StartAngle { get; set; }

		public double EndAngle { get; set; }

		public double StartElevOffset { get; set; }

		public double EndElevOffset { get; set; }

		public FlowDirection FlowDirection { get; set; }

		/// <summary>
		/// An arc's length runs along its radius; a line's is the plan distance between its end points.
		/// </summary>
		public double Length
		{
			get
			{
				if (CurveType == CurveType.eCtArc)
				{
					return Radius * Math.Abs(EndAngle - StartAngle);
				}
				return Math.Sqrt((EndX - StartX) * (EndX - StartX) + (EndY - StartY) * (EndY - StartY));
			}
		}

		public double Slope
		{
			get
			{
				return (EndElevOffset - StartElevOffset) / Length;
			}
		}

		public static double ConvertElev(ElevType from, ElevType to, double elev, double outerDiameter, double wallThickness, SystemType systemType)
		{
			double center = elev - AboveCenter(from, outerDiameter, wallThickness, systemType);
			return center + AboveCenter(to, outerDiameter, wallThickness, systemType);
		}

		/// <summary>
		/// How far the given elevation lies above the centre; a drainage system's feature elevation
		/// is its inner bottom, every other system's its outer top.
		/// </summary>
		private static double AboveCenter(ElevType type, double outerDiameter, double wallThickness, SystemType systemType)
		{
			switch (type)
			{
				case ElevType.eOuterTopElev:
					return outerDiameter / 2;
				case ElevType.eInnerTopElev:
					return outerDiameter / 2 - wallThickness;
				case ElevType.eInnerBottomElev:
					return wallThickness - outerDiameter / 2;
				case ElevType.eOuterBottomElev:
					return -outerDiameter / 2;
				case ElevType.eFeatureElev:
					bool drainage = systemType == SystemType.eSewageSystem || systemType == SystemType.eRainwaterSystem;
					return AboveCenter(drainage ? ElevType.eInnerBottomElev : ElevType.eOuterTopElev, outerDiameter, wallThickness, systemType);
				default:
					return 0;
			}
		}
	}

	public class CHbPipe : CHbSegment
	{
		private readonly List<CHbPipeConnector> connectors = new List<CHbPipeConnector>();

		public double NominalDiameter { get; set; }

		public double OuterDiameter { get; set; }

		public double WallThickness { get; set; }

		public int ConnectorCount
		{
			get
			{
				return connectors.Count;
			}
		}

		/// <summary>
		/// Gives the pipe one connector for each of its two ends.
		/// </summary>
		public OdResult UpdateConnectors()
		{
			connectors.Clear();
			connectors.Add(new CHbPipeConnector { NominalDiameter = NominalDiameter });
			connectors.Add(new CHbPipeConnector { NominalDiameter = NominalDiameter });
			return OdResult.eOk;
		}
	}

	public class CHbCable : CHbSegment
	{
		public CableType CableType { get; set; }

		public double Diameter { get; set; }
	}

	public class CHbDuctBank : CHbSegment
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public int NumHoles { get; set; }

		public double HoleDiameter { get; set; }
	}

	public abstract class CHbPart : CHbPipingServiceMember
	{
		public double Rotation { get; set; }

		public bool IsCustomSize { get; set; }
	}

	public abstract class CHbPipeConnectable : CHbPart
	{
		public MaterialType MaterialType { get; set; }

		public abstract int ConnectorCount { get; }
	}

	public class CHbPipeFitting : CHbPipeConnectable
	{
		public FittingType FittingType { get; set; }

		public override int ConnectorCount
		{
			get
			{
				switch (FittingType)
				{
					case FittingType.eFittingEndCap:
						return 1;
					case FittingType.eFittingTee:
						return 3;
					case FittingType.eFittingCross:
						return 4;
					default:
						return 2;
				}
			}
		}
	}

	public class CHbPipeValve : CHbPipeConnectable
	{
		public ValveType ValveType { get; set; }

		public double NominalDiameter { get; set; }

		public double Length { get; set; }

		public override int ConnectorCount
		{
			get
			{
				return 2;
			}
		}
	}

	public class CHbPipeConnector
	{
		public OdDb.UnitsValue UnitsValue { get; set; }

		public ConnectionType ConnectionType { get; set; }

		public double NominalDiameter { get; set; }

		public bool UseOffset { get; set; }

		public double Offset { get; set; }

		public int SrcConnector { get; set; }

		public int DestConnector { get; set; }
	}

	public class CHbPipeCategory
	{
		public PipeType PipeType { get; set; }
	}

	public class CHbPipeSystemDef
	{
		public SystemType SystemType { get; set; }

		public List<CHbPipeCategory> Categories { get; } = new List<CHbPipeCategory>();
	}
}
