/*
 * AdbStream models one stream on a flowsheet, built on AdbSubstream. It holds fields tagged with
 * AdbFieldIdent identifiers, links to a parent flowsheet and to source and destination
 * connections, utility data, and a string-keyed array of substreams. Each GetResolved* override
 * first uses the stream's own or base value. When that is null, it derives the value from the
 * substreams: temperature and pressure only when all non-null substreams agree, intensive
 * properties only from a single substream, and flows by summing every substream. The delete
 * methods set reachability flags before DeleteAllOutput runs, and CleanUp clears the substreams
 * before the base cleanup.
 */
using System;
using System.Runtime.InteropServices;

using BelneLia;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb;

namespace BelneLia.Adb.DataModel
{
	/// <summary>
	/// The fixed Guid gives the class a stable COM identity, so changing it changes how COM clients
	/// find this class.
	/// </summary>
	[ComVisible(true)]
	[Guid("AB7B1965-2243-4E5C-823B-248CA12113FC")]
    public class AdbStream : AdbSubstream
    {
		/// <summary>
		/// Every constructor runs InitStream after the base constructor, so StreamType starts at 1
		/// whichever constructor is used.
		/// </summary>
		public AdbStream(AdbTop top, Guid? existingGuid) : base(top, existingGuid)
		{
			InitStream();
		}

		public AdbStream(AdbTop top) : base(top)
		{
			InitStream();
		}

		/// <summary>
		/// A public parameterless constructor is what lets COM clients create the class; it relies
		/// on AdbSubstream's own parameterless constructor.
		/// </summary>
		public AdbStream()
		{
			InitStream();
		}

		/// <summary>
		/// The constant repeats the attribute's identifier so other code can refer to it by name;
		/// the two literals must stay identical.
		/// </summary>
		public const string IDIdent = "BA430646-CCA5-47E0-B6F0-7051E3417088";
		[AdbFieldIdent("BA430646-CCA5-47E0-B6F0-7051E3417088")]
		public string ID;

		/// <summary>
		/// InitStream sets this to 1, the first code listed in the attribute comment.
		/// </summary>
		[AdbFieldIdent("87A9B2C2-C453-42DE-8D4D-7D38660BF9BD", Comment1 = "1=Material, 2=Heat(Energy), 3=Work")]
		public int StreamType;

		/// <summary>
		/// OwnerBlockId and StreamUse carry no AdbFieldIdent attribute, unlike the tagged fields
		/// around them.
		/// </summary>
		public int OwnerBlockId { get; set; }

		public char? StreamUse { get; set; }
		
		/// <summary>
		/// Parent is the flowsheet that FullPath walks up through, and the flowsheet that
		/// DeleteOutput and DeleteSelectedOutput mark reachable.
		/// </summary>
		public const string ParentIdent = "1C0F4D8C-DB7E-46C7-9D97-D748AF00D34B";
		[AdbFieldIdent("1C0F4D8C-DB7E-46C7-9D97-D748AF00D34B")]
		public AdbFlowsheet Parent;

		public const string SourceIdent = "B56B510F-D77C-473C-8B6A-983DF185EF5D";
		[AdbFieldIdent("B56B510F-D77C-473C-8B6A-983DF185EF5D")]
		public AdbConnection Source;

		public const string DestinationIdent = "A52E13DA-789F-4675-8619-BF83C3085B61";
		[AdbFieldIdent("A52E13DA-789F-4675-8619-BF83C3085B61")]
		public AdbConnection Destination;

		[AdbFieldIdent("D21ADCBC-FDBE-488E-8695-1696BCDF9D96")]
		public string UtilityTagName;

		[AdbFieldIdent("114DAE4A-0E1E-4745-B868-326E39BA8245")]
		public string UtilityTagType;//utility type (Gas, Steam...)

		/// <summary>
		/// These utility values are nullable doubles with no AdbFieldIdent attribute; the two Ident
		/// constants among them are the only identifiers given for mass and heat flow.
		/// </summary>
		public double? UtilityTagUnitCost;
		public double? UtilityInletTemperature;
		public double? UtilityOutletTemperature;
		public const string UtilityMassFlowIdent = "91d274de-c9af-4b2e-8546-10c1adebf424";
		public double? UtilityMassFlow;
		public const string UtilityHeatFlowIdent = "247c20fa-4d38-436c-8da3-55604df0c0b4";
		public double? UtilityHeatFlow;

