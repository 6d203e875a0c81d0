/*
 * Each function reads the pointer it is given as a handle, looks up the object under it in
 * Pipe.HandleTable, and reads, writes or calls one member there. A wrapper and the host therefore
 * share one object, and a change made through either is seen by both. The static constructor ties
 * the release of every held object to module unload, and it runs before any of these functions
 * first executes. AssignFrom and Destroy work on the table's entries themselves rather than on an
 * object. ConvertElev reaches no object and only passes its arguments on to the static conversion.
 */
using System;
using ATL;
using CrtImplementationDetails;

/// <summary>
/// The native functions that the wrappers call: each reaches the native object behind the pointer
/// that a wrapper is built on. Its static constructor is the module's start.
/// </summary>
internal static unsafe class Module1
{
	/// <summary>
	/// Registers the native side's release, so that every native object still held is released when
	/// the domain unloads or the process exits.
	/// </summary>
	static Module1()
	{
		// Releases the whole table, including handles opened before the module started, not only
		// those its wrappers use.
		EventHandler release = (source, arguments) => Pipe.HandleTable.ReleaseAll();
		try
		{
			// Unload handlers run newest first, as ModuleTests expects, so a handler added after
			// this one still finds its objects held when it runs.
			ModuleUninitializer._ModuleUninitializer.AddHandler(release);
		}
		catch (Exception primary)
		{
			// If registration fails, nothing would release the table later. So it is released at
			// once, before the load fails.
			try
			{
				release(null, EventArgs.Empty);
			}
			catch (Exception nested)
			{
				// Both failures travel together: the message is ModuleLoadException.Nested, the
				// inner exception is the registration failure and the nested exception is the
				// release failure.
				throw new ModuleLoadExceptionHandlerException(ModuleLoadException.Nested, primary, nested);
			}
			// Only the registration failed, so its message and the exception itself are carried
			// on.
			throw new ModuleLoadException(primary.Message, primary);
		}
	}

	/// <summary>
	/// A released or unknown handle throws KeyNotFoundException from the table, and an object of
	/// another class throws InvalidCastException at the cast. Each function below therefore needs a
	/// pointer to an object of the class it names or a subclass.
	/// </summary>
	private static T Native<T>(void* p)
	{
		return (T)Pipe.HandleTable.Get((IntPtr)p);
	}

	/// <summary>
	/// NativeValue's only field is a long, so its address is read as a handle's. The destination
	/// gets a new handle to the source's object and its old handle is released; the source is left
	/// untouched.
	/// </summary>
	internal static void AssignFrom(NativeValue* destination, NativeValue* source) => Pipe.HandleTable.Assign(ref *(long*)destination, *(long*)source);
	/// <summary>
	/// Removes the entry and sets the value to 0. Releasing 0 or an already removed handle removes
	/// nothing and does not throw.
	/// </summary>
	internal static void Destroy(NativeValue* target) => Pipe.HandleTable.Release(ref *(long*)target);

	/// <summary>
	/// The cast is to the base class, so these three functions work for any segment or part.
	/// </summary>
	internal static Pipe.SystemType GetSystemType(CHbPipingServiceMember* p) => Native<Pipe.CHbPipingServiceMember>(p).SystemType;
	internal static OdResult SetDefaultLayer(CHbPipingServiceMember* p) => Native<Pipe.CHbPipingServiceMember>(p).SetDefaultLayer();
	internal static OdResult UpdateModel(CHbPipingServiceMember* p) => Native<Pipe.CHbPipingServiceMember>(p).UpdateModel();

