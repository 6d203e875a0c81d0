/*
 * Each test builds native objects with the fields a host would set, opens a handle for each in the
 * shared table and wraps it. It then checks what the wrapper reads back and, in a few cases, what
 * changed on the native object itself. The table's counter gives every handle a new number, so
 * tests never collide over handles. Geometry, elevations and connector counts are checked against
 * values worked out by hand from the native rules.
 */
using System;
using Welvivio.Hbim.DatabaseServices;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Plays the host's part: creates the native objects in the stubs and wraps each, as the CAD host
	/// does, then checks what the wrappers give.
	/// </summary>
	public class WrapperTests
	{
		/// <summary>
		/// Fully qualified because a plain Pipe inside namespace Tests resolves to the global Pipe
		/// namespace before the imported wrapper type.
		/// </summary>
		private static Welvivio.Hbim.DatabaseServices.Pipe NewPipe(Pipe.CHbPipe native)
		{
			return new Welvivio.Hbim.DatabaseServices.Pipe(Pipe.HandleTable.Open(native), true);
		}

		[Fact]
		public void PipeSizeReadsBackWhatWasSet()
		{
			Welvivio.Hbim.DatabaseServices.Pipe pipe = NewPipe(new Pipe.CHbPipe());
			pipe.NominalDiameter = 200;
			pipe.OuterDiameter = 0.22;
			pipe.WallThickness = 0.01;
			// Exact equality holds because each value is stored and returned unchanged.
			Assert.Equal(new[] { 200, 0.22, 0.01 }, new[] { pipe.NominalDiameter, pipe.OuterDiameter, pipe.WallThickness });
		}

		[Fact]
		public void UpdateConnectorsGivesAConnectorForEachEnd()
		{
			Welvivio.Hbim.DatabaseServices.Pipe pipe = NewPipe(new Pipe.CHbPipe());
			// A new pipe has no connectors until UpdateConnectors runs.
			Assert.Equal(0, pipe.ConnectorCount);
			Assert.Equal(OdResult.eOk, pipe.UpdateConnectors());
			Assert.Equal(2, pipe.ConnectorCount);
		}

		[Fact]
		public void LineSegmentGeometryAndSlope()
		{
			// Start (1, 1) to end (4, 5) is a 3-4-5 triangle, so the length is 5.
			Welvivio.Hbim.DatabaseServices.Pipe pipe = NewPipe(new Pipe.CHbPipe { MaterialType = Pipe.MaterialType.ePlasticsMaterial, CurveType = Pipe.CurveType.eCtLine, StartX = 1, StartY = 1, EndX = 4, EndY = 5 });
			// The radius is stored but plays no part in a line's length.
			pipe.Radius = 7;
			pipe.StartElevOffset = 2;
			pipe.EndElevOffset = 1.5;
			pipe.FlowDirection = FlowDirection.eIn;
			Assert.Equal(MaterialType.ePlasticsMaterial, pipe.MaterialType);
			Assert.Equal(CurveType.eCtLine, pipe.CurveType);
			Assert.Equal(FlowDirection.eIn, pipe.FlowDirection);
			Assert.Equal(7, pipe.Radius);
			Assert.Equal(5, pipe.Length, 9);
			// (1.5 - 2) / 5 = -0.1, compared to 9 decimal places.
			Assert.Equal(-0.1, pipe.Slope, 9);
		}

		[Fact]
		public void ArcLengthFollowsRadiusAndSweep()
		{
			// EndX is ignored because the segment is an arc.
			Cable cable = new Cable(Pipe.HandleTable.Open(new Pipe.CHbCable { CurveType = Pipe.CurveType.eCtArc, EndX = 100 }), true);
			cable.Radius = 10;
			cable.StartAngle = 1;
			cable.EndAngle = 0.5;
			Assert.Equal(new[] { 1, 0.5 }, new[] { cable.StartAngle, cable.EndAngle });
			// The sweep runs backwards, from 1 to 0.5, yet the length is 10 × |0.5 - 1| = 5.
			Assert.Equal(5, cable.Length, 9);
		}

		[Theory]
		[InlineData(ElevType.eOuterTopElev, 10.5)]
		[InlineData(ElevType.eInnerTopElev, 10.4)]
		[InlineData(ElevType.eInnerBottomElev, 9.6)]
		[InlineData(ElevType.eOuterBottomElev, 9.5)]
		[InlineData(ElevType.eCenterElev, 10)]
		public void ConvertElevFromTheCentre(ElevType to, double expected)
		{
			// Outer diameter 1 and wall 0.1 put the outer faces 0.5 and the inner faces 0.4 from
			// the centre. The gas system does not matter here because no feature elevation is
			// involved.
			Assert.Equal(expected, Segment.ConvertElev(ElevType.eCenterElev, to, 10, 1, 0.1, SystemType.eGasSystem), 9);
			// Converting back to the centre must return 10 for every elevation type.
			Assert.Equal(10, Segment.ConvertElev(to, ElevType.eCenterElev, expected, 1, 0.1, SystemType.eGasSystem), 9);
		}

		[Theory]
		[InlineData(SystemType.eSewageSystem, 9.6)]
		[InlineData(SystemType.eRainwaterSystem, 9.6)]
		[InlineData(SystemType.eWaterSupplySystem, 10.5)]
		public void FeatureElevIsInnerBottomForDrainageElseOuterTop(SystemType systemType, double expected)
		{
			// Sewage and rainwater take the inner bottom, 10 - 0.4 = 9.6. Water supply takes the
			// outer top, 10 + 0.5 = 10.5.
			Assert.Equal(expected, Segment.ConvertElev(ElevType.eCenterElev, ElevType.eFeatureElev, 10, 1, 0.1, systemType), 9);
		}

		[Fact]
		public void CableAndDuctBankReadBack()
		{
			Cable cable = new Cable(Pipe.HandleTable.Open(new Pipe.CHbCable()), true);
			cable.CableType = CableType.eTelecomCable;
			cable.Diameter = 0.03;
			DuctBank ductBank = new DuctBank(Pipe.HandleTable.Open(new Pipe.CHbDuctBank()), true);
			ductBank.Width = 1.2;
			ductBank.Height = 0.9;
			ductBank.NumHoles = 9;
			ductBank.HoleDiameter = 0.15;
			Assert.Equal(CableType.eTelecomCable, cable.CableType);
			Assert.Equal(0.03, cable.Diameter);
			Assert.Equal(new[] { 1.2, 0.9, 0.15 }, new[] { ductBank.Width, ductBank.Height, ductBank.HoleDiameter });
			Assert.Equal(9, ductBank.NumHoles);
		}

		[Fact]
		public void SetDefaultLayerUsesTheSystemTypeName()
		{
			// The layer starts at 0 so the test can see SetDefaultLayer replace it.
			Pipe.CHbPipe native = new Pipe.CHbPipe { SystemType = Pipe.SystemType.eHeatingSystem, Layer = "0" };
			Welvivio.Hbim.DatabaseServices.Pipe pipe = NewPipe(native);
			Assert.Equal(SystemType.eHeatingSystem, pipe.SystemType);
			Assert.Equal(OdResult.eOk, pipe.SetDefaultLayer());
			// The layer is the enum member's name as ToString gives it, read straight from the
			// native object.
			Assert.Equal("eHeatingSystem", native.Layer);
			Assert.Equal(OdResult.eOk, pipe.UpdateModel());
		}

		[Fact]
		public void SetDefaultLayerFailsForAnUndefinedSystem()
		{
			Pipe.CHbPipeValve native = new Pipe.CHbPipeValve { SystemType = Pipe.SystemType.eUndefinedSystem, Layer = "0" };
			PipeValve valve = new PipeValve(Pipe.HandleTable.Open(native), true);
			Assert.Equal(OdResult.eInvalidInput, valve.SetDefaultLayer());
			// An undefined system returns eInvalidInput and leaves the layer as it was.
			Assert.Equal("0", native.Layer);
		}

		[Fact]
		public void PartAndValveReadBack()
		{
			PipeValve valve = new PipeValve(Pipe.HandleTable.Open(new Pipe.CHbPipeValve()), true);
			valve.Rotation = 0.75;
			valve.IsCustomSize = true;
			valve.MaterialType = MaterialType.eCopperMaterial;
			valve.ValveType = ValveType.eBallValve;
			valve.NominalDiameter = 80;
			valve.Length = 0.3;
			Assert.Equal(0.75, valve.Rotation);
			Assert.True(valve.IsCustomSize);
			Assert.Equal(MaterialType.eCopperMaterial, valve.MaterialType);
			Assert.Equal(ValveType.eBallValve, valve.ValveType);
			Assert.Equal(new[] { 80, 0.3 }, new[] { valve.NominalDiameter, valve.Length });
			// A valve reports 2 connectors whatever its other values are.
			Assert.Equal(2, valve.ConnectorCount);
		}

		[Theory]
		[InlineData(FittingType.eFittingEndCap, 1)]
		[InlineData(FittingType.eFittingTee, 3)]
		[InlineData(FittingType.eFittingCross, 4)]
		[InlineData(FittingType.eFittingElbow, 2)]
		public void FittingConnectorCountFollowsItsType(FittingType fittingType, int expected)
		{
			PipeFitting fitting = new PipeFitting(Pipe.HandleTable.Open(new Pipe.CHbPipeFitting()), true);
			fitting.FittingType = fittingType;
			Assert.Equal(fittingType, fitting.FittingType);
			// eFittingElbow has no case in the native switch, so it falls to the default of 2.
			Assert.Equal(expected, fitting.ConnectorCount);
		}

		[Fact]
		public void ConnectorReadsBackAndKeepsUseOffsetApart()
		{
			PipeConnector connector = new PipeConnector(Pipe.HandleTable.Open(new Pipe.CHbPipeConnector { UnitsValue = OdDb.UnitsValue.kUnitsMeters }), true);
			connector.ConnectionType = ConnectionType.eGrooved;
			connector.NominalDiameter = 65;
			connector.Offset = 0.2;
			connector.SrcConnector = 3;
			connector.DestConnector = 4;
			Assert.Equal(OdDb.UnitsValue.kUnitsMeters, connector.UnitsValue());
			Assert.Equal(ConnectionType.eGrooved, connector.ConnectionType);
			Assert.Equal(new[] { 65, 0.2 }, new[] { connector.NominalDiameter, connector.Offset });
			// Offset has been set, but UseOffset stays false until it is set on its own.
			Assert.False(connector.UseOffset);
			connector.UseOffset = true;
			Assert.True(connector.UseOffset);
			Assert.Equal(new[] { 3, 4 }, new[] { connector.SrcConnector, connector.DestConnector });
		}

		[Fact]
		public void PipeCategoryReadsBack()
		{
			PipeCategory category = new PipeCategory(Pipe.HandleTable.Open(new Pipe.CHbPipeCategory()), true);
			category.PipeType = PipeType.eEmbeddedPipe;
			Assert.Equal(PipeType.eEmbeddedPipe, category.PipeType);
		}

		[Fact]
		public void SystemDefRemovesCategories()
		{
			Pipe.CHbPipeCategory first = new Pipe.CHbPipeCategory();
			Pipe.CHbPipeCategory second = new Pipe.CHbPipeCategory();
			Pipe.CHbPipeSystemDef native = new Pipe.CHbPipeSystemDef { SystemType = Pipe.SystemType.eGasSystem, Categories = { first, second } };
			PipeSystemDef systemDef = new PipeSystemDef(Pipe.HandleTable.Open(native), true);
			Assert.Equal(SystemType.eGasSystem, systemDef.SystemType);
			systemDef.SystemType = SystemType.eHeatingSystem;
			Assert.Equal(SystemType.eHeatingSystem, systemDef.SystemType);
			Assert.Equal(2, systemDef.NumPipeCategories());
			// Removing index 0 moves second down to index 0, so index 1 is now past the end and
			// throws.
			systemDef.RemovePipeCategoryAt(0);
			Assert.Equal(new[] { second }, native.Categories);
			Assert.Throws<ArgumentOutOfRangeException>(() => systemDef.RemovePipeCategoryAt(1));
			// RemoveAllPipeCategory empties the live list, so the count drops to 0.
			systemDef.RemoveAllPipeCategory();
			Assert.Equal(0, systemDef.NumPipeCategories());
		}
	}
}
