/*
 * Models one process-stream substream as a record of nullable scalar properties, per-component
 * arrays and optional phase child records, with most fields paired with a string ident constant
 * that is passed to SetScalarValue, ArrayAppend or the top-level notifications. SetStateVariables
 * fills the record from an XML string: scalar elements go to SetScalarValue, while MassFractions
 * and MoleFractions elements are handed to ReadComponentArray, which also builds per-phase arrays
 * from the VP, L1, L2 and S attributes and attaches them to whichever phase records exist. The
 * GetResolved methods compute values on demand from the stored fields, converting through
 * MolecularWeight when the direct field is null. The cycle and operation-time getters scale those
 * resolved flows by CycleTime, OperationTime and NumberOfTrains, and CleanUp removes the phase,
 * accumulation and PSD child records and clears several arrays before the base cleanup runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;

namespace BelneLia.Adb.DataModel
{
    [System.Runtime.InteropServices.GuidAttribute("1EF8F882-AC3A-4C30-A139-2447B377877B")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class AdbSubstream : AdbBase
    {
        /// <summary>
        /// Each property is declared as a pair: a string ident constant and a nullable field. The
        /// ident, not the field, is what SetScalarValue, ArrayAppend and the array notifications
        /// receive, so the constant's value must stay unchanged for the pair to keep matching. A
        /// null field means the value was never set, and the resolved getters below pass that null
        /// on rather than substituting zero.
        /// </summary>
        public const string TemperatureIdent  = "36ADFF82-C12D-4B22-9AC5-1E4BC786ED91";
        public double? Temperature;

        public const string PressureIdent  = "AAC6DD64-F01F-4EBF-B4C8-57C4B850A9BE";
        public double? Pressure;

        public const string MassFlowIdent  = "4ED0CDBB-BB83-4E2D-A59D-5ADF243AEF69";
        public double? MassFlow;

        public const string MolarFlowIdent  = "D4198184-CF6E-41E8-B963-E3B5B1352EBB";
        public double? MolarFlow;

        public const string MassGasFlowIdent  = "78FF734A-B78E-45C4-8616-2F82E26DB057";
        public double? MassGasFlow;

        public const string MassLiquidFlowIdent  = "613A616B-E114-476A-A337-CA2F3DB02FA0";
        public double? MassLiquidFlow;

        public const string VolumetricFlowIdent  = "038976A1-9C97-4D62-B034-5CDDF6D0C3D9";
        public double? VolumetricFlow;

        public const string VolumetricGasFlowIdent  = "9E1EB42E-4DA8-4E40-8CCC-22E7A49AB434";
        public double? VolumetricGasFlow;

        public const string VolumetricLiquidFlowIdent  = "D3D425B1-27CC-48E5-B0C1-C17BD6C4EC08";
        public double? VolumetricLiquidFlow;

        public const string VaporFractionIdent  = "5729A872-3FA6-47AD-B309-341A16BCAA62";
        /// <summary>
        /// Only some fields carry an AdbFieldIdent attribute, and where they do, its string repeats
        /// the ident constant above it. Changing one without the other makes the two disagree.
        /// </summary>
        [AdbFieldIdent("5729A872-3FA6-47AD-B309-341A16BCAA62")]
        public double? VaporFraction;

        public const string VaporMassFractionIdent  = "038B16F2-E3AC-4DBB-92EB-CA9000184A22";
        [AdbFieldIdent("038B16F2-E3AC-4DBB-92EB-CA9000184A22")]
        public double? VaporMassFraction;

        public const string LiquidFractionIdent  = "F47D9357-2C29-4FFF-AD60-E9A0E39A2FE2";
        [AdbFieldIdent("F47D9357-2C29-4FFF-AD60-E9A0E39A2FE2")]
        public double? LiquidFraction;

        public const string LiquidMassFractionIdent  = "2a7298f7-e4a9-466d-a406-60acff53a995";
        public double? LiquidMassFraction;

        public const string SolidFractionIdent  = "C3ECAB21-3CAC-45C0-9709-8AD2313B8457";
        [AdbFieldIdent("C3ECAB21-3CAC-45C0-9709-8AD2313B8457")]
        public double? SolidFraction;

        /// <summary>
        /// Ident for the SolidMassFraction field declared below; the constant keeps this spelling
        /// wherever it is referenced.
        /// </summary>
        public const string SoliMassdFractionIdent  = "190E49AC-DA04-4937-A031-36D72D2747D2";
        [AdbFieldIdent("190E49AC-DA04-4937-A031-36D72D2747D2")]
        public double? SolidMassFraction;

        public const string StdLiquidMassDensityIdent  = "98cff81c-2079-4005-bc2a-ebff8dbc3a7f";
        public double? StdLiquidMassDensity;

        public const string MassLatentHeatIdent  = "05da627f-bcbb-4b56-934a-a0c9bcca3bd7";
        public double? MassLatentHeat;

        public const string BetaIdent  = "A5BA7C30-38D8-4568-B222-7B634E30F119";
        [AdbFieldIdent("A5BA7C30-38D8-4568-B222-7B634E30F119")]
        public double? Beta;

        public const string HeatFlowIdent  = "D00BF64A-073B-4032-A75C-87B9EDC41BAB";
        [AdbFieldIdent("D00BF64A-073B-4032-A75C-87B9EDC41BAB")]
        public double? HeatFlow;

        public const string StartTemperatureIdent  = "8907541B-63A8-4307-97B9-FC23BB4F7CE3";
        public double? StartTemperature;

        public const string EndTemperatureIdent  = "9B616BC1-A38C-42BA-84F0-D41AA3FE3C0D";
        public double? EndTemperature;

        public const string PowerIdent  = "7589F4A9-7D03-4306-98FD-48C927006D97";
        [AdbFieldIdent("7589F4A9-7D03-4306-98FD-48C927006D97")]
        public double? Power;

        public const string SpeedIdent  = "B2BEFA81-D55F-470B-9549-0A93D5A8DFBA";
        [AdbFieldIdent("B2BEFA81-D55F-470B-9549-0A93D5A8DFBA")]
        public double? Speed;

        public const string MolecularWeightIdent  = "8151F41D-739F-4A81-B8A7-90B9DF5DF93A";
        [AdbFieldIdent("8151F41D-739F-4A81-B8A7-90B9DF5DF93A")]
        public double? MolecularWeight;

        public const string MassDensityIdent  = "F92F607C-0874-4F5B-90EE-F165EDB8E2AB";
        public double? MassDensity;

        public const string MassEnthalpyIdent  = "643F1978-21C9-4529-A95C-3F8E52072309";
        public double? MassEnthalpy;

        public const string MassEntropyIdent  = "3FC900C7-D0F0-4F28-9799-A033461DBAB2";
        public double? MassEntropy;

        public const string CpCvIdent  = "B65AD35E-BC15-4F1E-BA4A-0CEE40C516BD";
        [AdbFieldIdent("B65AD35E-BC15-4F1E-BA4A-0CEE40C516BD")]
        public double? CpCv;

        public const string MolarCapacityIdent  = "A5FF5F3A-F605-4BCE-B9AA-20C7585B200D";
        public double? MolarCapacity;

        public const string CostFactorValueIdent  = "CBE6D848-93E7-4490-9ED4-6E52FBC1B049";
        [AdbFieldIdent("CBE6D848-93E7-4490-9ED4-6E52FBC1B049")]
        public double? CostFactorValue;
        
        /// <summary>
        /// FlowBasis is a plain int rather than a nullable value, so it reads 0 until set.
        /// SetStateVariables parses it with Int32.Parse, so a value such as "1.0" in the XML throws
        /// a FormatException instead of being truncated.
        /// </summary>
        public const string FlowBasisIdent  = "04384086-A1B7-4D1A-A185-1AFA035459A3";
        [AdbFieldIdent("04384086-A1B7-4D1A-A185-1AFA035459A3")]
        public int FlowBasis;

        public const string IdealLiquidVolumeFlowIdent = "7E7D5FD8-B283-4B8F-98AF-113FCD1D8E71";
        public double? IdealLiquidVolumeFlow;

        /// <summary>
        /// Phase child records. ReadComponentArray attaches per-phase arrays only to Vapor,
        /// Liquid1, Liquid2 and Solid; Liquid never receives one. GetResolvedPressure falls back to
        /// Vapor, Liquid and Solid, and CleanUp removes all five.
        /// </summary>
        public const string VaporIdent  = "2194AFBF-4C01-424A-A598-2D6B41502805";
        [AdbFieldIdent("2194AFBF-4C01-424A-A598-2D6B41502805")]
        public AdbPhase Vapor;

        public const string LiquidIdent  = "9F67ACF5-ECCE-4045-84F0-467FA3DE01BE";
        [AdbFieldIdent("9F67ACF5-ECCE-4045-84F0-467FA3DE01BE")]
        public AdbPhase Liquid;

        public const string Liquid1Ident  = "565A9BA8-597C-4394-9361-89564924FE3E";
        [AdbFieldIdent("565A9BA8-597C-4394-9361-89564924FE3E")]
        public AdbPhase Liquid1;

        public const string Liquid2Ident  = "9F0BD91F-1B59-4473-9F30-CCCF63F6787F";
        [AdbFieldIdent("9F0BD91F-1B59-4473-9F30-CCCF63F6787F")]
        public AdbPhase Liquid2;

        public const string SolidIdent  = "C464AD1E-98D4-4F1D-B563-4F9832104B7C";
        [AdbFieldIdent("C464AD1E-98D4-4F1D-B563-4F9832104B7C")]
        public AdbPhase Solid;

        public const string MassFractionsIdent  = "0E9262D9-2EA9-45CE-B21C-BFD4ABA42CF0";
        [AdbFieldIdent("0E9262D9-2EA9-45CE-B21C-BFD4ABA42CF0")]
        public AdbBaseArray<AdbComponent, double> MassFractions;

        public string ArrayKey { get; set; }
        
        public int ParentStreamId { get; set; }

        public int VaporId { get; set; }
        public int LiquidId { get; set; }
        public int Liquid1Id { get; set; }
        public int Liquid2Id { get; set; }
        public int SolidId { get; set; }

        public const string VolumeFractionsIdent = "a35e7b86-dbea-4374-bbb0-cb4a05440f53";
        public AdbBaseArray<AdbComponent, double> VolumeFractions;
        [AdbFieldIdent("b0a71b12-155d-4716-bf95-4f6d169c74f9")]
        public AdbParticleSizeDistribution PSD;

        public const string StandardGasFlowIdent = "cdaac715-af7b-4dc0-a5aa-5596b4e316d5";
        public double? StandardGasFlow;

        public const string ActualGasFlowIdent = "ff40d833-ce57-49c5-bd25-f20d1f21d6f1";
        public double? ActualGasFlow;

        /// <summary>
        /// Appends one component/value pair to MassFractions. The array is created on first use,
        /// owned by this record under the same Top, and the append is made through ArrayAppend with
        /// the ident rather than directly on the field.
        /// </summary>
        [AdbMethodIdent("322D86EB-A9AA-432D-9E0F-55715F7A96FC")]
        public void AddComponentMassFrac(AdbComponent c, double val)
        {
            // Create the array if it doesn't exist
            if (this.MassFractions == null)
            {
                this.MassFractions = new AdbBaseArray<AdbComponent, double>(this.Top, this);
            }
            // add the argument to the array
            ArrayAppend(MassFractionsIdent, c, val);
        }



        public const string MoleFractionsIdent = "8E4F9FB5-1F4A-4A9C-BC51-E561EDDF40B7";
        [AdbFieldIdent("8E4F9FB5-1F4A-4A9C-BC51-E561EDDF40B7")]
        public AdbBaseArray<AdbComponent, double> MoleFractions;

        /// <summary>
        /// Same create-on-first-use pattern as AddComponentMassFrac, for MoleFractions. Calling it
        /// twice for the same component appends a second pair; nothing here checks for duplicates.
        /// </summary>
        [AdbMethodIdent("FC5AFACC-DFC5-4641-A1B7-90747EB7F850")]
        public void AddComponentMoleFrac(AdbComponent c, double val)
        {
            // Create the array if it doesn't exist
            if (this.MoleFractions == null)
            {
                this.MoleFractions = new AdbBaseArray<AdbComponent, double>(this.Top, this);
            }
            // add the argument to the array
            ArrayAppend(MoleFractionsIdent, c, val);
        }

        public const string DutyProfileIdent = "28595021-483A-460D-BEF7-03AB147C6414";
        [AdbFieldIdent("28595021-483A-460D-BEF7-03AB147C6414")]
        public AdbBaseArray<double, double> DutyProfile;

        /// <summary>
        /// Appends one (t, val) pair to DutyProfile, creating the array the first time.
        /// SetStateVariables calls it once per DutyProfile element, so the order of pairs follows
        /// document order.
        /// </summary>
        [AdbMethodIdent("4879C86F-45CB-45C5-90EA-610C9B9CE6AF")]
        public void AddDutyProfile(double t, double val)
        {
            // Create the array if it doesn't exist
            if (this.DutyProfile == null)
            {
                this.DutyProfile = new AdbBaseArray<double, double>(this.Top, this);
            }
            // add the argument to the array
            ArrayAppend(DutyProfileIdent, t, val);
        }

        public const string ResolvedTemperatureIdent = "178f3ca3-1598-45fc-a63b-def0d280ecd0";
        public double? ResolvedTemperature;

        public const string ResolvedPressureIdent = "83d0145d-f83a-4abc-a326-8060e8a395f6";
        public double? ResolvedPressure;

        public const string ResolvedMolarVaporFractionIdent = "db196bb1-8386-4673-a982-378d49123321";
        public double? ResolvedMolarVaporFraction;

        public const string ResolvedMolarLiquidFractionIdent = "949f7cdf-3cf8-456c-a77e-79e183b16921";
        public double? ResolvedMolarLiquidFraction;

        public const string ResolvedMolarSolidFractionIdent = "6463625e-8236-411f-802f-9df23ff6196f";
        public double? ResolvedMolarSolidFraction;

        public const string ResolvedMassVaporFractionIdent = "0f26fdf2-881d-4ede-98fb-95da0094e533";
        public double? ResolvedMassVaporFraction;

        public const string ResolvedMassLiquidFractionIdent = "c784c9e0-47ad-4f08-9a8d-d5c0f5ccf4fd";
        public double? ResolvedMassLiquidFraction;

        public const string ResolvedMassSolidFractionIdent = "aedfe3df-a7a4-4528-acd4-263924c35a1f";
        public double? ResolvedMassSolidFraction;

        public const string ResolvedMolarEnthalpyIdent = "b8d69d50-7fcc-488b-96df-98402b1103d1";
        public double? ResolvedMolarEnthalpy;

        public const string ResolvedMassEnthalpyIdent = "c20ab4d6-d208-44e9-ac2d-37b08bc5e287";
        public double? ResolvedMassEnthalpy;

        public const string ResolvedMolarEntropyIdent = "c4207e6b-455e-4932-b213-7c22fdc27b74";
        public double? ResolvedMolarEntropy;

        public const string ResolvedMassEntropyIdent = "ffeb1cb3-24d1-4b5c-8fa6-f55f873fbe0b";
        public double? ResolvedMassEntropy;

        public const string ResolvedEnthalpyFlowIdent = "1ec20026-7317-42a3-8cd1-9fa95362248f";
        public double? ResolvedEnthalpyFlow;

        public const string PhaseStringIdent = "d57bbc94-da5f-4d2d-a178-4075ed1c0625";
        [AdbFieldIdent("d57bbc94-da5f-4d2d-a178-4075ed1c0625", Getter = "GetPhaseString")]
        public string PhaseString;

        public const string ResolvedMolarFlowIdent = "f107cdc0-21f5-4db9-bc6f-3f991b4a984b";
        public double? ResolvedMolarFlow;

        public const string ResolvedMassFlowIdent = "d36e0698-1fd0-4c0c-acea-eedb308f1115";
        public double? ResolvedMassFlow;

        /// <summary>
        /// Each override helper is created in every constructor with this substream as its owner,
        /// so none of them is null after construction.
        /// </summary>
        public OverrideMolarComponentFlows overrideMolarComponentFlows;
        public const string MolarComponentFlowsIdent = "8a0559fd-4179-4aed-86bf-ffb80ef0f8c0";
        public AdbBaseArray<AdbComponent, double> MolarComponentFlows;

        public OverrideMassComponentFlows overrideMassComponentFlows;
        public const string MassComponentFlowsIdent = "f5fece96-9673-43dc-b643-75ce1440d1eb";
        public AdbBaseArray<AdbComponent, double> MassComponentFlows;

        public const string ResolvedMolarDensityIdent = "20dcc787-2b20-4ef5-8c71-8c9757d46fd7";
        public double? ResolvedMolarDensity;

        public const string ResolvedMassDensityIdent = "4340de65-2123-46b9-b3f0-884a2ba3de96";
        public double? ResolvedMassDensity;

        public const string IdealLiqVolComponentFlowIdent = "204dcc2a-9e06-4983-8c75-8c038ca44f2f";
        public AdbBaseArray<AdbComponent, double> IdealLiqVolComponentFlow;

        /// <summary>
        /// All three constructors create the same nine override helpers. A new helper field must be
        /// added to each constructor, or it stays null when the object is built through the
        /// constructor that was missed.
        /// </summary>
        public AdbSubstream(AdbTop top, Guid? existingGuid)
             : base(top, existingGuid)
        {
            this.overrideMassComponentFlows = new OverrideMassComponentFlows(this);
            this.overrideMolarComponentFlows = new OverrideMolarComponentFlows(this);
            this.overrideMassComponentCycleFlows = new OverrideMassComponentCycleFlows(this);
            this.overrideMolarComponentCylceFlows = new OverrideMolarComponentCylceFlows(this);
            this.overrideMassCompFlowRatesDuringOper = new OverrideMassCompFlowRatesDuringOper(this);
            this.overrideMoleCompFlowRatesDuringOper = new OverrideMoleCompFlowRatesDuringOper(this);
            this.overrideIdealLiqVolComponentFlowPerCycle = new OverrideIdealLiqVolComponentFlowPerCycle(this);
            this.overrideIdealLiqVolComponentFlowDuringOper = new OverrideIdealLiqVolComponentFlowDuringOper(this);
            this.overrideMolecularWeightComponents = new OverrideMolecularWeightComponents(this);
        }
                   
        public AdbSubstream(AdbTop top)
            : base(top)
        {
            this.overrideMassComponentFlows = new OverrideMassComponentFlows(this);
            this.overrideMolarComponentFlows = new OverrideMolarComponentFlows(this);
            this.overrideMassComponentCycleFlows = new OverrideMassComponentCycleFlows(this);
            this.overrideMolarComponentCylceFlows = new OverrideMolarComponentCylceFlows(this);
            this.overrideMassCompFlowRatesDuringOper = new OverrideMassCompFlowRatesDuringOper(this);
            this.overrideMoleCompFlowRatesDuringOper = new OverrideMoleCompFlowRatesDuringOper(this);
            this.overrideIdealLiqVolComponentFlowPerCycle = new OverrideIdealLiqVolComponentFlowPerCycle(this);
            this.overrideIdealLiqVolComponentFlowDuringOper = new OverrideIdealLiqVolComponentFlowDuringOper(this);
            this.overrideMolecularWeightComponents = new OverrideMolecularWeightComponents(this);
        }

        /// <summary>
        /// Parameterless constructor; it implicitly calls the parameterless base constructor, so
        /// Top is not passed in here, yet the override helpers are still created.
        /// </summary>
        public AdbSubstream()
        {
            this.overrideMassComponentFlows = new OverrideMassComponentFlows(this);
            this.overrideMolarComponentFlows = new OverrideMolarComponentFlows(this);
            this.overrideMassComponentCycleFlows = new OverrideMassComponentCycleFlows(this);
            this.overrideMolarComponentCylceFlows = new OverrideMolarComponentCylceFlows(this);
            this.overrideMassCompFlowRatesDuringOper = new OverrideMassCompFlowRatesDuringOper(this);
            this.overrideMoleCompFlowRatesDuringOper = new OverrideMoleCompFlowRatesDuringOper(this);
            this.overrideIdealLiqVolComponentFlowPerCycle = new OverrideIdealLiqVolComponentFlowPerCycle(this);
            this.overrideIdealLiqVolComponentFlowDuringOper = new OverrideIdealLiqVolComponentFlowDuringOper(this);
            this.overrideMolecularWeightComponents = new OverrideMolecularWeightComponents(this);
        }

        /// <summary>
        /// Loads state from an XML string. Any element whose name matches a case is applied, at any
        /// depth, and unknown names are ignored. Numbers are parsed with the invariant culture, so
        /// the decimal separator is always '.', whatever the machine's culture. A matched element
        /// with no "v" attribute makes Double.Parse receive null, which throws
        /// ArgumentNullException and stops the load partway, leaving the values already applied in
        /// place.
        /// </summary>
        [AdbMethodIdent("DAAC6F00-B349-40AA-BEA3-A381BE293EA1")]

        public void SetStateVariables(string xmlValues, AdbComponents componentList)
        {
            // The three arrays are replaced with fresh, empty ones before reading, so values from
            // an earlier load are dropped even when the new XML has no matching element.
            // DutyProfile then grows through AddDutyProfile, while the fraction arrays are
            // replaced outright if their element appears.
            this.MoleFractions  = new AdbBaseArray<AdbComponent, double>(this.Top, this);
            this.MassFractions  = new AdbBaseArray<AdbComponent, double>(this.Top, this);
            this.DutyProfile    = new AdbBaseArray<double, double>(this.Top, this);

            // The string is encoded to UTF-8 bytes and read from memory; an XML declaration naming
            // a different encoding is still read from these bytes.
            XmlReader rdr = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(xmlValues)));
            while (rdr.Read())
            {
                // Only start tags are inspected, so text, whitespace and end tags are skipped.
                if (rdr.NodeType == XmlNodeType.Element)
                {
                    switch (rdr.Name)
                    {
                        // Example: <Temperature v="300.5"/> ends as
                        // SetScalarValue(TemperatureIdent, 300.5). Every scalar case follows this
                        // shape with its own ident.
                        case "Temperature":
                            SetScalarValue(TemperatureIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "Pressure":
                            SetScalarValue(PressureIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "MassFlow":
                            SetScalarValue(MassFlowIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "VaporFraction":
                            SetScalarValue(VaporFractionIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "HeatFlow":
                            SetScalarValue(HeatFlowIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "StartTemperature":
                            SetScalarValue(StartTemperatureIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "EndTemperature":
                            SetScalarValue(EndTemperatureIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "Power":
                            SetScalarValue(PowerIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "Speed":
                            SetScalarValue(SpeedIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "MolecularWeight":
                            SetScalarValue(MolecularWeightIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "MassDensity":
                            SetScalarValue(MassDensityIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "MassEnthalpy":
                            SetScalarValue(MassEnthalpyIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "CpCv":
                            SetScalarValue(CpCvIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "MolarCapacity":
                            SetScalarValue(MolarCapacityIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "CostFactorValue":
                            SetScalarValue(CostFactorValueIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        // The only integer case; see the FlowBasis field for what a non-integer
                        // value does.
                        case "FlowBasis":
                            SetScalarValue(FlowBasisIdent, Int32.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        case "IdealLiquidVolumeFlow":
                            SetScalarValue(IdealLiquidVolumeFlowIdent, Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;
                        // ReadComponentArray consumes this element's children and stops at the
                        // next end tag, so the outer loop resumes after the array. The returned
                        // array replaces the empty one created above and can be null when the
                        // element has no child elements. The second argument is the ident under
                        // which the phase arrays are stored on the phase records.
                        case "MassFractions":
                            this.MassFractions = ReadComponentArray(rdr, componentList, MassFractionsIdent, "28df6d5a-2e18-4bf5-9f53-f6e70a29ad02");
                            break;
                        case "MoleFractions":
                            this.MoleFractions = ReadComponentArray(rdr, componentList, MoleFractionsIdent, "D8B60546-68D5-4B06-A4C9-E8E3A18102B1");
                            break;
                        // Unlike the fraction arrays, duty points are read from attributes on each
                        // DutyProfile element itself: "id" is the first value and "v" the second.
                        // Example: <DutyProfile id="350" v="12.5"/> appends the pair (350, 12.5).
                        case "DutyProfile":
                            AddDutyProfile(Double.Parse(rdr.GetAttribute("id"), CultureInfo.InvariantCulture), Double.Parse(rdr.GetAttribute("v"), CultureInfo.InvariantCulture));
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Appends this component's fraction to one phase array when both the array exists (the
        /// phase record exists) and the named attribute is present on the current element. A
        /// missing attribute only skips this phase for this component, so phase arrays can hold
        /// fewer entries than the main array and match it by component, not by position.
        /// </summary>
        private void SetPhaseValue(string phaseName, AdbBaseArray<AdbComponent, double> phase, XmlReader rdr, AdbComponent cmpt)
        {
            string phaseFracText = rdr.GetAttribute(phaseName);
            if (phase != null && phaseFracText != null)
            {
                double phaseFrac = Double.Parse(phaseFracText,
                   CultureInfo.InvariantCulture);
                phase.Append(cmpt, phaseFrac);
            }
        }

         

        /// <summary>
        /// Reads the child elements of the current array element, each carrying "id" (a component
        /// id) and "v", and returns the main array owned by this record. The loop ends at the first
        /// end tag it reads, so children must be self-closing: a child written with its own closing
        /// tag ends the read after that child. Ids that the component list cannot resolve are
        /// skipped without error.
        /// </summary>
        protected AdbBaseArray<AdbComponent, double> ReadComponentArray(XmlReader rdr, AdbComponents componentList, string arrayGuid, string phaseArrayGuid)
        {
            AdbBaseArray<AdbComponent, double> result = null;
            AdbBaseArray<AdbComponent, double> vapor = null;
            AdbBaseArray<AdbComponent, double> liquid1 = null;
            AdbBaseArray<AdbComponent, double> liquid2 = null;
            AdbBaseArray<AdbComponent, double> solid = null;

            int index = 0;
            // A self-closing array element has no children and no end tag, so reading on would
            // consume elements that belong to the caller; in that case the loop is skipped, result
            // stays null and each existing phase is given a null array.
            bool isEmpty = rdr.IsEmptyElement;
            while (!isEmpty && rdr.Read())
            {
                if (rdr.NodeType == XmlNodeType.Element)
                {
                    // Arrays are created at the first child element, so an element with no child
                    // elements also returns null. Each phase array is owned by its phase record
                    // rather than by this substream.
                    if (result == null)
                    {
                        result = new AdbBaseArray<AdbComponent, double>(this.Top, this);
                        if (this.Vapor != null)
                        {
                            vapor = new AdbBaseArray<AdbComponent, double>(this.Top, this.Vapor);
                        }
                        if (this.Liquid1 != null)
                        {
                            liquid1 = new AdbBaseArray<AdbComponent, double>(this.Top, this.Liquid1);
                        }
                        if (this.Liquid2 != null)
                        {
                            liquid2 = new AdbBaseArray<AdbComponent, double>(this.Top, this.Liquid2);
                        }
                        if (this.Solid != null)
                        {
                            solid = new AdbBaseArray<AdbComponent, double>(this.Top, this.Solid);
                        }
                    }
                    // If the component list has no Components collection, child elements are
                    // passed over, but result has already been created, so the caller gets an
                    // empty array rather than null.
                    if (componentList.Components != null)
                    {
                        int cmptArrayIndex = componentList.Components.FindID(rdr.GetAttribute("id"));
                        if (cmptArrayIndex != -1)
                        {
                            AdbComponent cmpt = componentList.Components.ValueAtLocation(cmptArrayIndex);
                            if (cmpt != null)
                            {
                                String compValue = rdr.GetAttribute("v");
                                double value = Double.Parse(compValue, CultureInfo.InvariantCulture);
                                result.Append(cmpt, value);
                                // index counts only the appended entries, so the notified
                                // positions match positions in result. Example: children with ids
                                // A, an unknown id, and B notify A at 0 and B at 1.
                                _top.NotifyOnArraySetValueAt(this, arrayGuid, index, value);
                                index++;

                                SetPhaseValue("VP", vapor, rdr, cmpt);
                                SetPhaseValue("L1", liquid1, rdr, cmpt);
                                SetPhaseValue("L2", liquid2, rdr, cmpt);
                                SetPhaseValue("S", solid, rdr, cmpt);
                            }
                        }
                    }
                }

                // This is also how the method returns control to SetStateVariables, which
                // continues reading after this end tag.
                if (rdr.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
            }

            // Each existing phase record is handed its array, even when that array is null because
            // no child element was read.
            if (this.Vapor != null)
            {
                this.Vapor.SetActualArray(phaseArrayGuid, vapor);
            }
            
            if (this.Liquid1 != null)
            {
                this.Liquid1.SetActualArray(phaseArrayGuid, liquid1);
            }
            if (this.Liquid2 != null)
            {
                this.Liquid2.SetActualArray(phaseArrayGuid, liquid2);
            }
            if (this.Solid != null)
            {
                this.Solid.SetActualArray(phaseArrayGuid, solid);
            }

            return result;
        }

        /// <summary>
        /// Removes every child record in the same order: clean it up, remove it from the top-level
        /// record map, announce its deletion, then null the field so a second call skips it. Arrays
        /// are then cleared and nulled, and the base cleanup runs last, after all of this record's
        /// children are gone.
        /// </summary>
        public override void CleanUp()
        {
            if(this.Vapor != null)
            {
                this.Vapor.CleanUp();
                _top.RecordMap.Remove( this.Vapor.MyGuid, -1 );
                _top.NotifyOnRecordDelete( this.Vapor );
                this.Vapor = null;
            }
            if (this.Liquid != null)
            {
                this.Liquid.CleanUp();
                _top.RecordMap.Remove( this.Liquid.MyGuid, -1 );
                _top.NotifyOnRecordDelete( this.Liquid );
                this.Liquid = null;
            }
            if(this.Liquid1 != null)
            {
                this.Liquid1.CleanUp();
                _top.RecordMap.Remove( this.Liquid1.MyGuid, -1 );
                _top.NotifyOnRecordDelete( this.Liquid1 );
                this.Liquid1 = null;
            }
            if (this.Liquid2 != null)
            {
                this.Liquid2.CleanUp();
                _top.RecordMap.Remove( this.Liquid2.MyGuid, -1 );
                _top.NotifyOnRecordDelete( this.Liquid2 );
                this.Liquid2 = null;
            }
            if (this.Solid != null)
            {
                this.Solid.CleanUp();
                _top.RecordMap.Remove( this.Solid.MyGuid, -1 );
                _top.NotifyOnRecordDelete( this.Solid );
                this.Solid = null;
            }
            if(this.Accumulation != null)
            {
                this.Accumulation.CleanUp();
                _top.RecordMap.Remove( this.Accumulation.MyGuid, -1 );
                _top.NotifyOnRecordDelete( this.Accumulation );
                this.Accumulation = null;
            }
            if(this.PSD != null)
            {
                this.PSD.CleanUp();
                _top.RecordMap.Remove( this.PSD.MyGuid, -1 );
                _top.NotifyOnRecordDelete( this.PSD );
                this.PSD = null;
            }

            if(this.MassFractions != null)
            {
                this.MassFractions.Clear(true);
                this.MassFractions = null;
            }
            if( this.ComponentAttributes != null)
            {
                this.ComponentAttributes.Clear(true);
                this.ComponentAttributes = null;
            }
            if(this.MoleFractions != null)
            {
                this.MoleFractions.Clear(true);
                this.MoleFractions = null;
            }
            if (this.DutyProfile!=null)
            {
                this.DutyProfile.Clear(true);
                this.DutyProfile = null;
            }
            base.CleanUp();
        }

        /// <summary>
        /// Accepts either an AdbComponent or a string and returns the component; a string is
        /// converted through AdbComponent.AdbConvertFromString. Any other type returns null. A null
        /// argument reaches cmpt.GetType() and throws NullReferenceException, so callers must not
        /// pass null.
        /// </summary>
        static public AdbComponent GetComponent(AdbTop top, object cmpt)
        {
            AdbComponent cmptObj = cmpt as AdbComponent;
            if(cmptObj == null && cmpt.GetType().Equals(typeof(String)))
            {
                cmptObj = AdbComponent.AdbConvertFromString(top, (string)cmpt);
            }
            return cmptObj;
        }

        /// <summary>
        /// Accumulation and ComponentAttributes are released in CleanUp along with the phase
        /// records and fraction arrays.
        /// </summary>
        public const string AccumulationIdent = "5e1ba9f1-2b56-4811-88f2-4efc4c07a8b9";
        [AdbFieldIdent("5e1ba9f1-2b56-4811-88f2-4efc4c07a8b9")]
        public AdbStreamAccu Accumulation;

        [AdbFieldIdent("F11DB283-EA92-4C7B-92CA-804886F3222D")]
        public AdbBaseArray<String, AdbPropertyHolder> ComponentAttributes;

        #region GetResolvedFields

        /// <summary>
        /// The resolved getters are virtual and compute on each call; nothing is cached in the
        /// Resolved fields by this code. Temperature has no fallback: it is returned as stored.
        /// </summary>
        public virtual double? GetResolvedTemperature()
        {
            return this.Temperature;
        }

        /// <summary>
        /// Fallback order: this substream's own Pressure, then Vapor, then Liquid, then Solid. The
        /// first non-null value wins; Liquid1 and Liquid2 are not consulted, and null comes back
        /// when none is set.
        /// </summary>
        public virtual double? GetResolvedPressure()
        {
            if (this.Pressure != null)
            {
                return this.Pressure;
            }
            if (this.Vapor != null && this.Vapor.Pressure != null)
            {
                return this.Vapor.Pressure;
            }
            if (this.Liquid != null && this.Liquid.Pressure != null)
            {
                return this.Liquid.Pressure;
            }
            if (this.Solid != null && this.Solid.Pressure != null)
            {
                return this.Solid.Pressure;
            }
            return null;
        }

        /// <summary>
        /// The fraction getters only pass the stored field through; no fraction is derived from the
        /// others, so a stream with only LiquidFraction set still returns null here.
        /// </summary>
        public virtual double? GetResolvedMolarVaporFraction()
        {
            if(this.VaporFraction != null)
            {
                return this.VaporFraction;
            }
            return null;
        }

        public virtual double? GetResolvedMolarLiquidFraction()
        {
            if( this.LiquidFraction != null)
            {
                return this.LiquidFraction;
            }
            return null;
        }

        public virtual double? GetResolvedMolarSolidFraction()
        {
            if(this.SolidFraction != null)
            {
                return this.SolidFraction;
            }
            return null;
        }

        public virtual double? GetResolvedMassVaporFraction()
        {
            if(this.VaporMassFraction != null)
            {
                return this.VaporMassFraction;
            }
            return null;
        }

        public virtual double? GetResolvedMassLiquidFraction()
        {
            if(this.LiquidMassFraction != null)
            {
                return this.LiquidMassFraction;
            }
            return null;
        }

        public virtual double? GetResolvedMassSolidFraction()
        {
            if(this.SolidMassFraction != null)
            {
                return this.SolidMassFraction;
            }
            return null;
        }

        /// <summary>
        /// Molar enthalpy is mass enthalpy times MolecularWeight. Example: 2.5 × 18 = 45. A
        /// MolecularWeight of exactly 0 yields null rather than 0, and so does a missing input.
        /// </summary>
        public virtual double? GetResolvedMolarEnthalpy()
        {
            if( this.MassEnthalpy != null && this.MolecularWeight != null )
            {
                if(this.MolecularWeight.Value == 0.0)
                {
                    return null;
                }
                return this.MassEnthalpy.Value * this.MolecularWeight.Value;
            }
            return null;
        }

        public virtual double? GetResolvedMassEnthalpy()
        {
            if(this.MassEnthalpy != null)
            {
                return this.MassEnthalpy;
            }
            return null;
        }

        /// <summary>
        /// Same conversion and zero-weight rule as GetResolvedMolarEnthalpy, applied to
        /// MassEntropy.
        /// </summary>
        public virtual double? GetResolvedMolarEntropy()
        {
            if(this.MassEntropy != null && this.MolecularWeight != null)
            {
                if(this.MolecularWeight.Value == 0.0)
                {
                    return null;
                }
                return this.MassEntropy.Value * this.MolecularWeight.Value;
            }
            return null;
        }

        public virtual double? GetResolvedMassEntropy()
        {
            if(this.MassEntropy != null)
            {
                return this.MassEntropy;
            }
            return null;
        }

        /// <summary>
        /// Prefers MassEnthalpy × MassFlow. Only when MassFlow is null does it use MassEnthalpy ×
        /// MolarFlow × MolecularWeight. Example: 100 × 2 = 200, or with MassFlow null, 100 × 3 × 18
        /// = 5400. No zero-weight check is made, since nothing is divided.
        /// </summary>
        public virtual double? GetResolvedEnthalpyFlow()
        {
            if( this.MassEnthalpy != null && this.MassFlow != null )
            {
                return this.MassEnthalpy.Value * this.MassFlow.Value;
            }
            if(this.MassEnthalpy != null && this.MolarFlow != null && this.MolecularWeight != null)
            {
                return this.MassEnthalpy.Value * this.MolarFlow.Value * this.MolecularWeight.Value;
            }
            return null;
        }



        /// <summary>
        /// Lifted comparisons against null are false, so an unset fraction never selects a pure
        /// phase. The pure-phase tests use only the molar getters, in the order vapor, liquid,
        /// solid. Mass fractions count only toward "Mixed": VaporMassFraction 1.0 with
        /// VaporFraction null gives "Mixed". Example: VaporFraction 0.4 alone also gives "Mixed",
        /// and all six null or zero gives "Missing".
        /// </summary>
        public virtual string GetPhaseString()
        {
            if(this.GetResolvedMolarVaporFraction() >= 1)
            {
                return "Vapor";
            }
            if(this.GetResolvedMolarLiquidFraction() >= 1)
            {
                return "Liquid";
            }
            if(this.GetResolvedMolarSolidFraction() >= 1)
            {
                return "Solid";
            }
            // Unlike the checks above, this test reads the fields directly, so an override of the
            // resolved getters changes the pure-phase tests but not this one.
            if (
                (VaporFraction ?? 0.0) > 0.0 || 
                (VaporMassFraction ?? 0.0) > 0.0 || 
                (LiquidFraction ?? 0.0)  > 0.0 || 
                (LiquidMassFraction ?? 0.0)  > 0.0 || 
                (SolidFraction ?? 0.0) > 0.0 || 
                (SolidMassFraction ?? 0.0) > 0.0 
               )
                return "Mixed";
            return "Missing";
        }

        /// <summary>
        /// Returns MolarFlow if set, otherwise MassFlow / MolecularWeight. Example: 36 / 18 = 2.
        /// The zero check returns null instead of the infinity that double division by zero would
        /// give.
        /// </summary>
        public virtual double? GetResolvedMolarFlow()
        {
            if(this.MolarFlow != null)
            {
                return this.MolarFlow;
            }
            if(this.MassFlow != null && this.MolecularWeight != null)
            {
                if(this.MolecularWeight.Value == 0.0)
                {
                    return null;
                }
                return this.MassFlow.Value / this.MolecularWeight.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns MassFlow if set, otherwise MolarFlow × MolecularWeight. Zero weight still yields
        /// null, matching the molar conversions, even though the product would be 0.
        /// </summary>
        public virtual double? GetResolvedMassFlow()
        {
            if(this.MassFlow != null)
            {
                return this.MassFlow;
            }
            if(this.MolarFlow != null && this.MolecularWeight != null)
            {
                if(this.MolecularWeight.Value == 0.0)
                {
                    return null;
                }
                return this.MolarFlow.Value * this.MolecularWeight.Value;
            }
            return null;
        }

        /// <summary>
        /// MassDensity / MolecularWeight, with null when either is missing or the weight is 0.
        /// There is no fallback through other fields.
        /// </summary>
        public virtual double? GetResolvedMolarDensity()
        {
            if(this.MassDensity != null && this.MolecularWeight != null)
            {
                if(this.MolecularWeight.Value == 0.0)
                {
                    return null;
                }
                return this.MassDensity.Value / this.MolecularWeight.Value;
            }
            return null;
        }

        public virtual double? GetResolvedMassDensity()
        {
            if(this.MassDensity != null)
            {
                return this.MassDensity;
            }
            return null;
        }
        #endregion

        #region Cycle and Operation Time Phenomena

        public const string OperationTimeIdent = "d4c09e93-3869-4d39-92b0-9707fb803c75";
        public double? OperationTime;

        public const string CycleTimeIdent = "d9fcd447-4c9e-4231-8d6e-28a985ce1d62";
        public double? CycleTime;

        public const string NumberOfTrainsIdent = "5712ff96-bb42-4040-bcc7-9c2c60ac1f36";
        [AdbFieldIdent("5712ff96-bb42-4040-bcc7-9c2c60ac1f36")]
        public int? NumberOfTrains;

        public const string MolarFlowPerCycleIdent = "de4ed491-7072-4c18-95ab-615016ff9ff1";
        public double? MolarFlowPerCycle;

        public const string MassFlowPerCycleIdent = "bb6699c9-631c-4ec4-93e3-846f92fb40f2";
        public double? MassFlowPerCycle;

        public const string VolumeFlowPerCyleIdent = "3e36e834-e1d5-4170-aa6d-c03281d49695";
        public double? VolumeFlowPerCyle;

        public const string EnthalpyFlowPerCycleIdent = "3bedd307-1633-484e-9e8c-07c12107927f";
        public double? EnthalpyFlowPerCycle;

        public const string MassComponentCycleFlowsIdent = "f6c44ab3-9d53-4e3e-b55f-aa26df33aebc";
        public AdbBaseArray<AdbComponent, double> MassComponentCycleFlows;
        public OverrideMassComponentCycleFlows overrideMassComponentCycleFlows; // the class that overrides the MassComponentCycleFlows calculations

        public const string MolarComponentCylceFlowsIdent = "b8454577-fc9b-401f-9ea3-95eb8459ceba";
        public AdbBaseArray<AdbComponent, double> MolarComponentCylceFlows;
        public OverrideMolarComponentCylceFlows overrideMolarComponentCylceFlows; // the class that overrides the MolarComponentCylceFlows calculations

        public const string MassFlowrateDuringOperationsIdent = "46bfe3ed-0a50-4bec-9565-2ea434d8406b";
        public double? MassFlowrateDuringOperations;

        public const string MolarFlowRateDuringOperationsIdent = "3f3b4d15-ce39-4af5-8a4c-0f11dfc4f67e";
        public double? MolarFlowRateDuringOperations;

        public const string VolumetricFlowRateDuringOperationsIdent = "8fa32a68-5888-4cb2-aab5-84687a6cabfc";
        public double? VolumetricFlowRateDuringOperations;

        public const string EnthlapyFlowrateDuringOperationsIdent = "ad440181-79f3-4484-8f2f-aa8b7ef74df3";
        public double? EnthlapyFlowrateDuringOperations;

        public const string MassCompFlowRatesDuringOperIdent = "9648c310-7e79-4a42-86a0-5b02d59be0ab";
        public AdbBaseArray<AdbComponent, double> MassCompFlowRatesDuringOper;
        public OverrideMassCompFlowRatesDuringOper overrideMassCompFlowRatesDuringOper;

        public const string MoleCompFlowRatesDuringOperIdent = "a5e2bd81-3295-4ac8-b1b6-7dea61fd232e";
        public AdbBaseArray<AdbComponent, double> MoleCompFlowRatesDuringOper;
        public OverrideMoleCompFlowRatesDuringOper overrideMoleCompFlowRatesDuringOper;

        public const string IdealLiqVolComponentFlowPerCycleIdent = "0f0c8659-5b60-4037-b2af-362f71758fda";
        public AdbBaseArray<AdbComponent, double> IdealLiqVolComponentFlowPerCycle;
        public OverrideIdealLiqVolComponentFlowPerCycle overrideIdealLiqVolComponentFlowPerCycle;
        
        public const string IdealLiqVolComponentFlowDuringOperIdent = "a5967ec3-d425-47ee-976c-9a6bc14f72fb";
        public AdbBaseArray<AdbComponent, double> IdealLiqVolComponentFlowDuringOper;
        public OverrideIdealLiqVolComponentFlowDuringOper overrideIdealLiqVolComponentFlowDuringOper;
        public OverrideMolecularWeightComponents overrideMolecularWeightComponents;

        public const string MolecularWeightComponentsIdent = "EEAB0F48-1B2D-42E8-BFCF-9BE49ACEE19D";
        /// <summary>
        /// The ArrayOverride string matches the name of the overrideMolecularWeightComponents
        /// field, so renaming either one without the other breaks that match.
        /// </summary>
        [AdbFieldIdent("EEAB0F48-1B2D-42E8-BFCF-9BE49ACEE19D", ArrayOverride = "overrideMolecularWeightComponents")]
        public AdbBaseArray<AdbComponent, double> MolecularWeightComponents;

        /// <summary>
        /// Resolved molar flow × CycleTime / NumberOfTrains, with NumberOfTrains lifted to double.
        /// Example: 10 × 3600 / 2 = 18000. Null or zero trains, a null CycleTime or an unresolvable
        /// flow gives null; a CycleTime of 0 gives 0. OperationTime plays no part in the per-cycle
        /// values.
        /// </summary>
        public virtual double? GetMolarFlowPerCycle()
        {
            if(this.CycleTime != null && this.NumberOfTrains != null && this.NumberOfTrains != 0 )
            {
                if(this.GetResolvedMolarFlow() != null)
                {
                    return this.GetResolvedMolarFlow() * this.CycleTime / this.NumberOfTrains;
                }
            }

            return null;
        }

        /// <summary>
        /// Same formula as GetMolarFlowPerCycle using the resolved mass flow, so a stream that has
        /// only MolarFlow and MolecularWeight still gets a value.
        /// </summary>
        public virtual double? GetMassFlowPerCycle()
        {
            if(this.CycleTime != null && this.NumberOfTrains != null && this.NumberOfTrains != 0 )
            {
                if(this.GetResolvedMassFlow() != null)
                {
                    return this.GetResolvedMassFlow() * this.CycleTime / this.NumberOfTrains;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the VolumetricFlow field directly; there is no resolved fallback for volume, so it
        /// returns null whenever that field is unset.
        /// </summary>
        public virtual double? GetVolumeFlowPerCyle()
        {
            if(this.CycleTime != null && this.NumberOfTrains != null && this.NumberOfTrains != 0 && this.VolumetricFlow != null )
            {
                return this.VolumetricFlow * this.CycleTime / this.NumberOfTrains;
            }

            return null;
        }

        /// <summary>
        /// Scales the resolved enthalpy flow, so this value inherits GetResolvedEnthalpyFlow's
        /// preference for MassFlow over MolarFlow.
        /// </summary>
        public virtual double? GetEnthalpyFlowPerCycle()
        {
            if(this.CycleTime != null && this.NumberOfTrains != null && this.NumberOfTrains != 0 )
            {
                if(this.GetResolvedEnthalpyFlow() != null)
                {
                    return this.GetResolvedEnthalpyFlow() * this.CycleTime / this.NumberOfTrains;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolved mass flow × CycleTime / OperationTime / NumberOfTrains. Example: 10 × 3600 /
        /// 1200 / 2 = 15. Both divisors are checked against zero, so null comes back instead of an
        /// infinite or NaN rate.
        /// </summary>
        public virtual double? GetMassFlowrateDuringOperations()
        {
            if(this.CycleTime != null && this.OperationTime != null && this.OperationTime != 0.0 && this.NumberOfTrains != null && this.NumberOfTrains != 0)
            {
                if(this.GetResolvedMassFlow() != null)
                {
                    return this.GetResolvedMassFlow() * this.CycleTime / this.OperationTime / this.NumberOfTrains;
                }
            }

            return null;
        }

        /// <summary>
        /// Molar counterpart of GetMassFlowrateDuringOperations, with the same null and zero rules.
        /// </summary>
        public virtual double? GetMolarFlowRateDuringOperations()
        {
            if(this.CycleTime != null && this.OperationTime != null && this.OperationTime != 0.0 && this.NumberOfTrains != null && this.NumberOfTrains != 0)
            {
                if(this.GetResolvedMolarFlow() != null)
                {
                    return this.GetResolvedMolarFlow() * this.CycleTime / this.OperationTime / this.NumberOfTrains;
                }
            }

            return null;
        }

        /// <summary>
        /// Volume counterpart; like GetVolumeFlowPerCyle it needs VolumetricFlow itself to be set.
        /// </summary>
        public virtual double? GetVolumetricFlowRateDuringOperations()
        {
            if(this.CycleTime != null && this.OperationTime != null && this.OperationTime != 0.0 && this.NumberOfTrains != null && this.NumberOfTrains != 0 && this.VolumetricFlow != null)
            {
                return this.VolumetricFlow * this.CycleTime / this.OperationTime / this.NumberOfTrains;
            }

            return null;
        }

        /// <summary>
        /// Enthalpy counterpart; it returns null whenever GetResolvedEnthalpyFlow does, for example
        /// when MassEnthalpy is unset.
        /// </summary>
        public virtual double? GetEnthlapyFlowrateDuringOperations()
        {
            if(this.CycleTime != null && this.OperationTime != null && this.OperationTime != 0.0 && this.NumberOfTrains != null && this.NumberOfTrains != 0 )
            {
                if(this.GetResolvedEnthalpyFlow() != null)
                {
                    return this.GetResolvedEnthalpyFlow() * this.CycleTime / this.OperationTime / this.NumberOfTrains;
                }
            }

            return null;
        }
        #endregion
    }
}
