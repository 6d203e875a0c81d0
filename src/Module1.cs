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
		EventHandler release = (source, arguments) => Pipe.HandleTable.ReleaseAll();
		try
		{
			ModuleUninitializer._ModuleUninitializer.AddHandler(release);
		}
		catch (Exception primary)
		{
			try
			{
				release(null, EventArgs.Empty);
			}
			catch (Exception nested)
			{
				throw new ModuleLoadExceptionHandlerException(ModuleLoadException.Nested, primary, nested);
			}
			throw new ModuleLoadException(primary.Message, primary);
		}
	}

	private static T Native<T>(void* p)
	{
		return (T)Pipe.HandleTable.Get((IntPtr)p);
	}

	internal static void xh(NativeValue* destination, NativeValue* source) => Pipe.HandleTable.Assign(ref *(long*)destination, *(long*)source);
	internal static void vp(NativeValue* target) => Pipe.HandleTable.Release(ref *(long*)target);

	internal static Pipe.SystemType zq(CHbPipingServiceMember* p) => Native<Pipe.CHbPipingServiceMember>(p).SystemType;
	internal static OdResult zn(CHbPipingServiceMember* p) => Native<Pipe.CHbPipingServiceMember>(p).SetDefaultLayer();
	internal static OdResult zm(CHbPipingServiceMember* p) => Native<Pipe.CHbPipingServiceMember>(p).UpdateModel();

	internal static Pipe.MaterialType aaz(CHbSegment* p) => Native<Pipe.CHbSegment>(p).MaterialType;
	internal static Pipe.CurveType aav(CHbSegment* p) => Native<Pipe.CHbSegment>(p).CurveType;
	internal static double aaq(CHbSegment* p) => Native<Pipe.CHbSegment>(p).Slope;
	internal static double aap(CHbSegment* p) => Native<Pipe.CHbSegment>(p).Length;
	internal static double aaj(CHbSegment* p) => Native<Pipe.CHbSegment>(p).Radius;
	internal static void aai(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).Radius = value;
	internal static double aah(CHbSegment* p) => Native<Pipe.CHbSegment>(p).StartAngle;
	internal static void aag(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).StartAngle = value;
	internal static double aaf(CHbSegment* p) => Native<Pipe.CHbSegment>(p).EndAngle;
	internal static void aae(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).EndAngle = value;
	internal static double aab(CHbSegment* p) => Native<Pipe.CHbSegment>(p).StartElevOffset;
	internal static void aaa(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).StartElevOffset = value;
	internal static double zz(CHbSegment* p) => Native<Pipe.CHbSegment>(p).EndElevOffset;
	internal static void zy(CHbSegment* p, double value) => Native<Pipe.CHbSegment>(p).EndElevOffset = value;
	internal static Pipe.FlowDirection zx(CHbSegment* p) => Native<Pipe.CHbSegment>(p).FlowDirection;
	internal static void zw(CHbSegment* p, Pipe.FlowDirection value) => Native<Pipe.CHbSegment>(p).FlowDirection = value;
	internal static double zt(Pipe.ElevType from, Pipe.ElevType to, double elev, double outerDiameter, double wallThickness, Pipe.SystemType systemType) => Pipe.CHbSegment.ConvertElev(from, to, elev, outerDiameter, wallThickness, systemType);

	internal static double wn(CHbPipe* p) => Native<Pipe.CHbPipe>(p).NominalDiameter;
	internal static void wm(CHbPipe* p, double value) => Native<Pipe.CHbPipe>(p).NominalDiameter = value;
	internal static double wl(CHbPipe* p) => Native<Pipe.CHbPipe>(p).OuterDiameter;
	internal static void wk(CHbPipe* p, double value) => Native<Pipe.CHbPipe>(p).OuterDiameter = value;
	internal static double wj(CHbPipe* p) => Native<Pipe.CHbPipe>(p).WallThickness;
	internal static void wi(CHbPipe* p, double value) => Native<Pipe.CHbPipe>(p).WallThickness = value;
	internal static int wf(CHbPipe* p) => Native<Pipe.CHbPipe>(p).ConnectorCount;
	internal static OdResult vz(CHbPipe* p) => Native<Pipe.CHbPipe>(p).UpdateConnectors();

	internal static Pipe.CableType ub(CHbCable* p) => Native<Pipe.CHbCable>(p).CableType;
	internal static void ua(CHbCable* p, Pipe.CableType value) => Native<Pipe.CHbCable>(p).CableType = value;
	internal static double ui(CHbCable* p) => Native<Pipe.CHbCable>(p).Diameter;
	internal static void uh(CHbCable* p, double value) => Native<Pipe.CHbCable>(p).Diameter = value;

	internal static double uq(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).Width;
	internal static void up(CHbDuctBank* p, double value) => Native<Pipe.CHbDuctBank>(p).Width = value;
	internal static double uo(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).Height;
	internal static void un(CHbDuctBank* p, double value) => Native<Pipe.CHbDuctBank>(p).Height = value;
	internal static int um(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).NumHoles;
	internal static void ul(CHbDuctBank* p, int value) => Native<Pipe.CHbDuctBank>(p).NumHoles = value;
	internal static double uk(CHbDuctBank* p) => Native<Pipe.CHbDuctBank>(p).HoleDiameter;
	internal static void uj(CHbDuctBank* p, double value) => Native<Pipe.CHbDuctBank>(p).HoleDiameter = value;

	internal static double vv(CHbPart* p) => Native<Pipe.CHbPart>(p).Rotation;
	internal static void vu(CHbPart* p, double value) => Native<Pipe.CHbPart>(p).Rotation = value;
	internal static bool vn(CHbPart* p) => Native<Pipe.CHbPart>(p).IsCustomSize;
	internal static void vm(CHbPart* p, bool value) => Native<Pipe.CHbPart>(p).IsCustomSize = value;

	internal static Pipe.MaterialType ya(CHbPipeConnectable* p) => Native<Pipe.CHbPipeConnectable>(p).MaterialType;
	internal static void xz(CHbPipeConnectable* p, Pipe.MaterialType value) => Native<Pipe.CHbPipeConnectable>(p).MaterialType = value;
	internal static int xy(CHbPipeConnectable* p) => Native<Pipe.CHbPipeConnectable>(p).ConnectorCount;

	internal static Pipe.FittingType ym(CHbPipeFitting* p) => Native<Pipe.CHbPipeFitting>(p).FittingType;
	internal static void yl(CHbPipeFitting* p, Pipe.FittingType value) => Native<Pipe.CHbPipeFitting>(p).FittingType = value;

	internal static Pipe.ValveType zi(CHbPipeValve* p) => Native<Pipe.CHbPipeValve>(p).ValveType;
	internal static void zh(CHbPipeValve* p, Pipe.ValveType value) => Native<Pipe.CHbPipeValve>(p).ValveType = value;
	internal static double zg(CHbPipeValve* p) => Native<Pipe.CHbPipeValve>(p).NominalDiameter;
	internal static void zf(CHbPipeValve* p, double value) => Native<Pipe.CHbPipeValve>(p).NominalDiameter = value;
	internal static double ze(CHbPipeValve* p) => Native<Pipe.CHbPipeValve>(p).Length;
	internal static void zd(CHbPipeValve* p, double value) => Native<Pipe.CHbPipeValve>(p).Length = value;

	internal static OdDb.UnitsValue yh(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).UnitsValue;
	internal static Pipe.ConnectionType ye(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).ConnectionType;
	internal static void yd(CHbPipeConnector* p, Pipe.ConnectionType value) => Native<Pipe.CHbPipeConnector>(p).ConnectionType = value;
	internal static double xc(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).NominalDiameter;
	internal static void xb(CHbPipeConnector* p, double value) => Native<Pipe.CHbPipeConnector>(p).NominalDiameter = value;
	internal static bool xa(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).UseOffset;
	internal static void wz(CHbPipeConnector* p, bool value) => Native<Pipe.CHbPipeConnector>(p).UseOffset = value;
	internal static double wy(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).Offset;
	internal static void wx(CHbPipeConnector* p, double value) => Native<Pipe.CHbPipeConnector>(p).Offset = value;
	internal static int wu(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).SrcConnector;
	internal static void wt(CHbPipeConnector* p, int value) => Native<Pipe.CHbPipeConnector>(p).SrcConnector = value;
	internal static int ws(CHbPipeConnector* p) => Native<Pipe.CHbPipeConnector>(p).DestConnector;
	internal static void wr(CHbPipeConnector* p, int value) => Native<Pipe.CHbPipeConnector>(p).DestConnector = value;

	internal static Pipe.PipeType xk(CHbPipeCategory* p) => Native<Pipe.CHbPipeCategory>(p).PipeType;
	internal static void xj(CHbPipeCategory* p, Pipe.PipeType value) => Native<Pipe.CHbPipeCategory>(p).PipeType = value;

	internal static Pipe.SystemType ys(CHbPipeSystemDef* p) => Native<Pipe.CHbPipeSystemDef>(p).SystemType;
	internal static void yr(CHbPipeSystemDef* p, Pipe.SystemType value) => Native<Pipe.CHbPipeSystemDef>(p).SystemType = value;
	internal static int yz(CHbPipeSystemDef* p) => Native<Pipe.CHbPipeSystemDef>(p).Categories.Count;
	internal static void yu(CHbPipeSystemDef* p, int index) => Native<Pipe.CHbPipeSystemDef>(p).Categories.RemoveAt(index);
	internal static void yt(CHbPipeSystemDef* p) => Native<Pipe.CHbPipeSystemDef>(p).Categories.Clear();
}
