using System;
using System.Xml;
using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// The view behind a per-component array of a substream that is never stored: each value is
    /// computed from the substream when it is read, per component of a fraction array.
    /// </summary>
    public abstract class OverrideComponentArray : IAdbBaseObject
    {
        /// <summary>
        /// The substream the values are computed from.
        /// </summary>
        protected readonly AdbSubstream _substream;

        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        protected OverrideComponentArray(AdbSubstream substream)
        {
            _substream = substream;
        }

        /// <summary>
        /// The fraction array whose components the view lists.
        /// </summary>
        protected abstract AdbBaseArray<AdbComponent, double> Fractions { get; }

        /// <summary>
        /// The value of component c, whose fraction is fraction; null when an input is missing.
        /// </summary>
        protected abstract double? Compute(AdbComponent c, double fraction);

        /// <summary>
        /// The fraction of component c in fractions, or null.
        /// </summary>
        protected static double? FractionOf(AdbBaseArray<AdbComponent, double> fractions, AdbComponent c)
        {
            int index = fractions == null ? -1 : fractions.FindID(c);
            return index == -1 ? (double?)null : fractions.ValueAtLocation(index);
        }

        /// <summary>
        /// Answers ValueAt(component or its ID), ValueAtLocation(i), IDAtLocation(i), FindID(component) and the count.
        /// </summary>
        public object ExecuteMethod(object[] id, int currentIndex, object[] arguments)
        {
            object returnValue = null;
            AdbBaseArray<AdbComponent, double> fractions = Fractions;
            if (currentIndex == (id.Length - 1) && fractions != null)
            {
                string method = ((string)id[currentIndex]).ToUpper();
                if (method.Equals("26963576-2743-4DB7-8E48-1FD1949371B4"))
                {
                    int index = fractions.FindID(AdbSubstream.GetComponent(_substream.Top, arguments[0]));
                    returnValue = index == -1 ? null : ValueAtLocation(fractions, index);
                }
                else if (method.Equals("80563A90-3D33-4162-8855-8635B0DB8FD7"))
                {
                    int index = (int)arguments[0];
                    returnValue = index < fractions.Length ? ValueAtLocation(fractions, index) : null;
                }
                else if (method.Equals("78ED98C2-1AE5-4AD1-821F-DF074C713721"))
                {
                    returnValue = fractions.IDAtLocation((int)arguments[0]);
                }
                else if (method.Equals("C1629C0C-6140-4BDB-90A0-EA287548449E"))
                {
                    returnValue = fractions.FindID(AdbSubstream.GetComponent(_substream.Top, arguments[0]));
                }
                else if (method.Equals("9C5CDE8A-02AC-4CA7-8E30-7FF416471742"))
                {
                    returnValue = fractions.Length;
                }
            }
            return returnValue;
        }

        private object ValueAtLocation(AdbBaseArray<AdbComponent, double> fractions, int index)
        {
            return Compute(fractions.IDAtLocation(index), fractions.ValueAtLocation(index));
        }

        /// <summary>
        /// Refused: the values are computed.
        /// </summary>
        public object Value(object[] id, int currentIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refused: the values are computed.
        /// </summary>
        public void SetValue(object[] id, int currentIndex, object newValue)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refused: the values are computed.
        /// </summary>
        public void RestoreValue(object[] id, int currentIndex, object newValue)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Nothing is read: the values are computed.
        /// </summary>
        public void SetValue(XmlReader reader, AdbGuidCache guidCache)
        {
        }

        /// <summary>
        /// Nothing is written: the values are computed.
        /// </summary>
        public string OutputString(AdbGuidCache guidCache)
        {
            return null;
        }

        /// <summary>
        /// Nothing to visit.
        /// </summary>
        public void Traverse()
        {
        }

        /// <summary>
        /// No output is held.
        /// </summary>
        public bool DeleteAllOutput(int mask = 0x3)
        {
            return true;
        }
    }

    /// <summary>
    /// MolarComponentFlows = MoleFractions[c] x GetResolvedMolarFlow()
    /// </summary>
    public class OverrideMolarComponentFlows : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideMolarComponentFlows(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The mole fractions.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.MoleFractions; }
        }

        /// <summary>
        /// The fraction times the molar flow.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            return fraction * _substream.GetResolvedMolarFlow();
        }
    }

    /// <summary>
    /// MassComponentFlows = MassFractions[c] x GetResolvedMassFlow()
    /// </summary>
    public class OverrideMassComponentFlows : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideMassComponentFlows(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The mass fractions.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.MassFractions; }
        }

        /// <summary>
        /// The fraction times the mass flow.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            return fraction * _substream.GetResolvedMassFlow();
        }
    }

    /// <summary>
    /// MolarComponentCylceFlows = MoleFractions[c] x GetMolarFlowPerCycle()
    /// </summary>
    public class OverrideMolarComponentCylceFlows : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideMolarComponentCylceFlows(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The mole fractions.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.MoleFractions; }
        }

        /// <summary>
        /// The fraction times the molar flow per cycle.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            return fraction * _substream.GetMolarFlowPerCycle();
        }
    }

    /// <summary>
    /// MassComponentCycleFlows = MassFractions[c] x GetMassFlowPerCycle()
    /// </summary>
    public class OverrideMassComponentCycleFlows : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideMassComponentCycleFlows(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The mass fractions.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.MassFractions; }
        }

        /// <summary>
        /// The fraction times the mass flow per cycle.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            return fraction * _substream.GetMassFlowPerCycle();
        }
    }

    /// <summary>
    /// MoleCompFlowRatesDuringOper = MoleFractions[c] x GetMolarFlowRateDuringOperations()
    /// </summary>
    public class OverrideMoleCompFlowRatesDuringOper : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideMoleCompFlowRatesDuringOper(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The mole fractions.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.MoleFractions; }
        }

        /// <summary>
        /// The fraction times the molar flow rate during operations.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            return fraction * _substream.GetMolarFlowRateDuringOperations();
        }
    }

    /// <summary>
    /// MassCompFlowRatesDuringOper = MassFractions[c] x GetMassFlowrateDuringOperations()
    /// </summary>
    public class OverrideMassCompFlowRatesDuringOper : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideMassCompFlowRatesDuringOper(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The mass fractions.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.MassFractions; }
        }

        /// <summary>
        /// The fraction times the mass flow rate during operations.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            return fraction * _substream.GetMassFlowrateDuringOperations();
        }
    }

    /// <summary>
    /// IdealLiqVolComponentFlowPerCycle = IdealLiqVolComponentFlow[c] x CycleTime / NumberOfTrains
    /// </summary>
    public class OverrideIdealLiqVolComponentFlowPerCycle : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideIdealLiqVolComponentFlowPerCycle(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The ideal liquid volume flows of the components.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.IdealLiqVolComponentFlow; }
        }

        /// <summary>
        /// The component's flow times the cycle time, per train.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            if (_substream.NumberOfTrains == 0)
            {
                return null;
            }
            return fraction * _substream.CycleTime / _substream.NumberOfTrains;
        }
    }

    /// <summary>
    /// IdealLiqVolComponentFlowDuringOper = IdealLiqVolComponentFlowPerCycle[c] / OperationTime
    /// </summary>
    public class OverrideIdealLiqVolComponentFlowDuringOper : OverrideIdealLiqVolComponentFlowPerCycle
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideIdealLiqVolComponentFlowDuringOper(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The component's flow per cycle over the operation time.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            if (_substream.OperationTime == 0.0)
            {
                return null;
            }
            return base.Compute(c, fraction) / _substream.OperationTime;
        }
    }

    /// <summary>
    /// MolecularWeightComponents = MolecularWeight x MassFractions[c] / MoleFractions[c]
    /// </summary>
    public class OverrideMolecularWeightComponents : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideMolecularWeightComponents(AdbSubstream substream) : base(substream)
        {
        }

        /// <summary>
        /// The mole fractions.
        /// </summary>
        protected override AdbBaseArray<AdbComponent, double> Fractions
        {
            get { return _substream.MoleFractions; }
        }

        /// <summary>
        /// The molecular weight times the component's mass fraction over its mole fraction.
        /// </summary>
        protected override double? Compute(AdbComponent c, double fraction)
        {
            if (fraction == 0.0)
            {
                return null;
            }
            return _substream.MolecularWeight * FractionOf(_substream.MassFractions, c) / fraction;
        }
    }
}