		/// <summary>
		/// Substreams is read by location index in the resolution loops below, so the order of
		/// entries decides which one counts as "first" for temperature and pressure.
		/// </summary>
		public const string SubstreamsIdent = "C690F9DD-0A30-4AE6-8055-34C0FC58C300";
		[AdbFieldIdent("C690F9DD-0A30-4AE6-8055-34C0FC58C300")]
		public AdbBaseArray<string, AdbSubstream> Substreams;

        [AdbFieldIdent("F127C0F6-D60F-45F8-9A6E-28A51482B944")]
        public AdbPfsStream PfsStream;

	    /// <summary>
	    /// StreamCost, like the utility values, has an identifier constant but no attribute on the
	    /// field itself.
	    /// </summary>
	    public const string StreamCostIdent = "af361417-a58c-4742-8736-96c03b80df8d";
	    public double? StreamCost;
	    public const string EEKeyIdent = "e493438e-748a-45cf-96b2-3e48299b2789";
	    [AdbFieldIdent("e493438e-748a-45cf-96b2-3e48299b2789")]
	    public string EEKey;

		public const string PropertiesIdent = "37E01851-1620-4FB6-885F-F4A401BB2A63";
		/// <summary>
		/// OnSet names OnSetExtraProperties, the empty virtual hook declared below, which is the
		/// place a derived class can react to this field being set.
		/// </summary>
		[AdbFieldIdent("37E01851-1620-4FB6-885F-F4A401BB2A63", OnSet="OnSetExtraProperties")]
		public AdbPropertyHolder ExtraProperties;

        public const string AbeStreamClassesIdent = "77A5445E-2958-462B-9155-E41C7F322DF9";
        [AdbFieldIdent("77A5445E-2958-462B-9155-E41C7F322DF9")]
        public AdbBaseArray<int, string> AbeStreamClasses;

		[AdbFieldIdent("D186EF45-0C33-44A8-85EF-DBAB615647BE")]
		public bool? HasAbeStreamMapping;

		public const string HasAccumulativeDatadIdent = "9bab3877-bdce-41b5-bafe-6bf9483ad8ed";
		/// <summary>
		/// Getter names GetHasAccumulativeData, which computes the flag from the substreams.
		/// </summary>
		[AdbFieldIdent("9bab3877-bdce-41b5-bafe-6bf9483ad8ed", Getter = "GetHasAccumulativeData")]
		public bool? HasAccumulativeData;

		/// <summary>
		/// It does nothing here; derived classes override it to act on a change to ExtraProperties.
		/// </summary>
		public virtual void OnSetExtraProperties() { }

		/// <summary>
		/// FullPath recurses through the parent flowsheet's FullPath and appends this stream's key
		/// in the parent's Streams array. For example, with parent path "Main", delimiter "." and
		/// key "S1", it yields "Main.S1". A stream with no parent returns an empty string.
		/// </summary>
		[AdbMethodIdent("F28F1A93-A267-418B-B096-B2ECDA8A0DCD")]
		public string FullPath(string delimeter)
        {
            string path = "";

            AdbFlowsheet theFlowsheet = this.Parent;
            if (theFlowsheet != null)
            {
                // FindValue finds this stream's location in the parent's Streams array, and
                // IDAtLocation turns that location back into the key used as the path segment.
                path = theFlowsheet.FullPath(delimeter)+delimeter+theFlowsheet.Streams.IDAtLocation(theFlowsheet.Streams.FindValue(this));
            }

            return path;
        }

		/// <summary>
		/// The substreams are cleared before base.CleanUp runs, so the base cleanup sees this
		/// stream with an emptied substream array.
		/// </summary>
		public override void CleanUp()
        {
			if(Substreams!=null)
			{
				Substreams.Clear(true);
			}
            base.CleanUp();
        }

		private void InitStream()
        {
            // 1 is the first StreamType code named in the field's attribute comment.
            StreamType = 1;
        }

