/*
 * Runs xUnit tests of the data model, each building records by hand on a fresh top from NewTop,
 * which holds a top record and the components WATER and METHANE. The tests cover flowsheet
 * editing, path lookup, deleting orphans, resolving stream values and per-cycle flows, XML state
 * and the property holder. Array operations that have no typed member are reached through Call,
 * which hands a field ident and a method ident to ExecutePath. No test shares records with
 * another; M3 sets static logging state and resets it in a finally block so later tests do not see
 * it.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Belnelia.Adb.AdbConfigOptions;
using BelneLia.Adb.CsLayer;
using Xunit;
using static BelneLia.Adb.DataModel.Tests.Host;

namespace BelneLia.Adb.DataModel.Tests
{
    /// <summary>
    /// The data-model jobs M1..M15 of JOBS.md, with records built as the host builds them.
    /// </summary>
    public class DataModelTests
    {
        /// <summary>
        /// Method idents passed as the second path element by Call; the tests rely on these names
        /// to pick the array operation they check.
        /// </summary>
        private const string ValueAt = "26963576-2743-4DB7-8E48-1FD1949371B4";
        private const string ValueAtLocation = "80563A90-3D33-4162-8855-8635B0DB8FD7";
        private const string IdAtLocation = "78ED98C2-1AE5-4AD1-821F-DF074C713721";
        private const string FindId = "C1629C0C-6140-4BDB-90A0-EA287548449E";
        private const string Count = "9C5CDE8A-02AC-4CA7-8E30-7FF416471742";
        private const string PropertyArray = "B604BBC7-C614-4D3B-A770-B8E207D5CD83";

        /// <summary>
        /// Builds the two-element path { field, method } and lets the record's ExecutePath dispatch
        /// it, passing args to the chosen method, so override arrays can be tested without a typed
        /// member for each operation.
        /// </summary>
        private static object Call(AdbBase record, string field, string method, params object[] args)
        {
            return record.ExecutePath(new object[] { field, method }, args);
        }

        /// <summary>
        /// A concrete type derived from AdbProjectEquipment, so M8 can add project equipment blocks
        /// that RemoveEquipmentBlocks must find.
        /// </summary>
        private class Equipment : AdbProjectEquipment
        {
            public Equipment(AdbTop top) : base(top)
            {
            }
        }

        [Fact]
        public void M1_BuildAndEditFlowsheet()
        {
            AdbTop top = NewTop();
            var fs = new AdbFlowsheet(top);
            AdbBlock b1 = new AdbBlock(top), b2 = new AdbBlock(top), b3 = new AdbBlock(top);
            AdbStream s1 = new AdbStream(top), s2 = new AdbStream(top);
            fs.AddBlock(b1, "B1");
            fs.AddBlock(b2, "B2");
            fs.AddBlock(b3, "B3");
            fs.AddStream(s1, "S1");
            fs.AddStream(s2, "S2");
            // Only S2 is wired, from B2's outlet to B3's inlet, so that removing S2 later has
            // connections to tear down.
            Connect(s2, b2, b3);
            Assert.Equal("B1,B2,B3", Keys(fs.Blocks));
            Assert.Same(fs, s1.Parent);
            Assert.Equal("S2", s2.ID);

            // After the rename the keys read B2,B3,B9, so the block array keeps its keys sorted
            // rather than in insertion order.
            fs.RenameBlock(b1, "B9");
            Assert.Equal("B2,B3,B9", Keys(fs.Blocks));
            Assert.Equal("B9", b1.ID);

            // A stream of another flowsheet is left alone.
            var other = new AdbFlowsheet(top);
            var x = new AdbStream(top);
            other.AddStream(x, "X");
            // X belongs to another flowsheet, so this call must leave fs.Streams as it was.
            fs.RemoveStream(x);
            Assert.Equal("S1,S2", Keys(fs.Streams));

            // Removing a connected stream also removes its outlet and inlet entries on the blocks,
            // clears its Source and drops it from the top's RecordMap.
            fs.RemoveStream(s2);
            Assert.Equal("S1", Keys(fs.Streams));
            Assert.Equal(0, b2.Outlets.Length);
            Assert.Equal(0, b3.Inlets.Length);
            Assert.Null(s2.Source);
            Assert.Null(top.RecordMap[s2.MyGuid]);

            // A removed block is also dropped from RecordMap.
            fs.RemoveBlock(b3);
            Assert.Equal("B2,B9", Keys(fs.Blocks));
            Assert.Null(top.RecordMap[b3.MyGuid]);

            var c1 = new AdbController(top);
            fs.AddController(c1, "C1");
            Assert.Same(fs, c1.Parent);
            fs.RemoveController(c1);
            Assert.Equal(0, fs.Controllers.Length);

            fs.DefineToEONameMap = new AdbBaseArray<string, string>(top, fs);
            fs.DefineToEONameMap.Append("D1", "EO1");
            // An unknown key is ignored; only D1 removes an entry, leaving the map empty.
            fs.RemoveDefineToEONameMap("NOPE");
            fs.RemoveDefineToEONameMap("D1");
            Assert.Equal(0, fs.DefineToEONameMap.Length);
        }

        [Fact]
        public void M2_FindRecordsByPathAndFullPaths()
        {
            AdbTop top = NewTop();
            var fs = new AdbFlowsheet(top);
            var h1 = new AdbBlock(top);
            fs.AddBlock(h1, "H1");
            // H1 gets a sub-flowsheet "Simulation", and paths such as H1.B2 walk from a block of
            // fs into it.
            AdbFlowsheet sub = AddSubFlowsheet(h1);
            var b2 = new AdbBlock(top);
            var s2 = new AdbStream(top);
            var c2 = new AdbController(top);
            sub.AddBlock(b2, "B2");
            sub.AddStream(s2, "S2");
            sub.AddController(c2, "C2");

            Assert.Same(b2, fs.SimulationBlockFromPath("H1.B2"));
            Assert.Same(c2, fs.SimulationControllerFromPath("H1.C2"));
            // ParsePath takes a path with a leading dot; the guid lookup matches the one built
            // from the plain parts below.
            Assert.Equal(s2.RecordGuid(), fs.GetStreamGuid(AdbTopRecord.ParsePath(".H1.S2"), 0));
            Assert.Equal(b2.RecordGuid(), fs.GetBlockGuid(new[] { "H1", "B2" }, 0));
            Assert.Null(fs.SimulationBlockFromPath("NOPE.B2"));
            Assert.Null(fs.GetStreamGuid(new[] { "H1", "NOPE" }, 0));

            Assert.Equal("H1", h1.FullPath("."));
            Assert.Equal("H1.B2", b2.FullPath("."));
            Assert.Equal("H1.S2", s2.FullPath("."));

            // The test never adds a sensitivity, yet the lookup returns one that sub then holds
            // under SENS, so this lookup creates the missing record.
            AdbSensitivity sensitivity = fs.SensitivityFromPath("H1.SENS");
            Assert.NotNull(sensitivity);
            Assert.Same(sensitivity, sub.Sensitivity.ValueAt("SENS"));

            // A path through a missing block, or a flowsheet without controllers, finds nothing.
            Assert.Null(fs.SensitivityFromPath("NOPE.SENS"));
            Assert.Null(new AdbFlowsheet(top).SimulationControllerFromPath("C1"));
        }

        [Fact]
        public void M3_SaveFlowsheetObjectsAndDeleteOrphans()
        {
            AdbTop top = NewTop();
            // The orphan log is read back from this temp file, so the lines asserted below come
            // from DeleteUnusedObjects writing to top._filename.
            top._filename = Path.GetTempFileName();
            var fs = new AdbFlowsheet(top) { FlowsheetName = "MAIN" };
            AdbBlock k1 = new AdbBlock(top), k2 = new AdbBlock(top);
            AdbStream t1 = new AdbStream(top), t2 = new AdbStream(top);
            fs.AddBlock(k1, "K1");
            fs.AddBlock(k2, "K2");
            fs.AddStream(t1, "T1");
            fs.AddStream(t2, "T2");
            var cc1 = new AdbController(top);
            fs.AddController(cc1, "CC1");
            var ahCase = new AdbAhCase(top);
            ahCase.FluidPackages = new AdbBaseArray<string, AdbAhFluidPackage>(top, ahCase);
            AdbAhFluidPackage fp1 = new AdbAhFluidPackage(top), fp2 = new AdbAhFluidPackage(top);
            ahCase.FluidPackages.Append("FP1", fp1);
            ahCase.FluidPackages.Append("FP2", fp2);
            ((AdbTopRecord)top.TopRecord()).Case = ahCase;

            // A static flag turns on orphan logging; the finally block clears it and the debug log
            // path so other tests are not affected.
            AdbTopRecord.ShouldWriteDeletedOrphans = true;
            try
            {
                // SaveObjects records every flowsheet object as saved; each RemoveSavedObject
                // below takes one off that list, so only objects still listed count as unused.
                fs.SaveObjects();
                // A string that is not a known guid changes nothing.
                fs.RemoveSavedObject("not-a-guid");
                foreach (AdbBase kept in new AdbBase[] { k1, t1, cc1, fp1 })
                {
                    fs.RemoveSavedObject(kept.RecordGuid());
                }
                // K2, T2 and FP2 are still listed and are deleted and logged; CC1 was taken off
                // the list, so the controllers stay as they are.
                fs.DeleteUnusedObjects("Case 1");
            }
            finally
            {
                AdbTopRecord.ShouldWriteDeletedOrphans = false;
                DebugLog.PathToFile = null;
            }

            Assert.Equal("K1", Keys(fs.Blocks));
            Assert.Equal("T1", Keys(fs.Streams));
            Assert.Equal("CC1", Keys(fs.Controllers));
            Assert.Equal("FP1", Keys(ahCase.FluidPackages));
            Assert.Null(top.RecordMap[fp2.MyGuid]);
            string log = File.ReadAllText(top._filename);
            File.Delete(top._filename);
            // Block and stream lines end with the flowsheet name, taken from FlowsheetName MAIN.
            Assert.Contains("Removed Orphan AdbBlock: \"K2\" " + k2.MyGuid + " AdbFlowsheet.Blocks fs = MAIN", log);
            Assert.Contains("Removed Orphan AdbStream: \"T2\" " + t2.MyGuid + " AdbFlowsheet.Streams fs = MAIN", log);
            // The fluid package line ends right after the array name, with no flowsheet suffix.
            Assert.Contains("Removed Orphan AdbAhFluidPackage: \"FP2\" " + fp2.MyGuid + " AdbAhCase.FluidPackages" + Environment.NewLine, log);
            // Exactly three lines: one per orphan and nothing else.
            Assert.Equal(3, log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void M4_ResolveStreamAndSubstreamProperties()
        {
            AdbTop top = NewTop();
            var stream = new AdbStream(top);
            var mixed = new AdbSubstream(top) { Temperature = 300, MassFlow = 10, MolecularWeight = 20, MassEnthalpy = -1000, VaporFraction = 0.25 };
            var solid = new AdbSubstream(top) { Temperature = 300, MassFlow = 2, MassEnthalpy = -500 };
            stream.Substreams = new AdbBaseArray<string, AdbSubstream>(top, stream);
            stream.ArrayAppend(AdbStream.SubstreamsIdent, "MIXED", mixed);
            stream.ArrayAppend(AdbStream.SubstreamsIdent, "CISOLID", solid);

            // Both substreams are at 300, so the stream's temperature is that shared value.
            Assert.Equal(300, stream.GetResolvedTemperature());
            // Mass flows add up: 10 + 2 = 12.
            Assert.Equal(12, stream.GetResolvedMassFlow());
            // The solid has no molecular weight yet, so no molar flow can be formed for it and the
            // sum is null.
            Assert.Null(stream.GetResolvedMolarFlow());
            // Enthalpy flow is the sum of mass enthalpy times mass flow: -1000 × 10 + -500 × 2 =
            // -11000.
            Assert.Equal(-11000, stream.GetResolvedEnthalpyFlow());
            Assert.Null(stream.GetResolvedMolarVaporFraction());
            Assert.Equal("Missing", stream.GetPhaseString());
            Assert.Equal("Mixed", mixed.GetPhaseString());
            // Molar enthalpy is mass enthalpy times molecular weight: -1000 × 20 = -20000.
            Assert.Equal(-20000, mixed.GetResolvedMolarEnthalpy());

            solid.SetScalarValue(AdbSubstream.MolecularWeightIdent, 50.0);
            // With both weights known: 10 / 20 + 2 / 50 = 0.5 + 0.04 = 0.54.
            Assert.Equal(0.54, stream.GetResolvedMolarFlow().Value, 12);
            solid.Temperature = 310;
            // The substreams now disagree (300 against 310), so no single temperature resolves.
            Assert.Null(stream.GetResolvedTemperature());
            // An unknown first substream disagrees with a known later one, as in the reverse order.
            mixed.Temperature = null;
            solid.Pressure = 101325;
            Assert.Null(stream.GetResolvedTemperature());
            // Only the solid has a pressure; an unset value on the first substream still counts as
            // disagreeing.
            Assert.Null(stream.GetResolvedPressure());

            mixed.MolecularWeight = 0;
            // A zero molecular weight gives null rather than a division by zero.
            Assert.Null(mixed.GetResolvedMolarFlow());
            mixed.Vapor = new AdbPhase(top) { Pressure = 101325 };
            // The substream has no pressure of its own, so it takes the pressure of its vapor
            // phase.
            Assert.Equal(101325, mixed.GetResolvedPressure());
        }

        [Fact]
        public void M5_BatchAndCycleFlowsOfSubstream()
        {
            var sub = new AdbSubstream(NewTop()) { MassFlow = 10, MolecularWeight = 20, VolumetricFlow = 0.01, MassEnthalpy = -1000, CycleTime = 3600, NumberOfTrains = 2, OperationTime = 1800 };

            // Molar flow is 10 / 20 = 0.5, times cycle time over trains 3600 / 2 gives 900.
            Assert.Equal(900, sub.GetMolarFlowPerCycle());
            // 10 × 3600 / 2 = 18000.
            Assert.Equal(18000, sub.GetMassFlowPerCycle());
            // 0.01 × 3600 / 2 = 18; the method name is spelled Cyle as declared.
            Assert.Equal(18, sub.GetVolumeFlowPerCyle().Value, 12);
            // Mass enthalpy times mass per cycle: -1000 × 18000 = -1.8e7.
            Assert.Equal(-1.8e7, sub.GetEnthalpyFlowPerCycle());
            // Per-cycle amounts divided by operation time: 18000 / 1800 = 10 and 900 / 1800 = 0.5.
            Assert.Equal(10, sub.GetMassFlowrateDuringOperations());
            Assert.Equal(0.5, sub.GetMolarFlowRateDuringOperations());

            // Zero trains gives null for the per-cycle values and the values derived from them,
            // not a division by zero.
            sub.NumberOfTrains = 0;
            Assert.Null(sub.GetMassFlowPerCycle());
            Assert.Null(sub.GetMolarFlowRateDuringOperations());
        }

        [Fact]
        public void M6_SetSubstreamStateFromXml()
        {
            AdbTop top = NewTop();
            // Only Vapor and Liquid1 exist, so VP fractions can land only in the vapor phase.
            var sub = new AdbSubstream(top) { Vapor = new AdbPhase(top), Liquid1 = new AdbPhase(top) };
            int notified = 0;
            // Counts ArraySetValueAt events raised while the XML is applied.
            top.ArraySetValueAt += (record, ident, index, value) => notified++;
            string xml = "<State><Temperature v=\"350.5\"/><MassFlow v=\"12.5\"/><MolecularWeight v=\"18.015\"/><FlowBasis v=\"2\"/>"
                + "<MoleFractions><C id=\"WATER\" v=\"0.6\" VP=\"0.9\"/><C id=\"XYZ\" v=\"0.1\"/><C id=\"METHANE\" v=\"0.4\" VP=\"0.1\"/></MoleFractions>"
                + "<DutyProfile id=\"300\" v=\"1000\"/></State>";

            // Components are resolved through the top record's list, so XYZ, which that list
            // lacks, is skipped.
            sub.SetStateVariables(xml, ((AdbTopRecord)top.TopRecord()).ComponentList);

            Assert.Equal(350.5, sub.Temperature);
            Assert.Equal(18.015, sub.MolecularWeight);
            Assert.Equal(2, sub.FlowBasis);
            // Fractions keep the order of the XML without XYZ: WATER at 0, METHANE at 1.
            Assert.Equal("WATER,METHANE", string.Join(",", sub.MoleFractions.IDAtLocation(0).ID, sub.MoleFractions.IDAtLocation(1).ID));
            Assert.Equal(0.4, sub.MoleFractions.ValueAt(Component(top, "METHANE")));
            // No mass fractions appear in the XML, so that array stays empty.
            Assert.Equal(0, sub.MassFractions.Length);
            Assert.Equal(1000, sub.DutyProfile.ValueAt(300));
            // VP attributes become the vapor phase's mole fractions: METHANE at location 1 gets
            // 0.1.
            Assert.Equal(0.1, sub.Vapor.MoleFractions.ValueAtLocation(1));
            Assert.Equal(0, sub.Liquid1.MoleFractions.Length);
            // Setting the state raises the event exactly twice.
            Assert.Equal(2, notified);
            // The molar flow follows from the XML values: 12.5 / 18.015 ≈ 0.69386622259.
            Assert.Equal(0.69386622259, sub.GetResolvedMolarFlow().Value, 10);
        }

        [Fact]
        public void M7_PurgeOutputAndExemptObjects()
        {
            AdbTop top = NewTop();
            var fs = new AdbFlowsheet(top);
            var b1 = new AdbBlock(top);
            fs.AddBlock(b1, "B1");
            AdbStream s1 = new AdbStream(top), s2 = new AdbStream(top);
            fs.AddStream(s1, "S1");
            fs.AddStream(s2, "S2");
            // Both streams leave B1 and go nowhere, so only B1's outlets hold them.
            Connect(s1, b1, null);
            Connect(s2, b1, null);
            foreach (AdbStream s in new[] { s1, s2 })
            {
                var holder = new AdbPropertyHolder(top, null);
                holder.StoreProperty("A", "", 1.0);
                holder.StoreProperty("B", "", 2.0);
                s.SetScalarValue(AdbStream.PropertiesIdent, holder);
            }
            var mixed = new AdbSubstream(top);
            s1.Substreams = new AdbBaseArray<string, AdbSubstream>(top, s1);
            s1.Substreams.Append("MIXED", mixed);
            mixed.ComponentAttributes = new AdbBaseArray<string, AdbPropertyHolder>(top, mixed);
            mixed.ComponentAttributes.Append("WATER", new AdbPropertyHolder(top, null));
            mixed.ComponentAttributes.ValueAt("WATER").StoreProperty("C", "", 3.0);

            // DeleteOutput clears the stream's own properties and those held by its substreams'
            // component attributes, here WATER's row C.
            s1.DeleteOutput();

            Assert.Equal(0, s1.ExtraProperties.GetPropertyTable().Rows.Count);
            Assert.Equal(0, mixed.ComponentAttributes.ValueAt("WATER").GetPropertyTable().Rows.Count);
            Assert.Equal(2, s2.ExtraProperties.GetPropertyTable().Rows.Count);
            // After the purge s1 is not marked reachable while fs, B1 and S2 are; DeExempt then
            // clears the flag on the flowsheet and on its contents.
            Assert.True(fs.Reachable && b1.Reachable && s2.Reachable);
            Assert.False(s1.Reachable);

            fs.DeExempt();
            Assert.False(fs.Reachable || b1.Reachable || s2.Reachable);

            var loose = new AdbStream(top);
            loose.SetScalarValue(AdbStream.PropertiesIdent, new AdbPropertyHolder(top, null));
            loose.ExtraProperties.StoreProperty("A", "", 1.0);
            // A stream with no flowsheet or connections still has its properties cleared.
            loose.DeleteSelectedOutput(1);
            Assert.Equal(0, loose.ExtraProperties.GetPropertyTable().Rows.Count);
        }

        [Fact]
        public void M8_RemoveProjectEquipmentAndResetCosts()
        {
            AdbTop top = NewTop();
            var fs = new AdbFlowsheet(top);
            var u1 = new AdbUoBlock(top);
            fs.AddBlock(new Equipment(top), "PE1");
            fs.AddBlock(u1, "U1");
            AdbFlowsheet sub = AddSubFlowsheet(u1);
            sub.AddBlock(new Equipment(top), "PE2");
            sub.AddBlock(new AdbBlock(top), "B2");

            // Equipment blocks are removed both at the top level and in the sub-flowsheet under
            // U1; other blocks stay.
            fs.RemoveEquipmentBlocks();

            Assert.Equal("U1", Keys(fs.Blocks));
            Assert.Equal("B2", Keys(sub.Blocks));
            // An empty flowsheet, whose block array was never set, must not throw.
            new AdbFlowsheet(top).RemoveEquipmentBlocks();
        }

        [Fact]
        public void M9_ClearLegacyColumnDataWhenReady()
        {
            AdbTop top = NewTop();
            var fs = new AdbFlowsheet(top);
            var column = new AdbColumn(top);
            fs.AddBlock(column, "C1");
            fs.AddBlock(new AdbBlock(top), "B1");
            var table = new AdbBase(top);
            column.LegacyTraySizing = new AdbBaseArray<string, AdbBase>(top, column);
            column.LegacyTraySizing.Append("1", table);
            column.LegacyPackRating = new AdbBaseArray<string, AdbBase>(top, column);
            column.LegacyPackRating.Append("1", new AdbBase(top));
            column.LegacyTrayRating = new AdbBaseArray<string, AdbBase>(top, column);
            // Empty arrays for the two remaining legacy tables.
            column.LegacyPackSizing = new AdbBaseArray<string, AdbBase>(top, column);

            // Before the top is populated the clear is only queued; the B1 call names a block that
            // is not a column, and neither call changes anything yet.
            fs.ClearLegacyTPSARWhenReady("C1");
            fs.ClearLegacyTPSARWhenReady("B1");
            Assert.Equal(1, column.LegacyTraySizing.Length);

            // Populated runs the queued clear: the legacy tables are emptied and their records
            // leave RecordMap.
            top.Populated();
            Assert.Equal(0, column.LegacyTraySizing.Length);
            Assert.Equal(0, column.LegacyPackRating.Length);
            Assert.Null(top.RecordMap[table.MyGuid]);
        }

        [Fact]
        public void M10_PropertyHolderStoreGetClear()
        {
            AdbTop top = NewTop();
            var holder = new AdbPropertyHolder(top, null);
            AdbComponent water = Component(top, "WATER");

            holder.StorePropertySP("TBUB", "MIXED", "LIQUID", "K", 350);
            Assert.Equal(350, holder.GetPropertySP("TBUB", "MIXED", "LIQUID", "K", 0));
            // A lookup that finds no row returns 1e29, here for a phase that was never stored.
            Assert.Equal(1e29, holder.GetPropertySP("TBUB", "MIXED", "VAPOR", "K", 0));

            // The unit 7 goes in with the value and comes back through the out parameter below.
            holder.StoreURPropertySPCQ("DHVL", "MIXED", "", water, 7, 40660, 5, 298.15, 101325);
            int unit;
            Assert.Equal(40660, holder.GetPropertyFullWithUnit("DHVL", "MIXED", "", water, "DRY", 101325, 298.15, 1e29, out unit));
            Assert.Equal(7, unit);

            // Storing 1.0e38 adds no row, since the count stays at 2 (TBUB and DHVL); storing it
            // for an existing key removes that row.
            holder.StoreProperty("AAA", "", 1.0e38);
            Assert.Equal(2, holder.GetPropertyTable().Rows.Count);
            holder.StorePropertySP("TBUB", "MIXED", "LIQUID", "K", 1.0e38);
            Assert.Equal(1, holder.GetPropertyTable().Rows.Count);

            holder.ClearAll();
            Assert.Equal(0, holder.GetPropertyTable().Rows.Count);

            // Reference type 6 is temperature and dry basis, with or without a unit.
            holder.StorePropertySPTQ("CP", "MIXED", "", 298.15, "", 75.3, 6, 101325);
            holder.StoreURPropertySPTQ("CPU", "MIXED", "", 298.15, 9, 75.4, 6, 101325);
            // The reference temperature 298.15 is matched while pressure and the trailing lookup
            // argument are passed as 1e29.
            Assert.Equal(75.3, holder.GetPropertyFull("CP", "MIXED", "", null, "DRY", 1e29, 298.15, 1e29, ""));
            Assert.Equal(75.4, holder.GetPropertyFullWithUnit("CPU", "MIXED", "", null, "DRY", 1e29, 298.15, 1e29, out unit));
        }

        [Fact]
        public void M11_PropertyHolderTableAndXmlView()
        {
            var holder = new AdbPropertyHolder(NewTop(), null);
            holder.StoreURPropertySP("TBUB", "MIXED", "LIQUID", 3, 360);
            holder.StoreProperty("AAA", "", 1.5);

            // The XML lists AAA before TBUB although TBUB was stored first, so rows are written in
            // name order; empty fields are left out and u carries the unit.
            Assert.Equal("<Rows><Row n=\"AAA\" value=\"1.5\" /><Row n=\"TBUB\" s=\"MIXED\" ph=\"LIQUID\" u=\"3\" value=\"360\" /></Rows>", holder.GetXmlRepresentation());
            // The label joins the table's key fields with commas, leaving the unset ones empty;
            // here the table's first row is TBUB.
            Assert.Equal("TBUB,MIXED,LIQUID,,,,,", holder.BuildLabel(holder.GetPropertyTable().Rows[0]));

            // The method is not public, so the test calls it by reflection.
            var hasProps = typeof(AdbPropertyHolder).GetMethod("HasSubstreamPhaseProps", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Equal(true, hasProps.Invoke(holder, new object[] { "MIXED", "LIQUID" }));
            Assert.Equal(false, hasProps.Invoke(holder, new object[] { "NOPE", "X" }));
        }

        [Fact]
        public void M12_PropertyHolderWriteAndRead()
        {
            AdbTop top = NewTop();
            var holder = new AdbPropertyHolder(top, null);
            holder.StorePropertySC("K", "MIXED", Component(top, "WATER"), "", 3.5);
            holder.StorePropertyP("RHO", "VAPOR", "", 1.2);
            var cache = new AdbGuidCache();

            var buffer = new MemoryStream();
            // UTF-8 without a byte order mark, so the decoded text starts right at the first tag.
            using (var sw = new StreamWriter(buffer, new UTF8Encoding(false)))
            {
                holder.Write(sw, cache, null);
            }
            string written = Encoding.UTF8.GetString(buffer.ToArray());
            // The component is written as c="0" through the cache, and reading it back needs that
            // same cache.
            Assert.Equal("<AdbPropertyHolder><Row n=\"K\" s=\"MIXED\" c=\"0\" value=\"3.5\" /><Row n=\"RHO\" ph=\"VAPOR\" value=\"1.2\" /></AdbPropertyHolder>", written);

            var copy = new AdbPropertyHolder(top, null);
            // Adds a second RHO row with value 9 before the closing tag.
            string twice = written.Replace("</AdbPropertyHolder>", "<Row n=\"RHO\" ph=\"VAPOR\" value=\"9\" /></AdbPropertyHolder>");
            // The holder is wrapped in a Record with an O element carrying m="1"; 42 is the change
            // number passed to Read.
            copy.Read(XmlReader.Create(new StringReader("<Record>" + twice + "<O m=\"1\"/></Record>")), cache, 42);

            // The copy equals the original, so the later RHO row with 9 does not replace 1.2.
            Assert.Equal(holder.GetXmlRepresentation(), copy.GetXmlRepresentation());
            Assert.Equal(1, copy.CreatedForOutput);
            Assert.Equal(42, copy.LastChangeNumber);
            // Reading with change number 42 leaves the top's next number at 43.
            Assert.Equal(43, top.NextChangeNumber);
        }

        [Fact]
        public void M13_PropertyHolderArrayOverride()
        {
            AdbTop top = NewTop();
            var holder = new AdbPropertyHolder(top, null);
            // The key has nine comma-separated fields, the last being 7; the id read back below
            // has only eight.
            const string dhvl = "DHVL,MIXED,,WATER,DRY,101325,298_15,,7";

            Call(holder, PropertyArray, "FC5F6558-D1F8-458A-86C2-FA080C7F1A31", "TBUB,MIXED,LIQUID,,,,,,3", 350.0);
            Call(holder, PropertyArray, "3f9cb685-35d7-4328-b775-09bd12a7a1ae", dhvl, 40660.0);

            Assert.Equal(2, Call(holder, PropertyArray, Count));
            // The stored id drops the trailing 7, and the next call on the full key returns it as
            // a number.
            Assert.Equal("DHVL,MIXED,,WATER,DRY,101325,298_15,", Call(holder, PropertyArray, IdAtLocation, 1));
            Assert.Equal(40660.0, Call(holder, PropertyArray, ValueAt, dhvl));
            Assert.Equal(7, Call(holder, PropertyArray, "38BA7D2D-54CB-4536-A057-DBD3BACAD992", dhvl));
            Assert.Equal(1, Call(holder, PropertyArray, FindId, dhvl));
            Assert.Equal(-1, Call(holder, PropertyArray, FindId, "NOPE"));
            // A location past the end returns null rather than throwing.
            Assert.Null(Call(holder, PropertyArray, ValueAtLocation, 5));

            Call(holder, PropertyArray, "5A53BDD0-CC7F-4F07-9E52-C0E5B824F254", 0);
            Assert.Equal(1, Call(holder, PropertyArray, Count));
            Call(holder, PropertyArray, "BBE3897E-F50A-4331-BAD3-C1137E7AA813", true);
            Assert.Equal(0, Call(holder, PropertyArray, Count));
        }

        [Fact]
        public void M14_TearDownStreamAndSubstream()
        {
            AdbTop top = NewTop();
            var stream = new AdbStream(top);
            var sub = new AdbSubstream(top) { Vapor = new AdbPhase(top), Liquid = new AdbPhase(top) };
            AdbPhase vapor = sub.Vapor;
            sub.AddComponentMoleFrac(Component(top, "WATER"), 1.0);
            stream.Substreams = new AdbBaseArray<string, AdbSubstream>(top, stream);
            stream.Substreams.Append("MIXED", sub);
            int deleted = 0;
            top.RecordDeleted += record => deleted++;

            // CleanUp empties Substreams, clears the substream's phases and mole fractions,
            // removes the records from RecordMap and raises RecordDeleted three times.
            stream.CleanUp();

            Assert.Equal(0, stream.Substreams.Length);
            Assert.Null(sub.Vapor);
            Assert.Null(sub.Liquid);
            Assert.Null(sub.MoleFractions);
            Assert.Null(top.RecordMap[vapor.MyGuid]);
            Assert.Null(top.RecordMap[sub.MyGuid]);
            Assert.Equal(3, deleted);
        }

        [Fact]
        public void M15_ComponentFlowsThroughArrayOverrides()
        {
            AdbTop top = NewTop();
            AdbComponent water = Component(top, "WATER"), methane = Component(top, "METHANE");
            var sub = new AdbSubstream(top);
            // With no fractions and no flow, the component flow override yields null.
            Assert.Null(Call(sub, AdbSubstream.MolarComponentFlowsIdent, ValueAt, "WATER"));
            sub.AddComponentMoleFrac(water, 0.6);
            sub.AddComponentMoleFrac(methane, 0.4);
            sub.AddComponentMassFrac(water, 0.627474);
            sub.AddComponentMassFrac(methane, 0.372526);
            // Fractions alone are not enough; the total flow is still missing.
            Assert.Null(Call(sub, AdbSubstream.MolarComponentFlowsIdent, ValueAt, "WATER"));

            sub.SetScalarValue(AdbSubstream.MassFlowIdent, 12.5);
            sub.SetScalarValue(AdbSubstream.MolecularWeightIdent, 17.2262);
            sub.SetScalarValue(AdbSubstream.CycleTimeIdent, 3600.0);
            sub.SetScalarValue(AdbSubstream.NumberOfTrainsIdent, 2);
            sub.SetScalarValue(AdbSubstream.OperationTimeIdent, 1800.0);
            sub.IdealLiqVolComponentFlow = new AdbBaseArray<AdbComponent, double>(top, sub);
            sub.IdealLiqVolComponentFlow.Append(water, 0.002);

            // Molar flow 12.5 / 17.2262 ≈ 0.725639, times WATER's mole fraction 0.6 gives
            // 0.435383; it is the same by id or by location 0.
            Assert.Equal(0.435383, (double)Call(sub, AdbSubstream.MolarComponentFlowsIdent, ValueAt, "WATER"), 6);
            Assert.Equal(0.435383, (double)Call(sub, AdbSubstream.MolarComponentFlowsIdent, ValueAtLocation, 0), 6);
            Assert.Equal(2, Call(sub, AdbSubstream.MolarComponentFlowsIdent, Count));
            // Ids come back as component records, and the lookup takes a record as well as the id
            // string.
            Assert.Same(methane, Call(sub, AdbSubstream.MolarComponentFlowsIdent, IdAtLocation, 1));
            Assert.Equal(1, Call(sub, AdbSubstream.MolarComponentFlowsIdent, FindId, methane));
            // Mass flow times mass fraction: 12.5 × 0.372526 = 4.656575.
            Assert.Equal(4.656575, (double)Call(sub, AdbSubstream.MassComponentFlowsIdent, ValueAt, "METHANE"), 6);
            // 0.435383 × 3600 / 2 ≈ 783.69.
            Assert.Equal(783.69, (double)Call(sub, AdbSubstream.MolarComponentCylceFlowsIdent, ValueAt, water), 2);
            // 12.5 × 0.627474 = 7.843425, times 3600 / 2 = 14118.165; dividing by operation time
            // 1800 gives back 7.843425 below.
            Assert.Equal(14118.165, (double)Call(sub, AdbSubstream.MassComponentCycleFlowsIdent, ValueAt, "WATER"), 3);
            Assert.Equal(0.435383, (double)Call(sub, AdbSubstream.MoleCompFlowRatesDuringOperIdent, ValueAt, "WATER"), 6);
            Assert.Equal(7.843425, (double)Call(sub, AdbSubstream.MassCompFlowRatesDuringOperIdent, ValueAt, "WATER"), 6);
            // Only WATER has an ideal liquid flow: 0.002 × 3600 / 2 = 3.6, and METHANE gives null.
            Assert.Equal(3.6, (double)Call(sub, AdbSubstream.IdealLiqVolComponentFlowPerCycleIdent, ValueAt, "WATER"), 9);
            Assert.Equal(0.002, (double)Call(sub, AdbSubstream.IdealLiqVolComponentFlowDuringOperIdent, ValueAt, "WATER"), 9);
            Assert.Null(Call(sub, AdbSubstream.IdealLiqVolComponentFlowPerCycleIdent, ValueAt, "METHANE"));
            // Mixture weight times mass fraction over mole fraction: 17.2262 × 0.627474 / 0.6 ≈
            // 18.015.
            Assert.Equal(18.015, (double)Call(sub, AdbSubstream.MolecularWeightComponentsIdent, ValueAt, "WATER"), 3);

            sub.NumberOfTrains = 0;
            Assert.Null(Call(sub, AdbSubstream.MolarComponentCylceFlowsIdent, ValueAt, "WATER"));
            sub.MolecularWeight = null;
            Assert.Null(Call(sub, AdbSubstream.MolarComponentFlowsIdent, ValueAt, "WATER"));
            // The override is read only: setting a value throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => sub.overrideMolarComponentFlows.SetValue(new object[] { "x" }, 0, 1.0));
        }
    }
}
