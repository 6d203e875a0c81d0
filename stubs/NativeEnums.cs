// Stand-in for the native pipe library's enums: the values match the managed enums in
// src/Welvivio/Hbim/DatabaseServices/Enums.cs, which the wrappers convert by a plain cast;
// members are listed only where the native code or its host names them.
namespace Pipe
{
	public enum SystemType
	{
		eUtilityTunnelSystem = 10,
		eTelevisionSystem = 9,
		eTelecomSystem = 8,
		eElectricPowerSystem = 7,
		ePowerSystem = 6,
		eHeatingSystem = 5,
		eGasSystem = 4,
		eSewageSystem = 3,
		eRainwaterSystem = 2,
		eWaterSupplySystem = 1,
		eUndefinedSystem = 0
	}
	public enum ElevType
	{
		eOuterBottomElev = 5,
		eInnerBottomElev = 4,
		eInnerTopElev = 3,
		eOuterTopElev = 2,
		eCenterElev = 1,
		eFeatureElev = 0
	}
	public enum CurveType
	{
		eCtArc = 2,
		eCtLine = 1
	}
	public enum FittingType
	{
		eFittingCross = 9,
		eFittingTee = 8,
		eFittingEndCap = 1
	}
	public enum MaterialType
	{
		ePlasticsMaterial = 4,
		eCastIronMaterial = 2
	}
	public enum FlowDirection
	{
	}
	public enum CableType
	{
	}
	public enum ConnectionType
	{
	}
	public enum PipeType
	{
	}
	public enum ValveType
	{
	}
}
