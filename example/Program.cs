/*
 * Builds one native object of each kind the library wraps, opens a handle for it in
 * Pipe.HandleTable and gives that handle to the matching wrapper. It then sets values through the
 * wrapper and prints what the wrapper reads back. Wrapper and host act on the same native object,
 * so a few lines read that object directly to show what a wrapper call changed. Each handle is
 * opened before its wrapper is built, because the wrapper is constructed from the IntPtr that Open
 * returns.
 */
using System;
using Welvivio.Hbim.DatabaseServices;

/// <summary>
/// Plays the CAD host's part: creates native objects in the stubs, wraps each, then sets and prints
/// through the wrappers what the library offers.
/// </summary>
internal static class Program
{
	private static void Main()
	{
		// Kept in a local so the category wrapper below can open its own handle to the same object
		// that becomes the definition's first category.
		Pipe.CHbPipeCategory nativeCategory = new Pipe.CHbPipeCategory();
		// The definition starts with two categories, so NumPipeCategories prints 2.
		PipeSystemDef systemDef = new PipeSystemDef(Pipe.HandleTable.Open(new Pipe.CHbPipeSystemDef { SystemType = Pipe.SystemType.eSewageSystem, Categories = { nativeCategory, new Pipe.CHbPipeCategory() } }), true);
		Console.WriteLine("System definition: {0}, {1} pipe categories", systemDef.SystemType, systemDef.NumPipeCategories());
		// This is a second handle to an object already held in the definition's list. The table
		// keeps the two apart, so removing the category from the list later leaves this handle
		// valid.
		PipeCategory category = new PipeCategory(Pipe.HandleTable.Open(nativeCategory), true);
		category.PipeType = PipeType.eGeneralPipe;
		Console.WriteLine("Pipe category: {0}", category.PipeType);

		// The start point defaults to (0, 0), so this line segment runs to (30, 40) and its plan
		// length is 50.
		Pipe.CHbPipe nativePipe = new Pipe.CHbPipe { SystemType = Pipe.SystemType.eSewageSystem, MaterialType = Pipe.MaterialType.eCastIronMaterial, CurveType = Pipe.CurveType.eCtLine, EndX = 30, EndY = 40 };
		// Fully qualified because a plain Pipe here names the global Pipe namespace. C# finds that
		// namespace before any type brought in by a using directive.
		Welvivio.Hbim.DatabaseServices.Pipe pipe = new Welvivio.Hbim.DatabaseServices.Pipe(Pipe.HandleTable.Open(nativePipe), true);
		pipe.NominalDiameter = 300;
		pipe.OuterDiameter = 0.32;
		pipe.WallThickness = 0.02;
		pipe.StartElevOffset = 1.5;
		pipe.EndElevOffset = 1;
		pipe.FlowDirection = FlowDirection.eOut;
		Console.WriteLine("Pipe: DN {0}, OD {1}, wall {2}, {3} {4}, flow {5}", pipe.NominalDiameter, pipe.OuterDiameter, pipe.WallThickness, pipe.MaterialType, pipe.CurveType, pipe.FlowDirection);
		// The length is 50 from the 30-40-50 triangle. The slope is (1 - 1.5) / 50 = -0.01,
		// negative because the end offset lies below the start offset.
		Console.WriteLine("Pipe: length {0}, slope {1}", pipe.Length, pipe.Slope);
		// C# evaluates arguments left to right, so the count is read before UpdateConnectors runs
		// and again after it, printing 0, eOk, 2.
		Console.WriteLine("Pipe: {0} connectors, UpdateConnectors {1}, then {2} connectors", pipe.ConnectorCount, pipe.UpdateConnectors(), pipe.ConnectorCount);
		// nativePipe.Layer is read after SetDefaultLayer has run, so it prints the system type's
		// name, eSewageSystem.
		Console.WriteLine("Pipe: SetDefaultLayer {0}, layer {1}, UpdateModel {2}", pipe.SetDefaultLayer(), nativePipe.Layer, pipe.UpdateModel());
		// For a sewage system the feature elevation is the inner bottom, which lies 0.02 - 0.16 =
		// -0.14 above the centre, so the centre is 10 + 0.14 = 10.14.
		Console.WriteLine("Pipe: feature elevation 10 is centre elevation {0}", Segment.ConvertElev(ElevType.eFeatureElev, ElevType.eCenterElev, 10, pipe.OuterDiameter, pipe.WallThickness, pipe.SystemType));

		// An arc's length ignores its end points and comes only from radius and sweep.
		Cable cable = new Cable(Pipe.HandleTable.Open(new Pipe.CHbCable { SystemType = Pipe.SystemType.eElectricPowerSystem, CurveType = Pipe.CurveType.eCtArc }), true);
		cable.CableType = CableType.eElectricCable;
		cable.Diameter = 0.05;
		cable.Radius = 20;
		cable.StartAngle = 0;
		cable.EndAngle = Math.PI / 2;
		// The length is 20 × π/2, about 31.42.
		Console.WriteLine("Cable: {0}, diameter {1}, {2} of radius {3}, length {4}", cable.CableType, cable.Diameter, cable.CurveType, cable.Radius, cable.Length);

		// A line from the origin to (12, 0), so its length prints 12.
		DuctBank ductBank = new DuctBank(Pipe.HandleTable.Open(new Pipe.CHbDuctBank { SystemType = Pipe.SystemType.eTelecomSystem, CurveType = Pipe.CurveType.eCtLine, EndX = 12 }), true);
		ductBank.Width = 0.8;
		ductBank.Height = 0.6;
		ductBank.NumHoles = 6;
		ductBank.HoleDiameter = 0.1;
		Console.WriteLine("Duct bank: {0} x {1}, {2} holes of {3}, length {4}", ductBank.Width, ductBank.Height, ductBank.NumHoles, ductBank.HoleDiameter, ductBank.Length);

		PipeFitting fitting = new PipeFitting(Pipe.HandleTable.Open(new Pipe.CHbPipeFitting { SystemType = Pipe.SystemType.eWaterSupplySystem }), true);
		fitting.FittingType = FittingType.eFittingTee;
		fitting.MaterialType = MaterialType.eSteelMaterial;
		fitting.Rotation = 1.57;
		fitting.IsCustomSize = true;
		// A tee reports three connectors. The count follows the fitting type and has no setter.
		Console.WriteLine("Fitting: {0}, {1}, rotation {2}, custom size {3}, {4} connectors", fitting.FittingType, fitting.MaterialType, fitting.Rotation, fitting.IsCustomSize, fitting.ConnectorCount);

		PipeValve valve = new PipeValve(Pipe.HandleTable.Open(new Pipe.CHbPipeValve { SystemType = Pipe.SystemType.eWaterSupplySystem }), true);
		valve.ValveType = ValveType.eGateValve;
		valve.NominalDiameter = 150;
		valve.Length = 0.4;
		// A valve always reports two connectors.
		Console.WriteLine("Valve: {0}, DN {1}, length {2}, {3} connectors", valve.ValveType, valve.NominalDiameter, valve.Length, valve.ConnectorCount);

		PipeConnector connector = new PipeConnector(Pipe.HandleTable.Open(new Pipe.CHbPipeConnector { UnitsValue = OdDb.UnitsValue.kUnitsMillimeters }), true);
		connector.ConnectionType = ConnectionType.eFlanged;
		connector.NominalDiameter = 150;
		connector.Offset = 0.1;
		connector.SrcConnector = 0;
		connector.DestConnector = 1;
		// Setting Offset leaves UseOffset at its default of false, so this prints used: False.
		Console.WriteLine("Connector: {0}, {1}, DN {2}, offset {3} (used: {4}), {5} -> {6}", connector.UnitsValue(), connector.ConnectionType, connector.NominalDiameter, connector.Offset, connector.UseOffset, connector.SrcConnector, connector.DestConnector);

		// Removes the first category, the one wrapped above, which leaves one in the definition.
		systemDef.RemovePipeCategoryAt(0);
		Console.WriteLine("System definition: {0} pipe categories after removing one", systemDef.NumPipeCategories());
	}
}