        /// <summary>
        /// Single-character codes of the same char type as StreamUse.
        /// </summary>
        public const char STREAM_USE_LIQUID_DRAW = 'L';
        public const char STREAM_USE_VAPOUR_DRAW = 'V';
        public const char STREAM_USE_WATER_DRAW = 'W';
        public const char STREAM_USE_VAPOUR_FEED = 'A';
        public const char STREAM_USE_LIQUID_FEED = 'I';
        public const char STREAM_USE_VAPOUR_PRODUCT = 'P';
        public const char STREAM_USE_LIQUID_PRODUCT = 'Q';
        public const char STREAM_USE_FEED_STREAMS = 'F';

		/// <summary>
		/// An explicit Temperature wins. Otherwise the first non-null substream sets a candidate,
		/// and any later non-null substream with a different value makes the result null. Null
		/// entries are skipped. For example, 300, null entry, 300 gives 300, while 300, 310 gives
		/// null. Because lifted comparison treats null and 300 as different, a substream resolving
		/// to null after a 300 also gives null. No substreams gives null.
		/// </summary>
		public override double? GetResolvedTemperature()
        {
            double? retVal;
            if (Temperature != null)
                return Temperature;

            retVal = null;
            bool first = true;
            if (Substreams != null && Substreams.Length > 0)
            {
                for (int substreamIndex = 0; substreamIndex < Substreams.Length; substreamIndex++)
                {
                    AdbSubstream substream = Substreams.ValueAtLocation(substreamIndex);
                    if (substream != null)
                    {
                        if (first)
                        {
                            retVal = substream.GetResolvedTemperature();
                            first = false;
                        }
                        else if (retVal != substream.GetResolvedTemperature())
                        {
                            retVal = null;
                            return retVal;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same rule as GetResolvedTemperature: an explicit Pressure, or else one value shared by
        /// every non-null substream. For example, 5 and 5 gives 5, while 5 and 6 gives null.
        /// </summary>
        public override double? GetResolvedPressure()
        {
            double? retVal;

            if (Pressure != null)
                return Pressure;

            retVal = null;
            bool first = true;
            if (Substreams != null && Substreams.Length > 0)
            {
                for (int substreamIndex = 0; substreamIndex < Substreams.Length; substreamIndex++)
                {
                    AdbSubstream substream = Substreams.ValueAtLocation(substreamIndex);
                    if (substream != null)
                    {
                        if (first)
                        {
                            retVal = substream.GetResolvedPressure();
                            first = false;
                        }
                        else if (retVal != substream.GetResolvedPressure())
                        {
                            retVal = null;
                            return retVal;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The base value is used when it is set. Otherwise only a stream with exactly one
        /// substream inherits that substream's fraction; with two or more it returns null, because
        /// the fractions are not combined.
        /// </summary>
        public override double? GetResolvedMolarVaporFraction()
        {
            double? retVal = base.GetResolvedMolarVaporFraction();

            if (retVal != null)
                return base.GetResolvedMolarVaporFraction();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMolarVaporFraction();
                }
            }
            retVal = null;
            return retVal;
        }
        /// <summary>
        /// Same single-substream fallback as the molar vapor fraction.
        /// </summary>
        public override double? GetResolvedMolarLiquidFraction()
        {
            double? retVal = base.GetResolvedMolarLiquidFraction();

            if (retVal != null)
                return base.GetResolvedMolarLiquidFraction();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMolarLiquidFraction();
                }
            }
            retVal = null;
            return retVal;
        }
        /// <summary>
        /// Same single-substream fallback as the molar vapor fraction.
        /// </summary>
        public override double? GetResolvedMolarSolidFraction()
        {
            double? retVal = base.GetResolvedMolarSolidFraction();

            if (retVal != null)
                return base.GetResolvedMolarSolidFraction();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMolarSolidFraction();
                }
            }
            retVal = null;
            return retVal;
        }

        /// <summary>
        /// Mass fractions follow the same rule: the base value, else the value of a lone substream,
        /// else null.
        /// </summary>
        public override double? GetResolvedMassVaporFraction()
        {
            double? retVal = base.GetResolvedMassVaporFraction();

            if (retVal != null)
                return base.GetResolvedMassVaporFraction();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMassVaporFraction();
                }
            }
            retVal = null;
            return retVal;
        }
        /// <summary>
        /// Same single-substream fallback as the mass vapor fraction.
        /// </summary>
        public override double? GetResolvedMassLiquidFraction()
        {
            double? retVal = base.GetResolvedMassLiquidFraction();

            if (retVal != null)
                return base.GetResolvedMassLiquidFraction();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMassLiquidFraction();
                }
            }
            retVal = null;
            return retVal;
        }
        /// <summary>
        /// Same single-substream fallback as the mass vapor fraction.
        /// </summary>
        public override double? GetResolvedMassSolidFraction()
        {
            double? retVal = base.GetResolvedMassSolidFraction();

            if (retVal != null)
                return base.GetResolvedMassSolidFraction();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMassSolidFraction();
                }
            }
            retVal = null;
            return retVal;
        }

        /// <summary>
        /// Specific enthalpy is not averaged across substreams; it is taken only from a single
        /// substream.
        /// </summary>
        public override double? GetResolvedMolarEnthalpy()
        {
            double? retVal = base.GetResolvedMolarEnthalpy();

            if (retVal != null)
                return base.GetResolvedMolarEnthalpy();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMolarEnthalpy();
                }
            }
            retVal = null;
            return retVal;
        }

        /// <summary>
        /// Same single-substream fallback as molar enthalpy.
        /// </summary>
        public override double? GetResolvedMassEnthalpy()
        {
            double? retVal = base.GetResolvedMassEnthalpy();

            if (retVal != null)
                return base.GetResolvedMassEnthalpy();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMassEnthalpy();
                }
            }
            retVal = null;
            return retVal;
        }

        /// <summary>
        /// Entropy follows the same single-substream rule as enthalpy.
        /// </summary>
        public override double? GetResolvedMolarEntropy()
        {
            double? retVal = base.GetResolvedMolarEntropy();

            if (retVal != null)
                return base.GetResolvedMolarEntropy();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMolarEntropy();
                }
            }
            retVal = null;
            return retVal;
        }

        /// <summary>
        /// Same single-substream fallback as molar entropy.
        /// </summary>
        public override double? GetResolvedMassEntropy()
        {
            double? retVal = base.GetResolvedMassEntropy();

            if (retVal != null)
                return base.GetResolvedMassEntropy();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMassEntropy();
                }
            }
            retVal = null;
            return retVal;
        }

        /// <summary>
        /// Flows are extensive, so they are summed over all substreams. For example, 10 and 5 give
        /// 15. A null entry, or any substream resolving to null, makes the whole result null. With
        /// no substreams, the null base value is returned.
        /// </summary>
        public override double? GetResolvedEnthalpyFlow()
        {
            double? retVal = base.GetResolvedEnthalpyFlow();

            if (retVal != null)
                return base.GetResolvedEnthalpyFlow();

            if (Substreams != null && Substreams.Length > 0)
            {
                double newRetVal = 0.0;
                for (int substreamIndex = 0; substreamIndex < Substreams.Length; substreamIndex++)
                {
                    AdbSubstream substream = Substreams.ValueAtLocation(substreamIndex);
                    if (substream != null)
                    {
                        retVal = substream.GetResolvedEnthalpyFlow();
                        if (retVal == null)
                        {
                            return retVal;
                        }
                    }
                    else
                    {
                        retVal = null;
                        return retVal;
                    }
                    // The substream getter is called a second time here, so it must return the
                    // same non-null value it gave in the check above.
                    newRetVal += substream.GetResolvedEnthalpyFlow().Value;
                }
                retVal = newRetVal;
            }
            return retVal;
        }

        /// <summary>
        /// Summed like GetResolvedEnthalpyFlow: for example, 2 and 3 mol give 5, and any missing
        /// entry or value gives null.
        /// </summary>
        public override double? GetResolvedMolarFlow()
        {
            double? retVal = base.GetResolvedMolarFlow();

            if (retVal != null)
                return base.GetResolvedMolarFlow();

            if (Substreams != null && Substreams.Length > 0)
            {
                double newRetVal = 0.0;
                for (int substreamIndex = 0; substreamIndex < Substreams.Length; substreamIndex++)
                {
                    AdbSubstream substream = Substreams.ValueAtLocation(substreamIndex);
                    if (substream != null)
                    {
                        retVal = substream.GetResolvedMolarFlow();
                        if (retVal == null)
                        {
                            return retVal;
                        }
                    }
                    else
                    {
                        retVal = null;
                        return retVal;
                    }
                    newRetVal += substream.GetResolvedMolarFlow().Value;
                }
                retVal = newRetVal;
            }
            return retVal;
        }

        /// <summary>
        /// Summed like GetResolvedEnthalpyFlow, with the same all-or-nothing rule for missing
        /// values.
        /// </summary>
        public override double? GetResolvedMassFlow()
        {
            double? retVal = base.GetResolvedMassFlow();

            if (retVal != null)
                return base.GetResolvedMassFlow();

            if (Substreams != null && Substreams.Length > 0)
            {
                double newRetVal = 0.0;
                for (int substreamIndex = 0; substreamIndex < Substreams.Length; substreamIndex++)
                {
                    AdbSubstream substream = Substreams.ValueAtLocation(substreamIndex);
                    if (substream != null)
                    {
                        retVal = substream.GetResolvedMassFlow();
                        if (retVal == null)
                        {
                            return retVal;
                        }
                    }
                    else
                    {
                        retVal = null;
                        return retVal;
                    }
                    newRetVal += substream.GetResolvedMassFlow().Value;
                }
                retVal = newRetVal;
            }
            return retVal;
        }

        /// <summary>
        /// Density is not added across substreams; only a lone substream supplies it.
        /// </summary>
        public override double? GetResolvedMolarDensity()
        {
            double? retVal = base.GetResolvedMolarDensity();

            if (retVal != null)
                return base.GetResolvedMolarDensity();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMolarDensity();
                }
            }
            retVal = null;
            return retVal;
        }

        /// <summary>
        /// Same single-substream fallback as molar density.
        /// </summary>
        public override double? GetResolvedMassDensity()
        {
            double? retVal = base.GetResolvedMassDensity();

            if (retVal != null)
                return base.GetResolvedMassDensity();

            if (Substreams != null && Substreams.Length == 1)
            {
                AdbSubstream substream = Substreams.ValueAtLocation(0);
                if (substream != null)
                {
                    return substream.GetResolvedMassDensity();
                }
            }
            retVal = null;
            return retVal;
        }


		/// <summary>
		/// Every stream reports itself exempt, whatever its state.
		/// </summary>
		public override bool ExemptFromBlockStreamPurge
		{
			get 
			{
				return true;
			}
		}

        /// <summary>
        /// Behaves as DeleteSelectedOutput with mask 3. ExemptFlowsheetObjects runs first, and then
        /// the parent is marked reachable and this stream unreachable, so those flags are in place
        /// when DeleteAllOutput runs.
        /// </summary>
        [AdbMethodIdent("0EBA1DA8-0DCC-49DA-B434-C7B7E97CFA54")]
        public void DeleteOutput()
        {
            Top.ExemptFlowsheetObjects();
            if (Parent != null)
            {
                Parent.Reachable = true;
            }
            Reachable = false;
            DeleteAllOutput(3);
        }

		/// <summary>
		/// The mask is passed unchanged to DeleteAllOutput; only the steps before it are shared
		/// with DeleteOutput.
		/// </summary>
		[AdbMethodIdent("E8B69B7C-2C42-4656-B27C-4877D0188164")]
		public void DeleteSelectedOutput(int mask)
		{
			Top.ExemptFlowsheetObjects();
			if (Parent != null)
			{
				Parent.Reachable = true;
			}
			Reachable = false;
			DeleteAllOutput(mask);
		}

        /// <summary>
        /// Only clears this stream's Reachable flag; it calls nothing on Top and does not touch
        /// Parent.
        /// </summary>
        public void DeExempt()
        {
            Reachable = false;
        }

        /// <summary>
        /// Returns true at the first non-null substream whose Accumulation is set. It returns false
        /// when there are no substreams or none has accumulation, so the result is never null
        /// despite the nullable type.
        /// </summary>
        public virtual bool? GetHasAccumulativeData()
	    {
			if (this.Substreams != null && this.Substreams.Length > 0)
			{
				for (int i = 0; i < this.Substreams.Length; i++)
				{
					AdbSubstream adbSubstream = this.Substreams.ValueAtLocation(i);
					if (adbSubstream != null)
					{
						if (adbSubstream.Accumulation != null)
						{
							return true;
						}
					}
				}
			}
			return false;
	    }
    }
}
