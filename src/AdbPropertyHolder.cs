/*
 * Keeps numeric property values in an in-memory DataTable, keyed by eight descriptor fields, with
 * a unit index and the value stored beside them, and exposes them through COM-visible store, get
 * and clear methods. Each public store or get method builds an AdbRowDesc, whose unset fields keep
 * sentinel defaults, and passes it to StoreRd or GetRd; both find rows through FindRow's filter
 * expression. Write and Read turn rows into and out of Row XML elements, with an AdbGuidCache
 * mapping component GUIDs to indexes. ArrayOverride gives a method-id interface over the same
 * table, addressing rows by index or by a comma-separated label that BuildLabel writes and the
 * AdbRowDesc string constructor parses. Stores, clears and ArrayOverride edits call SetNewChange.
 * OnStoringRd lets listeners veto a store, and OnClearedProperty reports clears.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BelneLia.Adb.CsLayer;
using System.Data;
using System.Xml;
using System.IO;
using System.Text;
using System.Globalization;
using System.Linq;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// COM-visible record that owns one property table. Most public methods are thin wrappers that
    /// build a descriptor and delegate to StoreRd, GetRd or a filtered delete. The AdbMethodIdent
    /// attributes attach a fixed identifier to each of these entry points.
    /// </summary>
    [ComVisible(true)]
    [Guid("BADA53D3-7956-4CFE-86BA-8483ABDAD72B")]
    public class AdbPropertyHolder : AdbBase
    {
        /// <summary>
        /// Describes one row. n, s, ph, c, w, pr, t and l fill the eight primary-key columns in
        /// that order, and u fills UnitRow, as CreateRow shows. A new instance holds the same
        /// values as BlankRow. BuildLabel and BuildXml treat any field still equal to those values
        /// as unset and leave it out.
        /// </summary>
        public class AdbRowDesc
        {
            /// <summary>
            /// Backing fields for pr, t and l, so that their setters can drop NaN before it reaches
            /// a row.
            /// </summary>
            private double _pr;
            private double _t;
            private double _l;

            public string n { get; set; }
            public string s { get; set; }
            public string ph { get; set; }
            public Guid c { get; set; }
            public string w { get; set; }
            /// <summary>
            /// A NaN assignment is ignored and the field keeps its previous value, which is 1.0e29
            /// on a fresh descriptor. A caller passing NaN as a basis therefore stores or looks up
            /// the row as if that basis had not been given.
            /// </summary>
            public double pr {
                get { return _pr; }
                set {
                    if (!Double.IsNaN(value)) {
                        _pr = value;
                    }
                }
            }
            /// <summary>
            /// Same NaN rule as pr: NaN leaves the current value, so an unset temperature basis
            /// stays at 1.0e29.
            /// </summary>
            public double t {
                get { return _t; }
                set {
                    if (!Double.IsNaN(value)) {
                        _t = value;
                    }
                }
            }
            /// <summary>
            /// Same NaN rule as pr and t, applied to the value that goes into the LVPct column.
            /// </summary>
            public double l {
                get { return _l; }
                set {
                    if (!Double.IsNaN(value)) {
                        _l = value;
                    }
                }
            }
            /// <summary>
            /// Goes to the UnitRow column. It is not part of the primary key or of FindRow's
            /// filter, so two descriptors that differ only in u address the same row, and the later
            /// store replaces the unit.
            /// </summary>
            public int u { get; set; }

            /// <summary>
            /// Default descriptor with every field unset. The object initializers in the Store and
            /// Get methods then overwrite only the fields they supply.
            /// </summary>
            public AdbRowDesc()
            {
                Initialize();
            }

            /// <summary>
            /// Sets the unset values: empty strings, Guid.Empty, 1.0e29 for the three bases and 0
            /// for u. BlankRow is built from these values, so changing one here also changes what
            /// BuildLabel and BuildXml leave out.
            /// </summary>
            private void Initialize()
            {
                n = "";
                s = "";
                ph = "";
                c = System.Guid.Empty;
                w = "";
                pr = 1.0e29;
                t = 1.0e29;
                l = 1.0e29;
                u = 0;
            }

            /// <summary>
            /// Parses a label in BuildLabel's format. The text is split on commas and each field is
            /// taken by its position, 0 to 8. For example, "A,,L,,DRY,,25_5" gives n = "A", ph =
            /// "L", w = "DRY" and t = 25.5; s stays empty and pr and l stay at 1.0e29. Any position
            /// past 8 is ignored.
            /// </summary>
            public AdbRowDesc(AdbTop top, string stringRep)
            {
                Initialize();
                // Split keeps empty entries, so each field stays at the same position it has in
                // BuildLabel's output.
                string[] newStrings = stringRep.Split(',');

                for (int j = 0; j < newStrings.Length; j++)
                {
                    // An empty or whitespace-only field leaves that member at its default, which
                    // is how BuildLabel writes unset values.
                    if (!String.IsNullOrWhiteSpace(newStrings[j]))
                    {
                        double d;
                        string key;
                        int i;
                        switch (j)
                        {
                            case 0:
                                n = newStrings[j];
                                break;

                            case 1:
                                s = newStrings[j];
                                break;

                            case 2:
                                ph = newStrings[j];
                                break;

                            case 3:
                                // Component field. If the top has no AdbTopRecord, c stays
                                // Guid.Empty and the component is simply not part of the key.
                                AdbTopRecord find_top = top.TopRecord() as AdbTopRecord;
                                if (find_top == null)
                                    break;

                                // Reverses BuildLabel's escaping of the component ID, where '.'
                                // was written as '_' and ',' as '!', so the ID can be looked up in
                                // the component list. For example, "X_1" becomes "X.1".
                                key = newStrings[j].Replace('_', '.').Replace('!', ',');
                                AdbComponent ac = find_top.ComponentList.Components.ValueAt(key);
                                // The component's RecordGuid text is parsed into the Guid that
                                // FindRow compares against the Component column.
                                c = System.Guid.Parse(ac.RecordGuid());
                                break;

                            case 4:
                                w = newStrings[j];
                                break;

                            case 5:
                                // Numbers carry '_' as the decimal point so they survive the comma
                                // split, and they are parsed with the invariant culture. For
                                // example, "101325_5" gives 101325.5. Text that does not parse
                                // leaves pr at 1.0e29.
                                key = newStrings[j].Replace('_', '.');
                                if (!Double.TryParse(key, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                                    break;

                                pr = d;
                                break;

                            case 6:
                                // Same decoding as the pressure field, here for the temperature
                                // basis t.
                                key = newStrings[j].Replace('_', '.');
                                if (!Double.TryParse(key, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                                    break;

                                t = d;
                                break;

                            case 7:
                                // Same decoding again, for the value that goes into LVPct.
                                key = newStrings[j].Replace('_', '.');
                                if (!Double.TryParse(key, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                                    break;

                                l = d;
                                break;

                            case 8:
                                // A non-integer unit field leaves u at 0. BuildLabel writes only
                                // positions 0 to 7, so a label it produced always parses with u =
                                // 0.
                                if (Int32.TryParse(newStrings[j], out i))
                                {
                                    u = i;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Shared document used only to create Row elements in BuildXml. The elements are never
        /// appended to it; only their OuterXml is read.
        /// </summary>
        public static XmlDocument myXmlContainer = new XmlDocument();
        /// <summary>
        /// The eight primary-key columns, in the order that fixes the positions used elsewhere:
        /// row[0] is Name and row[7] is LVPct. They are instance fields because a DataColumn can
        /// belong to only one DataTable.
        /// </summary>
        private DataColumn[] keyColumns = new DataColumn[] { new DataColumn("Name", typeof(string)),
                                                               new DataColumn("Substream", typeof(string)),
                                                               new DataColumn("Phase", typeof(string)),
                                                               new DataColumn("Component", typeof(Guid)),
                                                               new DataColumn("WetDry", typeof(string)),
                                                               new DataColumn("PressureBasis", typeof(double)),
                                                               new DataColumn("TempBasis", typeof(double)),
                                                               new DataColumn("LVPct", typeof(double))
                                                              };
        /// <summary>
        /// Column 8 of the table, holding the unit index. It is public so ArrayOverride can index
        /// rows by this column object.
        /// </summary>
        public DataColumn unitColumn = new DataColumn("UnitRow", typeof(int));
        /// <summary>
        /// Column 9, the stored number. It is outside the key, so overwriting it never causes a key
        /// clash.
        /// </summary>
        public DataColumn valueColumn = new DataColumn("Value", typeof(double));
        /// <summary>
        /// Reference descriptor holding the unset defaults. BuildLabel and BuildXml compare each
        /// row field against it.
        /// </summary>
        private static AdbRowDesc BlankRow = new AdbRowDesc();
        /// <summary>
        /// The single table that StoreRd, FindRow, Write, Read, the Clear methods and ArrayOverride
        /// all work on.
        /// </summary>
        private DataTable myPropertyTable;

        /// <summary>
        /// Builds the table as Name to LVPct, then UnitRow, then Value, so positions 0 to 9 match
        /// CreateRow, BuildLabel and BuildXml. The composite primary key makes Rows.Add throw when
        /// a row with the same eight key values already exists; StoreRd and Read catch that.
        /// arrayOverride is bound to this instance here.
        /// </summary>
        public AdbPropertyHolder(AdbTop top, Guid? existingGuid) : base (top, existingGuid)
        {
            myPropertyTable = new DataTable();
            foreach (DataColumn dc in keyColumns)
            {
                myPropertyTable.Columns.Add(dc);
            }
            myPropertyTable.Columns.Add(unitColumn);
            myPropertyTable.Columns.Add(valueColumn);
            myPropertyTable.PrimaryKey = keyColumns;

            arrayOverride = new ArrayOverride(this);
        }

        /// <summary>
        /// Builds the comma-separated label that the AdbRowDesc string constructor parses. It
        /// writes the eight key fields in column order and leaves a field empty when it equals
        /// BlankRow's default, so every label has seven commas. For example, a row with only Name
        /// "A" and TempBasis 25.5 set gives "A,,,,,,25_5,". The unit index is not included.
        /// </summary>
        public string BuildLabel(DataRow row)
        {
            string ret = "";
            // object.Equals compares the boxed cell with the default by value, so an empty Name
            // produces an empty field rather than being skipped.
            if (!object.Equals(row[0], BlankRow.n))
            {
                ret += row[0].ToString();
            }
            ret += ",";
            if (!object.Equals(row[1], BlankRow.s))
            {
                ret += row[1].ToString();
            }
            ret += ",";
            if (!object.Equals(row[2], BlankRow.ph))
            {
                ret += row[2].ToString();
            }
            ret += ",";
            // If the RecordMap entry is null or its Record is not an AdbComponent, the component
            // field stays empty and parses back as Guid.Empty.
            if (!object.Equals((Guid)row[3], BlankRow.c)) {
                AdbRecordRef rec = base.Top.RecordMap[(Guid)row[3]];
                if (rec != null) {
                    AdbComponent comp = rec.Record as AdbComponent;
                    if (comp != null) {
                        ret += comp.ID.Replace('.', '_').Replace(',', '!');
                    }
                }
            }
            ret += ",";
            if (!object.Equals(row[4], BlankRow.w))
            {
                ret += row[4].ToString();
            }
            ret += ",";
            // The double is compared by value with the 1.0e29 default. When it is set, it is
            // written in invariant format with '_' in place of '.', which is the form the string
            // constructor decodes.
            if (!object.Equals((double)row[5], BlankRow.pr))
            {
                ret += ((double)row[5]).ToString(CultureInfo.InvariantCulture).Replace('.', '_');
            }
            ret += ",";
            // Temperature basis, encoded the same way as the pressure field.
            if (!object.Equals((double)row[6], BlankRow.t))
            {
                ret += ((double)row[6]).ToString(CultureInfo.InvariantCulture).Replace('.', '_');
            }
            ret += ",";
            // LVPct is the last field, so no comma follows it.
            if (!object.Equals((double)row[7], BlankRow.l))
            {
                ret += ((double)row[7]).ToString(CultureInfo.InvariantCulture).Replace('.', '_');
            }

            return ret;
        }

        /// <summary>
        /// Turns one row into a Row element whose attribute names match the AdbRowDesc members.
        /// Fields equal to BlankRow's defaults are left out, but value is always written. With a
        /// guidCache, the component is written as its cache index, which is the form Read parses.
        /// Without one, it is written as the component's ID, as GetXmlRepresentation does. Numbers
        /// use the en-US culture to match Read.
        /// </summary>
        protected XmlElement BuildXml(DataRow row, AdbGuidCache guidCache)
        {
            XmlElement root = myXmlContainer.CreateElement("Row");
            if (!object.Equals(row[0], BlankRow.n))
            {
                root.SetAttribute("n", row[0].ToString());
            }
            if (!object.Equals(row[1], BlankRow.s))
            {
                root.SetAttribute("s", row[1].ToString());
            }
            if (!object.Equals(row[2], BlankRow.ph))
            {
                root.SetAttribute("ph", row[2].ToString());
            }
            if (!object.Equals((Guid)row[3], BlankRow.c))
            {
                if (guidCache != null)
                {
                    // The index comes from the shared cache, so Write and Read agree on which
                    // index stands for which component GUID.
                    int componentIndex = guidCache.GetIndexForGuid(((Guid)row[3]));
                    root.SetAttribute("c", componentIndex.ToString());
                }
                else
                {
                    // Without a cache, an unresolved GUID or a record that is not a component
                    // leaves out the c attribute entirely.
                    AdbRecordRef rec = base.Top.RecordMap[(Guid)row[3]];
                    if (rec != null)
                    {
                        AdbComponent comp = rec.Record as AdbComponent;
                        if (comp != null)
                        {
                            root.SetAttribute("c", comp.ID);
                        }
                    }
                }
            }
            if (!object.Equals(row[4], BlankRow.w))
            {
                root.SetAttribute("w", row[4].ToString());
            }
            if (!object.Equals((double)row[5], BlankRow.pr))
            {
                root.SetAttribute("pr", ((double)row[5]).ToString(new CultureInfo("en-US")));
            }
            if (!object.Equals((double)row[6], BlankRow.t))
            {
                root.SetAttribute("t", ((double)row[6]).ToString(new CultureInfo("en-US")));
            }
            if (!object.Equals((double)row[7], BlankRow.l))
            {
                root.SetAttribute("l", ((double)row[7]).ToString(new CultureInfo("en-US")));
            }
            // u is left out when it is 0, and Read then leaves the unit at its 0 default, so the
            // round trip keeps the value.
            if (!object.Equals((int)row[8], BlankRow.u))
            {
                root.SetAttribute("u", row[8].ToString());
            }
            root.SetAttribute("value", ((double)row[valueColumn]).ToString(new CultureInfo("en-US")));
            return root;
        }
        /// <summary>
        /// Writes an AdbPropertyHolder element with one Row element per table row, in the order
        /// Select returns, then lets the base class write its own content after the wrapper. An
        /// empty table still produces the empty wrapper. swreadable is only passed on to the base
        /// class.
        /// </summary>
        public override void Write(StreamWriter sw, AdbGuidCache guidCache, StreamWriter swreadable)
        {
            sw.Write("<AdbPropertyHolder>");
            DataRow[] rows = myPropertyTable.Select();
            if (rows.Length != 0)
            {
                foreach (DataRow row in rows)
                {
                    // The cache passed in here makes components appear as indexes, which Read
                    // turns back into GUIDs through the same cache.
                    XmlElement el = BuildXml(row, guidCache);
                    sw.Write(el.OuterXml);
                }
            }
            sw.Write("</AdbPropertyHolder>");
            // The base content follows the wrapper, so on reading, Row elements come before
            // whatever the base class wrote.
            base.Write(sw, guidCache, swreadable);
        }

        /// <summary>
        /// Replaces the table contents from XML. It reads forward until the closing Record tag,
        /// handles O and Row elements wherever they appear, and ignores everything else. Each Row
        /// is decoded attribute by attribute into an AdbRowDesc, so a missing attribute keeps its
        /// unset default. A Row whose key equals one already loaded is dropped, so the first
        /// occurrence wins.
        /// </summary>
        public override void Read(XmlReader reader, AdbGuidCache guidCache, long changeNumber = -1)
        {
            // Clearing first means the table ends up holding only the rows in this input.
            myPropertyTable.Clear();
            while (reader.Read())
            {
                // Stops at the end of the enclosing Record element, so the reader is expected to
                // be positioned inside it. Without such an end tag, the loop runs to the end of
                // the input.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name.Equals("Record"))
                    {
                        break;
                    }
                }
                if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("O"))
                {
                    // An integer m attribute sets CreatedForOutput directly. A non-integer or
                    // missing m sets 2.
                    string iMaskString = reader.GetAttribute("m");
                    if (!String.IsNullOrWhiteSpace(iMaskString))
                    {
                        int i;
                        if (Int32.TryParse(iMaskString, out i))
                            base.CreatedForOutput = i;
                        else
                            base.CreatedForOutput = 2;
                    }
                    else
                        base.CreatedForOutput = 2; // This must be an output data file, because this element only exists there.
                }
                // Row elements are accepted at any depth before the closing Record tag, including
                // inside the AdbPropertyHolder wrapper that Write emits.
                if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("Row"))
                {
                    AdbRowDesc rd = new AdbRowDesc();
                    string raw_value;

                    raw_value = reader.GetAttribute("n");
                    if (raw_value != null)
                    {
                        rd.n = raw_value;
                    }

                    raw_value = reader.GetAttribute("s");
                    if (raw_value != null)
                    {
                        rd.s = raw_value;
                    }

                    raw_value = reader.GetAttribute("ph");
                    if (raw_value != null)
                    {
                        rd.ph = raw_value;
                    }

                    raw_value = reader.GetAttribute("c");
                    if (raw_value != null)
                    {
                        // c holds a guidCache index, not a GUID or component ID, so this needs a
                        // cache and Write's index form. Text that is not an integer makes
                        // Int32.Parse throw.
                        rd.c = guidCache.GetGuidForIndex(Int32.Parse(raw_value));
                    }

                    raw_value = reader.GetAttribute("w");
                    if (raw_value != null)
                    {
                        rd.w = raw_value;
                    }

                    raw_value = reader.GetAttribute("pr");
                    if (raw_value != null)
                    {
                        // Parsed with the en-US culture to match BuildXml. The same applies to t
                        // and l below.
                        rd.pr = Double.Parse(raw_value, new CultureInfo("en-US"));
                    }

                    raw_value = reader.GetAttribute("t");
                    if (raw_value != null)
                    {
                        rd.t = Double.Parse(raw_value, new CultureInfo("en-US"));
                    }

                    raw_value = reader.GetAttribute("l");
                    if (raw_value != null)
                    {
                        rd.l = Double.Parse(raw_value, new CultureInfo("en-US"));
                    }

                    raw_value = reader.GetAttribute("u");
                    if (raw_value != null)
                    {
                        int i;
                        // A non-integer u is ignored and the unit stays 0.
                        if (int.TryParse(raw_value, out i))
                            rd.u = i;
                    }

                    // The row is created before value is read so that the Value cell can be filled
                    // before the row joins the table.
                    DataRow row = CreateRow(rd);

                    raw_value = reader.GetAttribute("value");
                    if (raw_value != null)
                    {
                        row[valueColumn] = Double.Parse(raw_value, new CultureInfo("en-US"));
                    }

                    // A duplicate key throws on Add, and the exception is swallowed, so the later
                    // Row is dropped and reading continues.
                    try
                    {
                        myPropertyTable.Rows.Add(row);
                    }
                    catch 
                    {}
                }
            }
            // When a change number is given (the default -1 means none), LastChangeNumber takes
            // it, and the top's NextChangeNumber is raised to stay ahead of it. For example,
            // NextChangeNumber 5 with changeNumber 9 becomes 10, while 12 with 9 stays 12.
            if (changeNumber != -1) {
                base.LastChangeNumber = changeNumber;
                base.Top.NextChangeNumber = Math.Max(base.Top.NextChangeNumber, changeNumber + 1);
            }
        }

        /// <summary>
        /// Raised by StoreRd before each store, including removals through the 1.0e38 value. Only
        /// canceled is read back after the handlers run, and a handler that throws does not stop
        /// the store.
        /// </summary>
        public event OnStoringRdHandler OnStoringRd;

        /// <summary>
        /// Event data for OnStoringRd: the descriptor about to be stored, the value, and a flag
        /// that a handler sets to veto the store. canceled starts false, so a handler that does
        /// nothing lets the store go ahead.
        /// </summary>
        public class OnStoringRdEventArg : EventArgs {
            public OnStoringRdEventArg() {
                this.canceled = false;
            }
            public AdbRowDesc row { get; set; }
            public double newVal { get; set; }
            public bool canceled { get; set; }
        }

        /// <summary>
        /// Raised by every Clear method except ClearAll after its rows are deleted, with some of
        /// the filter values used for the delete.
        /// </summary>
        public event OnClearedPropertyHandler OnClearedProperty;

        public delegate void OnClearedPropertyHandler(OnClearPropertyEventArg arg);
        public delegate void OnStoringRdHandler(OnStoringRdEventArg arg);
        /// <summary>
        /// Event data for OnClearedProperty. Property is always set; Substream, Phase, Component
        /// and Basis are filled only by the Clear methods that pass them and otherwise stay null.
        /// </summary>
        public class OnClearPropertyEventArg : EventArgs {
            public OnClearPropertyEventArg(string property) {
                Property = property;
            }
            public string Property { get; set; }
            public string Substream { get; set; }
            public string Phase { get; set; }
            public string Component { get; set; }
            public int? Basis { get; set; }

        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal in a DataTable filter
        /// expression; for example, O'B becomes O''B. Null stays null, and string concatenation
        /// treats it as empty, so a null argument matches the empty default.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Finds the row whose eight key columns equal the descriptor's. It builds a filter
        /// expression in which every value, including the Guid and the three doubles, appears as a
        /// quoted literal. u is not part of the filter. Returns the first match or null; because
        /// the eight columns form the primary key, at most one row can match.
        /// </summary>
        private DataRow FindRow(AdbRowDesc rd)
        {
            DataRow foundRow = null;

            string query = "Name = '" + EscapeFilterValue(rd.n) + "' AND Substream = '" + EscapeFilterValue(rd.s) + "' AND Phase = '" + EscapeFilterValue(rd.ph) + "' AND Component = '" +
                rd.c + "' AND WetDry = '" + EscapeFilterValue(rd.w) + "' AND PressureBasis = '" + rd.pr.ToString() + "' AND TempBasis = '" + rd.t.ToString() +
                "' AND LVPct = '" + rd.l.ToString() + "'";

            // Select evaluates the expression against every row in the table, leaving out rows
            // already marked Deleted.
            DataRow[] foundRows = myPropertyTable.Select(query);

            if (foundRows.Length >= 1)
            {
                foundRow = foundRows[0];
            }

            return foundRow;
        }

        /// <summary>
        /// Creates a detached row from the descriptor, using the column positions fixed in the
        /// constructor. The caller sets Value and then adds the row; NewRow alone does not put it
        /// in the table.
        /// </summary>
        private DataRow CreateRow(AdbRowDesc rd)
        {
            DataRow row = myPropertyTable.NewRow();
            row[0] = rd.n;
            row[1] = rd.s;
            row[2] = rd.ph;
            row[3] = rd.c;
            row[4] = rd.w;
            row[5] = rd.pr;
            row[6] = rd.t;
            row[7] = rd.l;
            row[8] = rd.u;

            return row;
        }

        /// <summary>
        /// Returns the stored value of the row that matches the descriptor, or 1.0e29 when no row
        /// matches. That is the same number used for an unset basis field.
        /// </summary>
        private double GetRd(AdbRowDesc rd)
        {
            double value = 1e29;
            DataRow row = FindRow(rd);
            if (row != null && row[this.valueColumn] != null)
            {
                value = (double)row[this.valueColumn];
            }

            return value;
        }

        /// <summary>
        /// Same lookup, but also reports the row's unit index through unitRow. When no row matches,
        /// it returns 1.0e29 with unitRow set to 0.
        /// </summary>
        private double GetRd(AdbRowDesc rd, out int unitRow)
        {
            double value = 1e29;
            unitRow = 0;
            DataRow row = FindRow(rd);
            if (row != null && row[this.valueColumn] != null)
            {
                value = (double)row[this.valueColumn];
                unitRow = (int)row[this.unitColumn];
            }

            return value;
        }

        /// <summary>
        /// Shared write path for every store method and for ArrayOverride. Listeners may veto the
        /// store first. If a row with the same key exists, its value and unit are overwritten in
        /// place; otherwise a new row is appended, or inserted at position at. The value 1.0e38
        /// removes a matching row and never creates one. A key clash on add (DataException) is
        /// swallowed.
        /// </summary>
        private void StoreRd(AdbRowDesc rd, double value, int at = -1)
        {
            // A handler that sets canceled stops the store before anything changes, including the
            // SetNewChange call.
            if (OnStoringRd != null) {
                OnStoringRdEventArg arg = new OnStoringRdEventArg() { row = rd, newVal = value };
                try {
                    OnStoringRd(arg);
                    if (arg.canceled)
                        return;
                }
                catch (Exception) {
                    //ignore exception, since we do not want to cancel the store operation.
                }
            }
            DataRow row = FindRow(rd);
            // The change mark is set once the store gets past the veto, even when the value is
            // 1.0e38 and there is no row to remove.
            this.SetNewChange();
            if (row != null)
            {
                // Removing the matching row means a later GetRd for this key returns 1.0e29.
                if (value == 1.0e38) // Property No-Store mechanism
                {
                    myPropertyTable.Rows.Remove(row);
                    return;
                }
                row[this.valueColumn] = value;
                // The unit of an existing row follows the latest store, because u is not part of
                // the key. at is ignored for an existing row, so the row keeps its position.
                row[this.unitColumn] = rd.u;
                return;
            }
            // No matching row and a removal value: there is nothing to delete and nothing to
            // create.
            if (value == 1.0e38)
                return;

            row = CreateRow(rd);
            row[this.valueColumn] = value;
            try
            {
                // -1 appends the row; any other value inserts it at that index, which
                // ArrayOverride's positional insert relies on.
                if (at == -1)
                {
                    myPropertyTable.Rows.Add(row);
                }
                else
                {
                    myPropertyTable.Rows.InsertAt(row, at);
                }
            }
            catch(DataException)
            {}
        }

        /// <summary>
        /// Stores with all eight key fields supplied by the caller; u stays 0.
        /// </summary>
        public void StorePropertyFull(string name, string substream, string phase, Guid component, string wetdry, double pressurebasis, double tempbasis, double lvpct, string units, double value)
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component, w = wetdry, pr = pressurebasis, t = tempbasis, l = lvpct };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertyFull, except that units is kept as the row's unit index.
        /// </summary>
        public void StoreURPropertyFull(string name, string substream, string phase, Guid component, string wetdry, double pressurebasis, double tempbasis, double lvpct, int units, double value)
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component, w = wetdry, pr = pressurebasis, t = tempbasis, l = lvpct, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Returns all rows as Row elements inside a Rows element. It is built without a guidCache,
        /// so components appear as their IDs, whereas Read expects cache indexes for c.
        /// </summary>
        [AdbMethodIdent("51A71AAD-775A-421D-AB3F-F92EA3722ED4")]
        public string GetXmlRepresentation() {
            StringBuilder sb = new StringBuilder("<Rows>");
            DataRow[] rows = myPropertyTable.Select();
            if (rows.Length != 0)
            {
                foreach (DataRow row in rows)
                {
                    XmlElement el = BuildXml(row, null);
                    sb.Append(el.OuterXml);
                }
            }
            sb.Append("</Rows>");
            return sb.ToString();
        }

        /// <summary>
        /// Component overload. A null component stores Guid.Empty, which BuildLabel and BuildXml
        /// treat as no component.
        /// </summary>
        [AdbMethodIdent("FB5A4359-0B79-4186-B72D-BA15649AB3CC")]
        public void StorePropertyFull(string name, string substream, string phase, AdbComponent component, string wetdry, double pressurebasis, double tempbasis, double lvpct, string units, double value)
        {
            StorePropertyFull(name, substream, phase, component == null ? System.Guid.Empty : component.MyGuid, wetdry, pressurebasis, tempbasis, lvpct, units, value);
        }

        /// <summary>
        /// Same null handling as the overload above, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("C4C788D3-0A4C-465B-AFF2-4D81AEAF4D48")]
        public void StoreURPropertyFull(string name, string substream, string phase, AdbComponent component, string wetdry, double pressurebasis, double tempbasis, double lvpct, int units, double value)
        {
            StoreURPropertyFull(name, substream, phase, component == null ? System.Guid.Empty : component.MyGuid, wetdry, pressurebasis, tempbasis, lvpct, units, value);
        }

        /// <summary>
        /// Key from name, substream, phase and component; wet/dry and all three bases keep their
        /// defaults.
        /// </summary>
        [AdbMethodIdent("9C138A90-3A3B-4D95-808C-A79DB0B6256B")]
        public void StorePropertySPC(string name, string substream, string phase, AdbComponent component, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySPC, with units kept as the row's unit index.
        /// </summary>
        [AdbMethodIdent("FC056B46-6BBD-4626-8C0F-12D2B4F6EF60")]
        public void StoreURPropertySPC(string name, string substream, string phase, AdbComponent component, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// refType decides which reference conditions join the key. 1 adds temperature and
        /// pressure, 2 temperature only and 3 pressure only. 4 to 7 match 0 to 3 with w = "DRY"
        /// added, and any other value adds nothing. For example, refType 6 stores t = referenceTemp
        /// and w = "DRY" and leaves pr at 1.0e29. ClearPropSPBasisRef uses the same mapping.
        /// </summary>
        [AdbMethodIdent("B7FADC1D-02B9-46BE-8915-083651B24A22")]
        public void StorePropertySPCQ(string name, string substream, string phase, AdbComponent component, string units, double value, int refType, double referenceTemp, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same refType mapping as StorePropertySPCQ, with units kept as the row's unit index.
        /// </summary>
        [AdbMethodIdent("14A36FFF-87AF-4983-99E9-7E65A5846AC2")]
        public void StoreURPropertySPCQ(string name, string substream, string phase, AdbComponent component, int units, double value, int refType, double referenceTemp, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Key from name, substream and phase only; the component stays Guid.Empty.
        /// </summary>
        [AdbMethodIdent("00E1A4EB-EBE5-4CC3-B569-2BDDA75FBBA3")]
        public void StorePropertySP(string name, string substream, string phase, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySP, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("AB68270D-27CC-45D2-B6D8-ECAF21B4B396")]
        public void StoreURPropertySP(string name, string substream, string phase, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// refType mapping as in StorePropertySPCQ, without a component in the key.
        /// </summary>
        [AdbMethodIdent("04AD70AF-7749-4402-9E5F-71C82A8B02C4")]
        public void StorePropertySPQ(string name, string substream, string phase, string units, double value, int refType, double referenceTemp, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySPQ, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("FBE1601E-6F04-4660-85C9-8C8168B14B8E")]
        public void StoreURPropertySPQ(string name, string substream, string phase, int units, double value, int refType, double referenceTemp, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Key from name, substream and component; phase stays empty, so this row differs from one
        /// stored with a phase.
        /// </summary>
        [AdbMethodIdent("40BC6CE7-0682-4F39-9BBE-2A94919E5E7F")]
        public void StorePropertySC(string name, string substream, AdbComponent component, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySC, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("C00BAF17-7B76-437D-B99D-289FB7E3A27A")]
        public void StoreURPropertySC(string name, string substream, AdbComponent component, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// refType mapping as in StorePropertySPCQ, without a phase.
        /// </summary>
        [AdbMethodIdent("A6489715-2687-4A03-8C9A-D724BE272610")]
        public void StorePropertySCQ(string name, string substream, AdbComponent component, string units, double value, int refType, double referenceTemp, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySCQ, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("E0F2E9B9-266D-4D5E-9894-02EA2BEE28EF")]
        public void StoreURPropertySCQ(string name, string substream, AdbComponent component, int units, double value, int refType, double referenceTemp, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Key from name and substream only; every other key field stays at its default.
        /// </summary>
        [AdbMethodIdent("4E364F35-18DA-487A-BD15-83CE70D176C2")]
        public void StorePropertyS(string name, string substream, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertyS, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("BAF4F609-0867-4078-8171-FB25D4BCE50A")]
        public void StoreURPropertyS(string name, string substream, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// refType mapping as in StorePropertySPCQ, applied to a name-and-substream key.
        /// </summary>
        [AdbMethodIdent("6903F13D-4B00-48CA-92D0-B26BEB75D51C")]
        public void StorePropertySQ(string name, string substream, string units, double value, int refType, double referenceTemp, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySQ, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("26B5D70C-D5C2-4CF1-8A6A-F03B9CC5FEEF")]
        public void StoreURPropertySQ(string name, string substream, int units, double value, int refType, double referenceTemp, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Name and phase only. Substream stays empty, so this row differs from any row stored with
        /// a substream.
        /// </summary>
        [AdbMethodIdent("AD42BB27-5398-403F-8B7F-C88B77893262")]
        public void StorePropertyP(string name, string phase, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, ph = phase };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertyP, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("43ABC8BC-8644-482F-906F-FBAEA5F23D42")]
        public void StoreURPropertyP(string name, string phase, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, ph = phase, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// refType mapping as in StorePropertySPCQ, applied to a name-and-phase key.
        /// </summary>
        [AdbMethodIdent("654E6DF4-518F-43B5-8D14-450B0AD9746B")]
        public void StorePropertyPQ(string name, string phase, string units, double value, int refType, double referenceTemp, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, ph = phase };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, ph = phase, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, ph = phase, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, ph = phase, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, ph = phase, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, ph = phase, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, ph = phase, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, ph = phase, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertyPQ, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("4F4F9D18-6766-4416-88C9-E419A1ED9D08")]
        public void StoreURPropertyPQ(string name, string phase, int units, double value, int refType, double referenceTemp, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, ph = phase, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Name and component only; a null component makes this the same key as a name-only store.
        /// </summary>
        [AdbMethodIdent("19457D5C-89EC-4596-A7BE-79D18116F359")]
        public void StorePropertyC(string name, AdbComponent component, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertyC, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("B003927A-2C97-4700-983A-461BA5375C64")]
        public void StoreURPropertyC(string name, AdbComponent component, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// refType mapping as in StorePropertySPCQ, applied to a name-and-component key.
        /// </summary>
        [AdbMethodIdent("6A60C339-B739-4626-9DFF-225CA17B624F")]
        public void StorePropertyCQ(string name, AdbComponent component, string units, double value, int refType, double referenceTemp, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertyCQ, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("C0C391C2-C657-4F5C-9603-34BB74F06C76")]
        public void StoreURPropertyCQ(string name, AdbComponent component, int units, double value, int refType, double referenceTemp, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// tempbasis is a key field here, so rows stored with different temperatures stay separate.
        /// </summary>
        [AdbMethodIdent("7440DE4B-D46E-40AC-96CE-33EC952E0B32")]
        public void StorePropertySPT(string name, string substream, string phase, double tempbasis, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySPT, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("9FE4E9FD-E4AB-43F1-ABBC-C3677DC5197B")]
        public void StoreURPropertySPT(string name, string substream, string phase, double tempbasis, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// t always comes from tempbasis, so refType decides only the pressure and DRY parts. 1 and
        /// 3 add pr, 4 and 6 add DRY, 5 and 7 add both, and 2 or any other value adds neither. For
        /// example, refType 2 and refType 0 produce the same key.
        /// </summary>
        [AdbMethodIdent("F545AFFA-5FF7-43D0-88AC-E9296673DC33")]
        public void StorePropertySPTQ(string name, string substream, string phase, double tempbasis, string units, double value, int refType, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                case 1:
                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, pr = referencePressure };
                    break;

                case 2:
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis };
                    break;

                case 4:
                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, w = "DRY" };
                    break;

                case 5:
                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same mapping as StorePropertySPTQ, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("8A8E795F-945F-4FF6-8580-6D65A8785DB3")]
        public void StoreURPropertySPTQ(string name, string substream, string phase, double tempbasis, int units, double value, int refType, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                case 1:
                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, u = units, pr = referencePressure };
                    break;

                case 2:
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, u = units };
                    break;

                case 4:
                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, u = units, w = "DRY" };
                    break;

                case 5:
                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// lvpct joins the key through the LVPct column.
        /// </summary>
        [AdbMethodIdent("C4D69BB7-BBAB-421F-8426-95043BB64A21")]
        public void StorePropertySPV(string name, string substream, string phase, double lvpct, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySPV, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("561A2C21-15FE-4E83-91D0-1DA373382972")]
        public void StoreURPropertySPV(string name, string substream, string phase, double lvpct, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// refType mapping as in StorePropertySPCQ, with lvpct always in the key.
        /// </summary>
        [AdbMethodIdent("F7B06A5A-FA75-4A23-B5BB-4E95C190ADE0")]
        public void StorePropertySPVQ(string name, string substream, string phase, double lvpct, string units, double value, int refType, double referenceTemp, double referencePressure)
        {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StorePropertySPVQ, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("423B6E3E-1892-4B42-9F8D-37B748DBFA9A")]
        public void StoreURPropertySPVQ(string name, string substream, string phase, double lvpct, int units, double value, int refType, double referenceTemp, double referencePressure) {
            AdbRowDesc rd = null;

            switch (refType) {
                default:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units };
                    break;

                case 1:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units, t = referenceTemp, pr = referencePressure };
                    break;

                case 2:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units, t = referenceTemp };
                    break;

                case 3:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units, pr = referencePressure };
                    break;

                case 4:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units, w = "DRY" };
                    break;

                case 5:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units, t = referenceTemp, pr = referencePressure, w = "DRY" };
                    break;

                case 6:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units, t = referenceTemp, w = "DRY" };
                    break;

                case 7:
                    rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units, pr = referencePressure, w = "DRY" };
                    break;
            }

            StoreRd(rd, value);
        }

        /// <summary>
        /// Name-only key with every other field at its default, so it addresses a different row
        /// from any store that sets a substream, phase or basis.
        /// </summary>
        [AdbMethodIdent("CD518225-9530-4C3F-A67C-9F30E484E91E")]
        public void StoreProperty(string name, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Same as StoreProperty, with units kept as the unit index.
        /// </summary>
        [AdbMethodIdent("172DC289-F49C-4D25-821F-C9FB24E148C9")]
        public void StoreURProperty(string name, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, u = units };
            StoreRd(rd, value);
        }

        /// <summary>
        /// Exact lookup on all eight key fields, returning 1.0e29 when no row matches. A field left
        /// at its default matches only rows where that field was also left at its default.
        /// </summary>
        [AdbMethodIdent("9F638989-C1F6-43DC-8EFE-E58FDAA35C0D")]
        public double GetPropertyFull(string name, string substream, string phase, AdbComponent component, string wetdry, double pressurebasis, double tempbasis, double lvpct, string units)
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, w = wetdry, pr = pressurebasis, t = tempbasis, l = lvpct };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// u is set on the descriptor, but FindRow does not filter on it, so this finds the same
        /// row as GetPropertyFull.
        /// </summary>
        [AdbMethodIdent("23816423-0DFB-4AE1-82DC-55312EE9DBC5")]
        public double GetURPropertyFull(string name, string substream, string phase, AdbComponent component, string wetdry, double pressurebasis, double tempbasis, double lvpct, int units) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, w = wetdry, pr = pressurebasis, t = tempbasis, l = lvpct, u = units };
            double res = GetRd(rd);
            return res;
        }


        /// <summary>
        /// Same lookup as GetPropertyFull, also reporting the matching row's unit index, or 0 when
        /// there is none.
        /// </summary>
        public double GetPropertyFullWithUnit(string name, string substream, string phase, AdbComponent component, string wetdry, double pressurebasis, double tempbasis, double lvpct, out int unitrow)
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, w = wetdry, pr = pressurebasis, t = tempbasis, l = lvpct };
            double res = GetRd(rd, out unitrow);
            return res;
        }


        /// <summary>
        /// Exact-key lookup: the row must have been stored with wet/dry empty and all bases unset.
        /// A row stored through StorePropertySPCQ with refType 1 to 7 is not found here.
        /// </summary>
        [AdbMethodIdent("AE7E6EDD-F70B-4A9B-8541-4C143F2C2492")]
        public double GetPropertySPC(string name, string substream, string phase, AdbComponent component, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Finds the same row as GetPropertySPC, because the unit index does not take part in the
        /// match.
        /// </summary>
        [AdbMethodIdent("6C0BBFBE-1E88-403A-8F2B-128E60E74FF7")]
        public double GetURPropertySPC(string name, string substream, string phase, AdbComponent component, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Matches only rows stored with the component empty and no bases, as StorePropertySP
        /// writes them.
        /// </summary>
        [AdbMethodIdent("9CB26B01-4333-414B-9679-E871223BAEB1")]
        public double GetPropertySP(string name, string substream, string phase, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Same row as GetPropertySP; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("9A28E5DF-4E1B-46E3-8FA6-ADC3E6C65967")]
        public double GetURPropertySP(string name, string substream, string phase, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// The temperature must equal the stored TempBasis, and the other bases must be unset.
        /// </summary>
        [AdbMethodIdent("D13BC9B0-BD5C-40D7-BB4F-091D3303486A")]
        public double GetPropertySPT(string name, string substream, string phase, double tempbasis, string units, double value)
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Same row as GetPropertySPT; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("737C4165-278C-4908-BF56-FE293AAC97C0")]
        public double GetURPropertySPT(string name, string substream, string phase, double tempbasis, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, t = tempbasis, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Matches on LVPct together with name, substream and phase; the other bases must be unset.
        /// </summary>
        [AdbMethodIdent("2B9A12A2-E522-492F-AD74-6E4D98005210")]
        public double GetPropertySPV(string name, string substream, string phase, double lvpct, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Same row as GetPropertySPV; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("45AF8D7A-7E0E-4C65-A352-61DA2B71340E")]
        public double GetURPropertySPV(string name, string substream, string phase, double lvpct, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, ph = phase, l = lvpct, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Phase must be empty in the stored row, matching what StorePropertySC writes.
        /// </summary>
        [AdbMethodIdent("ECC4957F-29F1-4949-ABDF-CCEC76E42AEB")]
        public double GetPropertySC(string name, string substream, AdbComponent component, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Same row as GetPropertySC; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("8329E1D0-92AF-42E1-A28A-BBA79B8659BF")]
        public double GetURPropertySC(string name, string substream, AdbComponent component, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Finds only the row stored with name and substream alone, not rows that also have a phase
        /// or component.
        /// </summary>
        [AdbMethodIdent("57A188B0-98DA-432D-8838-F69C5915868B")]
        public double GetPropertyS(string name, string substream, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream };
            double res = GetRd(rd);
            return res;
        }


        /// <summary>
        /// Same row as GetPropertyS; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("A3EA3DC1-E8D8-40FD-AC19-E3E8007046D3")]
        public double GetURPropertyS(string name, string substream, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, s = substream, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Substream must be empty in the stored row, matching StorePropertyP.
        /// </summary>
        [AdbMethodIdent("E97F614F-BF13-4142-94E0-AC59F094208D")]
        public double GetPropertyP(string name, string phase, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, ph = phase };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Same row as GetPropertyP; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("3C23D118-8100-46F3-ADAE-FBF5ED0E589C")]
        public double GetURPropertyP(string name, string phase, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, ph = phase, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// A null component looks up the same key as GetProperty.
        /// </summary>
        [AdbMethodIdent("C3E28149-C564-4CC2-851E-BCCB2618F024")]
        public double GetPropertyC(string name, AdbComponent component, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Same row as GetPropertyC; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("84598C06-94B5-4DE0-8738-4001CB08A932")]
        public double GetURPropertyC(string name, AdbComponent component, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, c = component == null ? System.Guid.Empty : component.MyGuid, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Finds only the row whose other seven key fields are all at their defaults.
        /// </summary>
        [AdbMethodIdent("208C7EA7-9411-4612-B45D-858AC67598A7")]
        public double GetProperty(string name, string units, double value) 
        {
            AdbRowDesc rd = new AdbRowDesc() { n = name };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Same row as GetProperty; units does not affect the match.
        /// </summary>
        [AdbMethodIdent("6C98BBE6-02BB-4C31-AB9F-213A003AB4F2")]
        public double GetURProperty(string name, int units, double value) {
            AdbRowDesc rd = new AdbRowDesc() { n = name, u = units };
            double res = GetRd(rd);
            return res;
        }

        /// <summary>
        /// Removes every row and marks the change, without raising OnClearedProperty.
        /// </summary>
        [AdbMethodIdent("17EE548B-878D-42AF-AD20-2D197424C2C3")]
        public void ClearAll()
        {
            if (myPropertyTable != null)
            {
                this.myPropertyTable.Clear();
                this.SetNewChange();
            }
        }

        /// <summary>
        /// Deletes every row with this name, whatever its other key fields. It then raises
        /// OnClearedProperty and marks the change, even when nothing matched. Listener exceptions
        /// are ignored, so the change mark is still set.
        /// </summary>
        [AdbMethodIdent("279CAB19-265F-473C-B881-B7EB28EA09ED")]
        public void ClearProperty(string name)
        {
            if (myPropertyTable != null)
            {
                String criteria = "Name = '" + EscapeFilterValue(name) + "'";
                DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);
                foreach (DataRow row in rowsToBeDeleted)
                {
                    // Delete removes a row added since the last AcceptChanges at once; any other
                    // row is marked Deleted and left out of later Select calls.
                    row.Delete();
                }
                try {
                    if (OnClearedProperty != null)
                        OnClearedProperty(new OnClearPropertyEventArg(name));
                }
                catch (Exception) {
                    //ignore exception.
                }
                this.SetNewChange();
            }
        }

        /// <summary>
        /// Matches this name and substream whatever the phase, component, wet/dry or bases.
        /// </summary>
        [AdbMethodIdent("B32C468F-06C3-4859-AC76-09606592D769")]
        public void ClearPropertyS(string name, string substream)
        {
            if (myPropertyTable != null)
            {
                String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "'";
                DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);
                foreach (DataRow row in rowsToBeDeleted)
                {
                    row.Delete();
                }
                try {
                    if (OnClearedProperty != null)
                        OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream });
                }
                catch (Exception) {
                    //ignore exception.
                }
                this.SetNewChange();
            }
        }

        /// <summary>
        /// Matches this name, substream and phase whatever the component, wet/dry or bases.
        /// </summary>
        [AdbMethodIdent("7D08ACEF-8A55-4856-AFD2-FF0D2D6D8083")]
        public void ClearPropertySP(string name, string substream, string phase)
        {
            if (myPropertyTable != null)
            {
                String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "'";
                DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);
                foreach (DataRow row in rowsToBeDeleted)
                {
                    row.Delete();
                }
                try {
                    if (OnClearedProperty != null)
                        OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream, Phase = phase });
                }
                catch (Exception) {
                    //ignore exception.
                }
                this.SetNewChange();
            }
        }

        /// <summary>
        /// component_id is compared with the Guid-typed Component column, so it is expected as GUID
        /// text. The event passes the same text through in Component.
        /// </summary>
        [AdbMethodIdent("69E8983F-73B6-4FD5-A29F-402C354F4ED7")]
        public void ClearPropertySPC(string name, string substream, string phase, string component_id)
        {
            if (myPropertyTable != null)
            {
                String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND Component = '" + EscapeFilterValue(component_id) + "'";
                DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);
                foreach (DataRow row in rowsToBeDeleted)
                {
                    row.Delete();
                }
                try {
                    if (OnClearedProperty != null)
                        OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream, Phase = phase, Component = component_id });
                }
                catch (Exception) {
                    //ignore exception.
                }
                this.SetNewChange();
            }
        }

        /// <summary>
        /// Also filters on LVPct, but the event reports only name, substream and phase.
        /// </summary>
        [AdbMethodIdent("9E1DF278-64C7-42D6-85B1-96995D639E03")]
        public void ClearPropertySPV(string name, string substream, string phase, double lvpct)
        {
            if (myPropertyTable != null)
            {
                String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND LVPct = '" + lvpct.ToString() + "'";
                DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);
                foreach (DataRow row in rowsToBeDeleted)
                {
                    row.Delete();
                }
                try {
                    if (OnClearedProperty != null)
                        OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream, Phase = phase });
                }
                catch (Exception) {
                    //ignore exception.
                }
                this.SetNewChange();
            }
        }

        /// <summary>
        /// basis 1 selects rows whose WetDry is "DRY"; any other value selects rows whose WetDry is
        /// empty. Temperature, pressure and LVPct are not filtered, so rows with any basis of that
        /// wet/dry kind are deleted.
        /// </summary>
        [AdbMethodIdent("2D3C4234-B1D8-4286-9806-6B65ECFDB44E")]
        public void ClearPropertySPBasis(string name, string substream, string phase, int basis)
        {
            String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = ''";
            if (basis == 1)
            {
                criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = 'DRY'";
            }

            DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);
            foreach (DataRow row in rowsToBeDeleted)
            {
                row.Delete();
            }
            try {
                if (OnClearedProperty != null)
                    OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream, Phase = phase, Basis = basis });
            }
            catch (Exception) {
                //ignore exception.
            }

            this.SetNewChange();
        }

        /// <summary>
        /// Same as ClearPropertySPBasis, with LVPct also filtered.
        /// </summary>
        [AdbMethodIdent("2D7644AE-996F-428A-AB5D-3D34E97DA772")]
        public void ClearPropertySPVBasis(string name, string substream, string phase, int basis, double lvpct)
        {
            String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = '' AND LVPct = '" + lvpct.ToString() + "'";
            if (basis == 1)
            {
                criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = 'DRY' AND LVPct = '" + lvpct.ToString() + "'";
            }

            DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);
            foreach (DataRow row in rowsToBeDeleted)
            {
                row.Delete();
            }
            try {
                if (OnClearedProperty != null)
                    OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream, Phase = phase, Basis = basis });
            }
            catch (Exception) {
                //ignore exception.
            }

            this.SetNewChange();
        }

        /// <summary>
        /// Deletes rows using the same refType mapping as the Store Q methods. A refType above 3
        /// means DRY; 1, 2, 5 and 6 add TempBasis = tref; 1, 3, 5 and 7 add PressureBasis = pref.
        /// For example, refType 7 removes DRY rows with PressureBasis pref at any temperature. For
        /// 0, 4 and values outside 0 to 7, no basis is filtered. The event reports Basis 0 below 4
        /// and 1 otherwise.
        /// </summary>
        [AdbMethodIdent("57894CF4-9E41-4332-A469-E8156830B328")]
        public void ClearPropSPBasisRef(string name, string substream, string phase, int refType, double tref, double pref)
        {
            String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = ''";
            if (refType > 3)
            {
                criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = 'DRY'";
            }
            if (refType == 1 || refType == 2 || refType == 5 || refType == 6)
            {
                criteria = criteria + " AND TempBasis = '" + tref.ToString() + "'";
            }
            if (refType == 1 || refType == 3 || refType == 5 || refType == 7)
            {
                criteria = criteria + " AND PressureBasis = '" + pref.ToString() + "'";
            }

            DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);

            foreach (DataRow row in rowsToBeDeleted)
            {
                row.Delete();
            }

            try {
                if (OnClearedProperty != null)
                    OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream, Phase = phase, Basis = refType < 4 ? 0 : 1 });
            }
            catch (Exception) {
                //ignore exception.
            }

            this.SetNewChange();
        }

        /// <summary>
        /// Same as ClearPropSPBasisRef, with LVPct also part of the filter.
        /// </summary>
        [AdbMethodIdent("C2C26699-1EE8-4F55-84C7-66343D308C05")]
        public void ClearPropSPVBasisRef(string name, string substream, string phase, int refType, double tref, double pref, double lvpct)
        {
            String criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = '' AND LVPct = '" + lvpct.ToString() + "'";
            if (refType > 3)
            {
                criteria = "Name = '" + EscapeFilterValue(name) + "' AND Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "' AND WetDry = 'DRY' AND LVPct = '" + lvpct.ToString() + "'";
            }
            if (refType == 1 || refType == 2 || refType == 5 || refType == 6)
            {
                criteria = criteria + " AND TempBasis = '" + tref.ToString() + "'";
            }
            if (refType == 1 || refType == 3 || refType == 5 || refType == 7)
            {
                criteria = criteria + " AND PressureBasis = '" + pref.ToString() + "'";
            }

            DataRow[] rowsToBeDeleted = myPropertyTable.Select(criteria);

            foreach (DataRow row in rowsToBeDeleted)
            {
                row.Delete();
            }

            try {
                if (OnClearedProperty != null)
                    OnClearedProperty(new OnClearPropertyEventArg(name) { Substream = substream, Phase = phase, Basis = refType < 4 ? 0 : 1 });
            }
            catch (Exception) {
                //ignore exception.
            }

            this.SetNewChange();
        }


        /// <summary>
        /// Empties the table whatever the mask, then returns the base class's result for that mask.
        /// It does not call SetNewChange itself.
        /// </summary>
        public override bool DeleteAllOutput(int mask = 0x3)
        {
            myPropertyTable.Clear();
            return base.DeleteAllOutput(mask);
        }

        /// <summary>
        /// Returns the live table, not a copy. Edits made through it bypass StoreRd, so OnStoringRd
        /// is not raised and SetNewChange is not called.
        /// </summary>
        [AdbMethodIdent("5C7B2E20-2B33-4B73-B306-AA6A27B473A8")]
        public DataTable GetPropertyTable()
        {
            return myPropertyTable;
        }

        /// <summary>
        /// The attribute's ArrayOverride property names the arrayOverride field as a string, so the
        /// two names must stay in step.
        /// </summary>
        [AdbFieldIdent("B604BBC7-C614-4D3B-A770-B8E207D5CD83", ArrayOverride = "arrayOverride")]
        public AdbBaseArray<string, double> PropertyArray;
        /// <summary>
        /// Created in the constructor and bound to this holder.
        /// </summary>
        public ArrayOverride arrayOverride;

        /// <summary>
        /// Method-id interface over the parent's table. Direct value access throws
        /// NotSupportedException, while ExecuteMethod dispatches on a method id to row operations
        /// addressed either by a label in BuildLabel's format or by row index. The remaining
        /// IAdbBaseObject members do nothing.
        /// </summary>
        public class ArrayOverride : IAdbBaseObject
        {
            private AdbPropertyHolder _parent;

            public ArrayOverride(AdbPropertyHolder parent)
            {
                _parent = parent;
            }

            /// <summary>
            /// Values cannot be read this way; every operation goes through ExecuteMethod.
            /// </summary>
            public object Value(object[] id, int currentIndex)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Setting a value this way throws as well; stores go through ExecuteMethod and
            /// StoreRd.
            /// </summary>
            public void SetValue(object[] id, int currentIndex, object newValue)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Restoring is refused in the same way.
            /// </summary>
            public void RestoreValue(object[] id, int currentIndex, object newValue)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Acts only when currentIndex points at the last element of id, which is taken as the
            /// method id. Otherwise, or when no branch matches, it returns null. Arguments are read
            /// by position and cast directly, so a wrong type or too few arguments throws. Label
            /// stores go through StoreRd and raise OnStoringRd; index-based edits write the table
            /// directly and call SetNewChange themselves.
            /// </summary>
            public object ExecuteMethod(object[] id, int currentIndex, object[] arguments)
            {
                object returnValue = null;
                if (currentIndex == (id.Length - 1))
                {
                    // Upper-casing lets callers pass the id in either case.
                    string method = ((string)id[currentIndex]).ToUpper();
                    // Parses arguments[0] as a label and stores arguments[1] under that key
                    // through StoreRd, so the veto event and the 1.0e38 removal rule apply.
                    if (method.Equals("FC5F6558-D1F8-458A-86C2-FA080C7F1A31"))
                    {
                        // string stringRep, double value
                        _parent.StoreRd(new AdbRowDesc(_parent.Top, (string)arguments[0]), (double)arguments[1]);
                    }
                    else if (method.Equals("37235A64-DD35-4CA8-A865-70002E63BE8C"))
                    {
                        // int index, double value.
                        _parent.GetPropertyTable().Rows[(int)arguments[0]][_parent.valueColumn] = (double)arguments[1];
                        // The write by index just before this bypasses StoreRd, so there is no
                        // veto and no 1.0e38 removal; the change mark is set here instead. An
                        // index outside the table throws.
                        _parent.SetNewChange();
                    }
                    else if (method.Equals("3F9CB685-35D7-4328-B775-09BD12A7A1AE"))
                    {
                        // string stringRep, double value
                        _parent.StoreRd(new AdbRowDesc(_parent.Top, (string)arguments[0]), (double)arguments[1]);
                    }
                    else if (method.Equals("26963576-2743-4DB7-8E48-1FD1949371B4"))
                    {
                        // string stringRep
                        DataRow row = _parent.FindRow(new AdbRowDesc(_parent.Top, (string)arguments[0]));
                        if (row != null)
                        {
                            // Returns the value of the labelled row, or null when the label
                            // matches no row.
                            returnValue = row[_parent.valueColumn];
                        }
                    }
                    else if (method.Equals("38BA7D2D-54CB-4536-A057-DBD3BACAD992"))
                    {
                        // string stringRep
                        DataRow row = _parent.FindRow(new AdbRowDesc(_parent.Top, (string)arguments[0]));
                        if (row != null)
                        {
                            // Unit index of the labelled row, or null when there is none.
                            returnValue = row[_parent.unitColumn];
                        }
                    }
                    else if (method.Equals("80563A90-3D33-4162-8855-8635B0DB8FD7"))
                    {
                        // int index.
                        int index = (int)arguments[0];
                        DataRowCollection rows = _parent.GetPropertyTable().Rows;
                        // An index at or past Count returns null rather than throwing.
                        if (rows.Count > index)
                        {
                            returnValue = rows[index][_parent.valueColumn];
                        }
                    }
                    else if (method.Equals("4A1EBE1B-40FA-4E6C-84C9-9C86266F653B"))
                    {
                        // int index.
                        int index = (int)arguments[0];
                        DataRowCollection rows = _parent.GetPropertyTable().Rows;
                        // Same bounds check as the value-by-index branch, here returning the unit
                        // index.
                        if (rows.Count > index)
                        {
                            returnValue = rows[index][_parent.unitColumn];
                        }
                    }
                    else if (method.Equals("9C5CDE8A-02AC-4CA7-8E30-7FF416471742"))
                    {
                        // - Get Row Count.
                        returnValue = _parent.GetPropertyTable().Rows.Count;
                    }
                    else if (method.Equals("4DF04B57-CA54-445D-8FE7-9F319C73E31C"))
                    {
                        // Arguments are index, label and value. The index applies only when no row
                        // has that key; an existing row is updated where it is.
                        _parent.StoreRd(new AdbRowDesc(_parent.Top, (string)arguments[1]), (double)arguments[2], (int)arguments[0]);
                    }
                    else if (method.Equals("5A53BDD0-CC7F-4F07-9E52-C0E5B824F254"))
                    {
                        // delete at a specific index.
                        _parent.GetPropertyTable().Rows.RemoveAt((int)arguments[0]);
                        // Removes by position directly; an index outside the table throws.
                        _parent.SetNewChange();
                    }
                    else if (method.Equals("962455EA-E7D3-4C3B-BD9A-497E10F32B9B"))
                    {
                        DataRow row = _parent.FindRow(new AdbRowDesc(_parent.Top, (string)arguments[0]));
                        if (row != null)
                        {
                            // Removes the labelled row outright rather than marking it Deleted as
                            // the Clear methods do.
                            _parent.GetPropertyTable().Rows.Remove(row);
                            _parent.SetNewChange();
                        }
                    }
                    else if (method.Equals("78ED98C2-1AE5-4AD1-821F-DF074C713721"))
                    {
                        // int index.
                        int index = (int)arguments[0];
                        // The index is not range-checked. The label returned has BuildLabel's
                        // format and does not carry the unit index.
                        DataRow row = _parent.GetPropertyTable().Rows[index];
                        returnValue = _parent.BuildLabel(row);
                    }
                    else if (method.Equals("C1629C0C-6140-4BDB-90A0-EA287548449E"))
                    {
                        // string stringRep
                        DataRow row = _parent.FindRow(new AdbRowDesc(_parent.Top, (string)arguments[0]));
                        // IndexOf gives -1 when FindRow returned null, so an unknown label yields
                        // -1.
                        returnValue = _parent.GetPropertyTable().Rows.IndexOf(row);
                    }
                    else if (method.Equals("BBE3897E-F50A-4331-BAD3-C1137E7AA813"))
                    {
                        // Removes every row without raising OnClearedProperty, then marks the
                        // change.
                        _parent.GetPropertyTable().Rows.Clear();
                        _parent.SetNewChange();
                    }
                }
                return returnValue;
            }

            /// <summary>
            /// Does nothing; the parent's Read loads the rows.
            /// </summary>
            public void SetValue(XmlReader reader, AdbGuidCache guidCache)
            {
            }

            /// <summary>
            /// Returns null; the rows are written by the parent's Write.
            /// </summary>
            public string OutputString(AdbGuidCache guidCache)
            {
                return null;
            }

            public void Traverse()
            {
                // Do nothing for now.
            }

            /// <summary>
            /// Reports success without touching the table; the parent's DeleteAllOutput is the one
            /// that clears it.
            /// </summary>
            public bool DeleteAllOutput(int mask = 0x3)
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true when at least one row has this substream and phase, whatever its name or
        /// other fields. A null argument matches the empty default, as explained at
        /// EscapeFilterValue.
        /// </summary>
        internal bool HasSubstreamPhaseProps(string substream, string phase) {
            String criteria = "Substream = '" + EscapeFilterValue(substream) + "' AND Phase = '" + EscapeFilterValue(phase) + "'";
            DataRow[] rowsMatchingCriteria = myPropertyTable.Select(criteria);
            return rowsMatchingCriteria != null && rowsMatchingCriteria.Length > 0;
        }

    }

}