	internal static Pipe.MaterialType GetMaterialType(CHbSegment* p) => Native<Pipe.CHbSegment>(p).MaterialType;
	internal static Pipe.CurveType GetCurveType(CHbSegment* p) => Native<Pipe.CHbSegment>(p).CurveType;
	/// <summary>
	/// Computed from the current offsets and Length on each read. For example, offsets 1.5 and 1
	/// over a length of 50 give -0.01.
	/// </summary>
	internal static double GetSlope(CHbSegment* p) => Native<Pipe.CHbSegment>(p).Slope;
	/// <summary>
	/// For an arc this is radius times the absolute sweep; for any other curve type it is the
	/// straight plan distance between the end points.
	/// </summary>
	internal static double GetLength(CHbSegment* p) => Native<Pipe.CHbSegment>(p).Length;
	internal static double GetRadius(CHbSegment* p) => Native<Pipe.CHbSegment>(p).Radius;
	/// <summary>
	/// The radius is stored for any curve type but enters Length only when the segment is an arc.
	/// </summary>
	internal static void SetRadius(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).Radius = value;
	internal static double GetStartAngle(CHbSegment* p) => Native<Pipe.CHbSegment>(p).StartAngle;
	internal static void SetStartAngle(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).StartAngle = value;
	internal static double GetEndAngle(CHbSegment* p) => Native<Pipe.CHbSegment>(p).EndAngle;
	internal static void SetEndAngle(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).EndAngle = value;
	internal static double GetStartElevOffset(CHbSegment* p) => Native<Pipe.CHbSegment>(p).StartElevOffset;
	internal static void SetStartElevOffset(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).StartElevOffset = value;
	internal static double GetEndElevOffset(CHbSegment* p) => Native<Pipe.CHbSegment>(p).EndElevOffset;
	internal static void SetEndElevOffset(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).EndElevOffset = value;
	internal static Pipe.FlowDirection GetFlowDirection(CHbSegment* p) => Native<Pipe.CHbSegment>(p).FlowDirection;
	internal static void SetFlowDirection(CHbSegment* p, Pipe.FlowDirection value) => Native<Pipe.CHbSegment>(p).FlowDirection = value;
	/// <summary>
	/// The conversion subtracts the offset of from above the centre to reach the centre, then adds
	/// the offset of to. For example, with outer diameter 1 and wall 0.1, centre 10 converted to
	/// outer top gives 10 + 0.5 = 10.5.
	/// </summary>
	internal static double ConvertElev(Pipe.ElevType from, Pipe.ElevType to, double elev, double outerDiameter, double wallThickness, Pipe.SystemType systemType) => Pipe.CHbSegment.ConvertElev(from, to, elev, outerDiameter, wallThickness, systemType);

	/// <summary>
	/// These are the pipe's own sizes; the valve and connector overloads below reach other classes.
	/// </summary>
	internal static double GetNominalDiameter(CHbPipe* p) => Native<Pipe.CHbPipe>(p).NominalDiameter;
	internal static void SetNominalDiameter(CHbPipe* p, double value) => Native<Pipe.CHbPipe>(p).NominalDiameter = value;
	internal static double GetOuterDiameter(CHbPipe* p) => Native<Pipe.CHbPipe>(p).OuterDiameter;
	internal static void SetOuterDiameter(CHbPipe* p, double value) => Native<Pipe.CHbPipe>(p).OuterDiameter = value;
	internal static double GetWallThickness(CHbPipe* p) => Native<Pipe.CHbPipe>(p).WallThickness;
	internal static void SetWallThickness(CHbPipe* p, double value) => Native<Pipe.CHbPipe>(p).WallThickness = value;
	/// <summary>
	/// A pipe counts the connectors built by its last UpdateConnectors call and has none before the
	/// first call.
	/// </summary>
	internal static int GetConnectorCount(CHbPipe* p) => Native<Pipe.CHbPipe>(p).ConnectorCount;
	/// <summary>
	/// Replaces the list with two connectors that copy the current nominal diameter. Repeated calls
	/// keep the count at 2, and a later diameter change is not passed to the existing connectors.
	/// </summary>
	internal static OdResult UpdateConnectors(CHbPipe* p) => Native<Pipe.CHbPipe>(p).UpdateConnectors();

	internal static Pipe.CableType GetCableType(CHbCable* p) => Native<Pipe.CHbCable>(p).CableType;
	internal static void SetCableType(CHbCable* p, Pipe.CableType value) => Native<Pipe.CHbCable>(p).CableType = value;
	internal static double GetDiameter(CHbCable* p) => Native<Pipe.CHbCable>(p).Diameter;
	internal static void SetDiameter(CHbCable* p, double value) => Native<Pipe.CHbCable>(p).Diameter = value;

	internal static double GetWidth(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).Width;
	internal static void SetWidth(CHbDuctBank* p, double value) => Native<Pipe.CHbDuctBank>(p).Width = value;
	internal static double GetHeight(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).Height;
	internal static void SetHeight(CHbDuctBank* p, double value) => Native<Pipe.CHbDuctBank>(p).Height = value;
	internal static int GetNumHoles(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).NumHoles;
	internal static void SetNumHoles(CHbDuctBank* p, int value) => Native<Pipe.CHbDuctBank>(p).NumHoles = value;
	internal static double GetHoleDiameter(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).HoleDiameter;
	internal static void SetHoleDiameter(CHbDuctBank* p, double value) => Native<Pipe.CHbDuctBank>(p).HoleDiameter = value;

	internal static double GetRotation(CHbPart* p) => Native<Pipe.CHbPart>(p).Rotation;
	internal static void SetRotation(CHbPart* p, double value) => Native<Pipe.CHbPart>(p).Rotation = value;
	internal static bool GetIsCustomSize(CHbPart* p) => Native<Pipe.CHbPart>(p).IsCustomSize;
	internal static void SetIsCustomSize(CHbPart* p, bool value) => Native<Pipe.CHbPart>(p).IsCustomSize = value;

