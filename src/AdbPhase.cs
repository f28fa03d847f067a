using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// A phase of a substream.
    /// </summary>
    public class AdbPhase : AdbBase
    {
        /// <summary>
        /// Pressure of the phase
        /// </summary>
        public double? Pressure;

        /// <summary>
        /// Mole fractions of the phase
        /// </summary>
        [AdbFieldIdent("D8B60546-68D5-4B06-A4C9-E8E3A18102B1")]
        public AdbBaseArray<AdbComponent, double> MoleFractions;

        /// <summary>
        /// Mass fractions of the phase
        /// </summary>
        [AdbFieldIdent("28df6d5a-2e18-4bf5-9f53-f6e70a29ad02")]
        public AdbBaseArray<AdbComponent, double> MassFractions;

        /// <summary>
        /// Creates a phase of top.
        /// </summary>
        public AdbPhase(AdbTop top) : base(top)
        {
        }
    }
}
