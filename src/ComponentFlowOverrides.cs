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
        /// The substream itself is held, so each read reflects its state at that moment.
        /// </summary>
        private readonly AdbSubstream _substream;
        private readonly Func<AdbSubstream, AdbBaseArray<AdbComponent, double>> _fractions;
        /// <summary>
        /// A null from compute passes straight to the caller; lifted arithmetic on double? keeps
        /// null, so one missing input makes the value null.
        /// </summary>
        private readonly Func<AdbSubstream, AdbComponent, double, double?> _compute;

        /// <summary>
        /// Creates the view of substream: fractions gives the array whose components the view lists,
        /// compute the value of a component from its fraction (null when an input is missing).
        /// </summary>
        protected OverrideComponentArray(AdbSubstream substream, Func<AdbSubstream, AdbBaseArray<AdbComponent, double>> fractions, Func<AdbSubstream, AdbComponent, double, double?> compute)
        {
            _substream = substream;
            _fractions = fractions;
            _compute = compute;
        }

        /// <summary>
        /// The fraction of component c in fractions, or null.
        /// </summary>
        protected static double? FractionOf(AdbBaseArray<AdbComponent, double> fractions, AdbComponent c)
        {
            // A null array or a component missing from it gives null, which then makes the whole
            // product null.
            int index = fractions == null ? -1 : fractions.FindID(c);
            return index == -1 ? null : fractions.ValueAtLocation(index);
        }

        /// <summary>
        /// A flow times the cycle time, per train; null without trains.
        /// </summary>
        protected static double? PerCycle(AdbSubstream s, double flow)
        {
            // Zero trains gives null instead of a division by zero. Example: flow 10, CycleTime 2
            // and 4 trains give 10 x 2 / 4 = 5.
            return s.NumberOfTrains == 0 ? null : flow * s.CycleTime / s.NumberOfTrains;
        }

        /// <summary>
        /// Answers ValueAt(component or its ID), ValueAtLocation(i), IDAtLocation(i), FindID(component) and the count.
        /// </summary>
        public object ExecuteMethod(object[] id, int currentIndex, object[] arguments)
        {
            object returnValue = null;
            // The fraction array is fetched on every call, so the view follows the substream's
            // current components; with no array every method answers null.
            AdbBaseArray<AdbComponent, double> fractions = _fractions(_substream);
            if (currentIndex == (id.Length - 1) && fractions != null)
            {
                // The method ident is upper-cased before the compare, so idents in any letter case
                // match the upper-case constants.
                string method = ((string)id[currentIndex]).ToUpper();
                if (method.Equals("26963576-2743-4DB7-8E48-1FD1949371B4"))
                {
                    // arguments[0] may be the component or its ID; an unknown one yields null
                    // rather than a value at index -1.
                    int index = fractions.FindID(AdbSubstream.GetComponent(_substream.Top, arguments[0]));
                    returnValue = index == -1 ? null : ValueAtLocation(fractions, index);
                }
                else if (method.Equals("80563A90-3D33-4162-8855-8635B0DB8FD7"))
                {
                    // arguments[0] must be a boxed int; the cast throws for any other type.
                    int index = (int)arguments[0];
                    // An index at or past the end yields null rather than an exception.
                    returnValue = index < fractions.Length ? ValueAtLocation(fractions, index) : null;
                }
                else if (method.Equals("78ED98C2-1AE5-4AD1-821F-DF074C713721"))
                {
                    returnValue = fractions.IDAtLocation((int)arguments[0]);
                }
                else if (method.Equals("C1629C0C-6140-4BDB-90A0-EA287548449E"))
                {
                    // Answers -1 for a component not in the fraction array.
                    returnValue = fractions.FindID(AdbSubstream.GetComponent(_substream.Top, arguments[0]));
                }
                else if (method.Equals("9C5CDE8A-02AC-4CA7-8E30-7FF416471742"))
                {
                    // The count is that of the fraction array, since the view stores nothing
                    // itself.
                    returnValue = fractions.Length;
                }
            }
            return returnValue;
        }

        private object ValueAtLocation(AdbBaseArray<AdbComponent, double> fractions, int index)
        {
            // The component and its fraction are read at the same index of one array, so compute
            // always gets a matching pair.
            return _compute(_substream, fractions.IDAtLocation(index), fractions.ValueAtLocation(index));
        }

        /// <summary>
        /// Refused: the values are computed.
        /// </summary>
        public object Value(object[] id, int currentIndex)
        {
            // Reads go through ExecuteMethod only; a plain Value call on this view throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refused: the values are computed.
        /// </summary>
        public void SetValue(object[] id, int currentIndex, object newValue)
        {
            // Computed values cannot be written; any write throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refused: the values are computed.
        /// </summary>
        public void RestoreValue(object[] id, int currentIndex, object newValue)
        {
            // Restoring is refused in the same way as writing.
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
            // Null means nothing is written to file for this view; its values come back by being
            // computed again after a read.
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
            // Deleting output always succeeds, as nothing is held.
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
        public OverrideMolarComponentFlows(AdbSubstream substream)
            : base(substream, s => s.MoleFractions, (s, c, fraction) => fraction * s.GetResolvedMolarFlow())
        {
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
        public OverrideMassComponentFlows(AdbSubstream substream)
            : base(substream, s => s.MassFractions, (s, c, fraction) => fraction * s.GetResolvedMassFlow())
        {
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
        public OverrideMolarComponentCylceFlows(AdbSubstream substream)
            : base(substream, s => s.MoleFractions, (s, c, fraction) => fraction * s.GetMolarFlowPerCycle())
        {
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
        public OverrideMassComponentCycleFlows(AdbSubstream substream)
            : base(substream, s => s.MassFractions, (s, c, fraction) => fraction * s.GetMassFlowPerCycle())
        {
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
        public OverrideMoleCompFlowRatesDuringOper(AdbSubstream substream)
            : base(substream, s => s.MoleFractions, (s, c, fraction) => fraction * s.GetMolarFlowRateDuringOperations())
        {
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
        public OverrideMassCompFlowRatesDuringOper(AdbSubstream substream)
            : base(substream, s => s.MassFractions, (s, c, fraction) => fraction * s.GetMassFlowrateDuringOperations())
        {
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
        public OverrideIdealLiqVolComponentFlowPerCycle(AdbSubstream substream)
            : base(substream, s => s.IdealLiqVolComponentFlow, (s, c, fraction) => PerCycle(s, fraction))
        {
        }
    }

    /// <summary>
    /// IdealLiqVolComponentFlowDuringOper = IdealLiqVolComponentFlowPerCycle[c] / OperationTime
    /// </summary>
    public class OverrideIdealLiqVolComponentFlowDuringOper : OverrideComponentArray
    {
        /// <summary>
        /// Creates the view of substream.
        /// </summary>
        public OverrideIdealLiqVolComponentFlowDuringOper(AdbSubstream substream)
            : base(substream, s => s.IdealLiqVolComponentFlow, (s, c, fraction) => s.OperationTime == 0.0 ? null : PerCycle(s, fraction) / s.OperationTime)
        {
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
        public OverrideMolecularWeightComponents(AdbSubstream substream)
            : base(substream, s => s.MoleFractions, (s, c, fraction) => fraction == 0.0 ? null : s.MolecularWeight * FractionOf(s.MassFractions, c) / fraction)
        {
        }
    }
}