	/// <summary>
	/// Pipes keep their material in CHbSegment, while fittings and valves keep it here, hence the
	/// two GetMaterialType overloads.
	/// </summary>
	internal static Pipe.MaterialType GetMaterialType(CHbPipeConnectable* p) => Native<Pipe.CHbPipeConnectable>(p).MaterialType;
	internal static void SetMaterialType(CHbPipeConnectable* p, Pipe.MaterialType value) => Native<Pipe.CHbPipeConnectable>(p).MaterialType = value;
	/// <summary>
	/// The count follows the part's class: a valve gives 2, and a fitting gives 1, 3, 4 or 2
	/// depending on its type.
	/// </summary>
	internal static int GetConnectorCount(CHbPipeConnectable* p) => Native<Pipe.CHbPipeConnectable>(p).ConnectorCount;

	internal static Pipe.FittingType GetFittingType(CHbPipeFitting* p) => Native<Pipe.CHbPipeFitting>(p).FittingType;
	internal static void SetFittingType(CHbPipeFitting* p, Pipe.FittingType value) => Native<Pipe.CHbPipeFitting>(p).FittingType = value;

	internal static Pipe.ValveType GetValveType(CHbPipeValve* p) => Native<Pipe.CHbPipeValve>(p).ValveType;
	internal static void SetValveType(CHbPipeValve* p, Pipe.ValveType value) => Native<Pipe.CHbPipeValve>(p).ValveType = value;
	internal static double GetNominalDiameter(CHbPipeValve* p) => Native<Pipe.CHbPipeValve>(p).NominalDiameter;
	internal static void SetNominalDiameter(CHbPipeValve* p, double value) => Native<Pipe.CHbPipeValve>(p).NominalDiameter = value;
	internal static double GetLength(CHbPipeValve* p) => Native<Pipe.CHbPipeValve>(p).Length;
	internal static void SetLength(CHbPipeValve* p, double value) => Native<Pipe.CHbPipeValve>(p).Length = value;

	/// <summary>
	/// The connector's units have no setter here; they are set when the host creates the connector.
	/// </summary>
	internal static OdDb.UnitsValue UnitsValue(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).UnitsValue;
	internal static Pipe.ConnectionType GetConnectionType(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).ConnectionType;
	internal static void SetConnectionType(CHbPipeConnector* p, Pipe.ConnectionType value) => Native<Pipe.CHbPipeConnector>(p).ConnectionType = value;
	internal static double GetNominalDiameter(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).NominalDiameter;
	internal static void SetNominalDiameter(CHbPipeConnector* p, double value) => Native<Pipe.CHbPipeConnector>(p).NominalDiameter = value;
	/// <summary>
	/// UseOffset is a separate flag, and setting Offset does not change it.
	/// </summary>
	internal static bool GetUseOffset(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).UseOffset;
	internal static void SetUseOffset(CHbPipeConnector* p, bool value) => Native<Pipe.CHbPipeConnector>(p).UseOffset = value;
	internal static double GetOffset(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).Offset;
	internal static void SetOffset(CHbPipeConnector* p, double value) => Native<Pipe.CHbPipeConnector>(p).Offset = value;
	internal static int GetSrcConnector(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).SrcConnector;
	internal static void SetSrcConnector(CHbPipeConnector* p, int value) => Native<Pipe.CHbPipeConnector>(p).SrcConnector = value;
	internal static int GetDestConnector(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).DestConnector;
	internal static void SetDestConnector(CHbPipeConnector* p, int value) => Native<Pipe.CHbPipeConnector>(p).DestConnector = value;

	internal static Pipe.PipeType GetPipeType(CHbPipeCategory* p) => Native<Pipe.CHbPipeCategory>(p).PipeType;
	internal static void SetPipeType(CHbPipeCategory* p, Pipe.PipeType value) => Native<Pipe.CHbPipeCategory>(p).PipeType = value;

	internal static Pipe.SystemType GetSystemType(CHbPipeSystemDef* p) => Native<Pipe.CHbPipeSystemDef>(p).SystemType;
	internal static void SetSystemType(CHbPipeSystemDef* p, Pipe.SystemType value) => Native<Pipe.CHbPipeSystemDef>(p).SystemType = value;
	/// <summary>
	/// Categories is the definition's live list, so counts and removals act on the definition
	/// itself.
	/// </summary>
	internal static int NumPipeCategories(CHbPipeSystemDef* p) => Native<Pipe.CHbPipeSystemDef>(p).Categories.Count;
	/// <summary>
	/// An index outside 0 to count - 1 throws ArgumentOutOfRangeException from the list. Otherwise
	/// the later categories each move down one place.
	/// </summary>
	internal static void RemovePipeCategoryAt(CHbPipeSystemDef* p, int index) => Native<Pipe.CHbPipeSystemDef>(p).Categories.RemoveAt(index);
	/// <summary>
	/// Clearing an already empty list does nothing.
	/// </summary>
	internal static void RemoveAllPipeCategory(CHbPipeSystemDef* p) => Native<Pipe.CHbPipeSystemDef>(p).Categories.Clear();
}
