/*
 * Declares the integer-coded categories that the database services use to classify network
 * elements by system, connection, geometry, elevation reference, fitting, flow, laying, material,
 * cable, pipe and valve. Members run from highest code down. In most of these enums zero is the
 * undefined value, so a default-initialized field reads as undefined.
 */
namespace Welvivio.Hbim.DatabaseServices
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
	/// <summary>
	/// Undefined is -1 here, so default(ConnectionType) is eNoConnector. Codes 8 and 6 each carry
	/// two names, and ToString on such a value may return either alias.
	/// </summary>
	public enum ConnectionType
	{
		eGlued = 0xe,
		eHotmelt = 0xc,
		eGrooved = 0xa,
		eThreadedFemale = 9,
		eThreadedMale = 8,
		eThreaded = 8,
		eSocketFemale = 7,
		eSocketMale = 6,
		eSocket = 6,
		eWeldedButt = 4,
		eFlanged = 2,
		eNoConnector = 0,
		eUndefinedConnection = -1
	}
	public enum CurveType
	{
		eCtArc = 2,
		eCtLine = 1,
		eCtUndefined = 0
	}
	/// <summary>
	/// Zero is eFeatureElev, a real reference level, so an unset field defaults to it.
	/// </summary>
	public enum ElevType
	{
		eOuterBottomElev = 5,
		eInnerBottomElev = 4,
		eInnerTopElev = 3,
		eOuterTopElev = 2,
		eCenterElev = 1,
		eFeatureElev = 0
	}
	public enum FittingType
	{
		eFittingFlared = 10,
		eFittingCross = 9,
		eFittingTee = 8,
		eFittingReducingElbow = 7,
		eFittingEccReducer = 6,
		eFittingConReducer = 5,
		eFittingDuckfootBend = 4,
		eFittingElbow = 3,
		eFittingSpoolPiece = 2,
		eFittingEndCap = 1,
		eUndefinedFitting = 0
	}
	/// <summary>
	/// Zero is eBidirectional, so an unset direction means both ways.
	/// </summary>
	public enum FlowDirection
	{
		eOut = 2,
		eIn = 1,
		eBidirectional = 0
	}
	public enum LayingMode
	{
		eDuctBankLaying = 5,
		ePipeBlockLaying = 4,
		ePipeTrenchLaying = 3,
		eDirectBuriedLaying = 2,
		eOverheadLaying = 1,
		eUndefinedLayingMode = 0
	}
	public enum MaterialType
	{
		eFRPMaterial = 7,
		eCementMaterial = 6,
		eConcreteMaterial = 5,
		ePlasticsMaterial = 4,
		eCopperMaterial = 3,
		eCastIronMaterial = 2,
		eSteelMaterial = 1,
		eUndefinedMaterial = 0
	}
	/// <summary>
	/// Zero is eElectricCable, so an unset cable type reads as electric.
	/// </summary>
	public enum CableType
	{
		eTelevisionCable = 2,
		eTelecomCable = 1,
		eElectricCable = 0
	}
	public enum PipeType
	{
		eGullyLinkPipe = 5,
		eHouseholdPipe = 4,
		eExistingPipe = 3,
		eEmbeddedPipe = 2,
		eGeneralPipe = 1,
		eUndefinedPipe = 0
	}
	public enum ValveType
	{
		/// <summary>
		/// eValveCount is 21, above the highest named valve code, eDrainValve at 18, with 19 and 20
		/// unnamed.
		/// </summary>
		eValveCount = 0x15,
		eDrainValve = 0x12,
		eExpansionjoint = 0x11,
		eGasValve = 0x10,
		eWaterMeterValve = 15,
		eReliefValve = 0xe,
		eBuriedBallValve = 0xd,
		eBackflowPreventer = 12,
		eExhaustValve = 11,
		eFootValve = 10,
		eAngleValve = 9,
		eFloatValve = 8,
		eSafetyValve = 7,
		ePressureReducingValve = 6,
		eBallValve = 5,
		eCheckValve = 4,
		eBreakVavle = 3,
		eButterflyValve = 2,
		eGateValve = 1,
		eUndefinedValve = 0
	}

}
