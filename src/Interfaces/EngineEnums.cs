namespace BelneLia.Adb.Interfaces
{
    /// <summary>
    /// Vessel type of the relief engine.
    /// </summary>
    public enum EVesselType
    {
        VT_HORIZONTAL,
        VT_VERTICAL_BOT_HEAD,
        VT_VERTICAL_NO_BOT_HEAD,
        VT_SPHERE
    }

    /// <summary>
    /// Vessel head type of the relief engine.
    /// </summary>
    public enum EHeadType
    {
        HT_ELLIPSOIDAL,
        HT_HEMISPHERIC,
        HT_FLAT
    }

    /// <summary>
    /// Temperature type of the cubical expansion calculation.
    /// </summary>
    public enum ECETtemperatureType
    {
        CET_OPERATING,
        CET_RELIEVING,
        CET_MANUAL
    }

    /// <summary>
    /// System design code of a relief device.
    /// </summary>
    public enum ESystemDesignCode
    {
        SD_OTHER,
        SD_ASME_VIII,
        SD_PD_5500,
        SD_ASME_I
    }

    /// <summary>
    /// Fluid phase of the relief engine.
    /// </summary>
    public enum FluidPhaseToEFluidState
    {
        LIQUID,
        VAPOR,
        SOLID,
        HETERO
    }

    /// <summary>
    /// Enthalpy transport model (disengagement regime) of the relief engine.
    /// </summary>
    public enum EEnthalpyTransportModel
    {
        ETM_Turbulent,
        ETM_Bubbly
    }
}
