/*
 * Represents a flowsheet record in the ADB data model. It holds keyed arrays of blocks, streams,
 * controllers, annotations and sensitivities, and has methods that add, rename, look up and remove
 * those children. Path lookups parse a path into segments and descend through each named block's
 * "Simulation" sub-flowsheet until the last segment remains; that segment is then looked up in the
 * flowsheet reached. Removal disconnects streams, empties sub-flowsheets recursively, drops
 * records from the top's record map and notifies the top of each delete. Orphan cleanup takes
 * three calls in order: SaveObjects fills two GUID-keyed dictionaries, RemoveSavedObject strikes
 * out records still in use, and DeleteUnusedObjects deletes what remains and then discards both
 * dictionaries.
 */
using Belnelia.Adb.AdbConfigOptions;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// This Record may be used by clients to build Flowsheet models and instances.
    /// </summary>
    [Guid("0C1B0347-8CDF-4384-9334-B8D0AFED0470")]
    [ComVisible(true)]
    public class AdbFlowsheet : AdbBase
    {
        /// <summary>
        /// This is a helper class used to clear Column Legacy data.
        /// Execution is delayed until the ADB Object is Populated.
        /// </summary>
        protected class ClearLegacy : DelayedAction
        {
            /// <summary>
            /// Flowsheet against which the stored path is resolved when Execute finally runs.
            /// </summary>
            private AdbFlowsheet _thisFlow;
            /// <summary>
            /// Kept as an unparsed string; it goes through SimulationBlockFromPath only at
            /// execution time, so the block is found in whatever state the flowsheet has then.
            /// </summary>
            private string _pathToColumn;

            /// <summary>
            /// Only stores its arguments. No lookup happens here, so a path that cannot be resolved
            /// yet does no harm when the action is queued.
            /// </summary>
            public ClearLegacy(AdbFlowsheet thisFlow, string path)
            {
                _thisFlow = thisFlow;
                _pathToColumn = path;
            }

            /// <summary>
            /// Resolves the path from this flowsheet and acts only when the result is an AdbColumn.
            /// A missing path or a block of another type makes the "as" cast yield null, and the
            /// action then does nothing.
            /// </summary>
            public override void Execute()
            {
                AdbColumn col = _thisFlow.SimulationBlockFromPath(_pathToColumn) as AdbColumn;
                if (col != null)
                {
                    // A single argument array holding true is shared by all four ExecutePath calls
                    // below.
                    var objArr = new Object[] { true };
                    // Each call passes a two-element identifier path. The second identifier is the
                    // same in all four calls and only the first differs, so the same operation is
                    // applied to four different targets on the column.
                    col.ExecutePath(new Object[] { "f9e1d11c-f5b3-480c-b47e-7e14e28dd5d1", "BBE3897E-F50A-4331-BAD3-C1137E7AA813" }, objArr);
                    col.ExecutePath(new Object[] { "a0435b38-5ccf-4739-974b-34e7009f32b7", "BBE3897E-F50A-4331-BAD3-C1137E7AA813" }, objArr);
                    col.ExecutePath(new Object[] { "c3b2be25-af18-45cb-910c-1e972519e2e9", "BBE3897E-F50A-4331-BAD3-C1137E7AA813" }, objArr);
                    col.ExecutePath(new Object[] { "21ca6058-eabd-4db9-b826-e8a7ab30a28a", "BBE3897E-F50A-4331-BAD3-C1137E7AA813" }, objArr);
                }
            }
        }

        /// <summary>
        /// Maps a record's GUID string to the record. SaveObjects fills it, RemoveSavedObject
        /// prunes it, and DeleteUnusedObjects reads it and then sets it back to null. It is null
        /// before the first SaveObjects call and after each cleanup.
        /// </summary>
        private Dictionary<string, AdbBaseRecord> savedRecords;
        /// <summary>
        /// Uses the same child GUID keys as savedRecords but maps each one to the record that owns
        /// it: a flowsheet, block, case or manager. DeleteUnusedObjects uses that owner to choose
        /// how the child is removed.
        /// </summary>
        private Dictionary<string, AdbBaseRecord> savedRecordParents;

        /// <summary>
        /// Parent Flowsheet
        /// </summary>
        /// <remarks>Not on Sub Flowsheet</remarks>
        public const string ParentFlowsheetIdent = "B0233E04-F5B3-4CC1-BD10-6242264F3279";
        /// <summary>
        /// The attribute binds the field to its identifier. The const lets code name the field by
        /// identifier without repeating the literal.
        /// </summary>
        [AdbFieldIdent(ParentFlowsheetIdent)]
        public AdbFlowsheet ParentFlowsheet;

        /// <summary>
        /// Parent Block
        /// </summary>
        /// <remarks>Not on Sub Flowsheet</remarks>
        public const string ParentBlockIdent = "3C6B7FBB-4809-4430-A433-C62BF69DEB91";
        [AdbFieldIdent(ParentBlockIdent)]
        public AdbBlock ParentBlock;

        /// <summary>
        /// Name of the Flowsheet
        /// </summary>
        [AdbFieldIdent("FE6FAA69-79C7-4D71-A695-300A4171A239")]
        public string FlowsheetName;

        /// <summary>
        /// Blocks
        /// </summary>
        public const string BlocksIdent = "17D557EE-0E3B-4F65-89CF-8988433F57BB";
        /// <summary>
        /// The add, rename and remove methods never assign into Blocks directly. They go through
        /// ArrayAppend and ArrayRemoveAtLocation with this identifier.
        /// </summary>
        [AdbFieldIdent(BlocksIdent)]
        public AdbBaseArray<string, AdbBlock> Blocks;

        /// <summary>
        /// Sensitivity within flowsheets
        /// </summary>
        public const string SensitivityIdent = "904dd1b9-d11a-4919-b7df-108c20ffc9ed";
        /// <summary>
        /// GetSensitivityFromPath creates this array lazily and appends entries to it, so a lookup
        /// can grow it.
        /// </summary>
        [AdbFieldIdent(SensitivityIdent)]
        public AdbBaseArray<string, AdbSensitivity> Sensitivity;

        /// <summary>
        /// Streams
        /// </summary>
        public const string StreamsIdent = "74FD7DAC-6707-4CC1-80DE-36FADFA7800B";
        /// <summary>
        /// Changed only through StreamsIdent by AddStream, RenameStream and RemoveStreamRecord; it
        /// is null until the first AddStream or a load fills it.
        /// </summary>
        [AdbFieldIdent(StreamsIdent)]
        public AdbBaseArray<String, AdbStream> Streams;

        /// <summary>
        /// Annotations
        /// </summary>
        public const string AnnotationsIdent = "C8CE8A72-9C5E-4FEE-8FD2-9B32C6654F87";
        /// <summary>
        /// AddAnnotation fills this array; no method here removes annotations.
        /// </summary>
        [AdbFieldIdent(AnnotationsIdent)]
        public AdbBaseArray<String, AdbAnnotation> Annotations;

        /// <summary>
        /// FlowsheetType
        /// </summary>
        [AdbFieldIdent("217DF349-385B-40AA-9980-7FA1EC316E4D")]
        public string FlowsheetType;
        /// <summary>
        /// IsBatch
        /// </summary>
        [AdbFieldIdent("E32EF6C6-C98C-43EA-B3A8-0CE26467BA7E")]
        public bool? IsBatch;
        /// <summary>
        /// VarListTimeProfile Record if the Flowsheet is Batch
        /// </summary>
        [AdbFieldIdent("C82BE252-DF5E-4682-8A41-83B1C93FE22B")]
        public AdbVarListTimeProfile VarListTimeProfile;
        /// <summary>
        /// Array of Defines To EO Names
        /// </summary>
        [AdbFieldIdent("27C0E35A-53A4-4587-8F60-D2D3F9B316A8")]
        public AdbBaseArray<String, String> DefineToEONameMap;
        /// <summary>
        /// Controllers
        /// </summary>
        public const string ControllersIdent = "FB9B9DF0-1543-4AB6-B0C1-278F55795889";
        /// <summary>
        /// Changed through ControllersIdent by AddController and RemoveControllerRecord.
        /// </summary>
        [AdbFieldIdent(ControllersIdent)]
        public AdbBaseArray<String, AdbController> Controllers;
        /// <summary>
        /// Unit Procedurese
        /// </summary>
        public const string UnitProcedureIdent = "be4b1f05-0c9c-4f55-ac4e-71fef3ab27de";
        [AdbFieldIdent(UnitProcedureIdent)]
        public AdbBaseArray<String, AdbUnitProcedure> UnitProcedures;

        /// <summary>
        /// Keys of the sub-flowsheets that RemoveBlockRecord empties when a block is deleted. Path
        /// lookups and SaveFlowsheetObjects follow only "Simulation".
        /// </summary>
        string[] fsnames = { "Simulation", "Economics" };

        /// <summary>
        /// Static, so one count is shared by every AdbFlowsheet in the process.
        /// </summary>
        static int counter;
        private int instance;

        /// <summary>
        /// Each of the three constructors numbers the new instance from the shared counter after
        /// base construction.
        /// </summary>
        public AdbFlowsheet(AdbTop top, Guid? existingGuid) : base(top, existingGuid)
        {
            // Post-increment: the first flowsheet built gets 0, the second 1, and so on.
            instance = counter++;
        }

        /// <summary>
        ///  Creates a standalone flowsheet record owned by top
        /// </summary>
        /// <param name="top"></param>
        public AdbFlowsheet(AdbTop top)
            : base(top)
        {
            instance = counter++;
        }

        /// <summary>
        /// Creates a standalone flowsheet record not owned by a top
        /// </summary>
        public AdbFlowsheet()
        {
            instance = counter++;
        }

        /// <summary>
        /// RemoveDefineToEONameMap. Remove the mapping if the name exists in the map.
        /// </summary>
        /// <param name="sDefineName"></param>
        [AdbMethodIdent("D958861E-C58F-4E05-8411-E633BCC3788B")]
        public void RemoveDefineToEONameMap(String sDefineName)
        {
            // FindID searches by key, and -1 is taken to mean absent, so removing a name that is
            // not mapped leaves the map unchanged.
            int indx = DefineToEONameMap.FindID(sDefineName);
            if (indx != -1)
            {
                DefineToEONameMap.RemoveAtLocation(indx);
            }
        }

        /// <summary>
        /// ArrayKey
        /// </summary>
#pragma warning disable 0169, 0067
        public string ArrayKey{get;set;}
#pragma warning restore 0169, 0067

        /// <summary>
        /// Add block
        /// </summary>
        /// <param name="newBlock"></param>
        /// <param name="blockId"></param>
        [AdbMethodIdent("E8494DA9-075F-4628-8519-C40F99FB9986")]
        public void AddBlock(AdbBlock newBlock, String blockId)
        {
            //sets the Id and flowsheet in the block record;
            newBlock.SetScalarValue("4E87A2BD-421B-4B63-8ED8-79E387678252", blockId);
            newBlock.SetScalarValue("B6FEC974-2F6F-4339-BFCD-45D1D91B3C26", this);

            // Created lazily, owned by Top with this flowsheet as parent, so the first block added
            // to an empty flowsheet has an array to go into.
            if (Blocks == null)
            {
                Blocks = new AdbBaseArray<String, AdbBlock>(Top, this);
            }
            // Appends under blockId as the key. Path lookups later find the block by this key, so
            // it should match the ID just set on the block.
            ArrayAppend(BlocksIdent, blockId, newBlock);
        }

        /// <summary>
        /// Add stream
        /// </summary>
        /// <param name="newStream"></param>
        /// <param name="streamId"></param>
        [AdbMethodIdent("9C2CA0CC-B2A5-4E11-A82D-D6EE8B2FE993")]
        public void AddStream(AdbStream newStream, String streamId)
        {
            // The stream gets its ID and its back-reference to this flowsheet before it is
            // appended, the same pattern AddBlock follows, but with the identifiers exposed as
            // AdbStream constants.
            newStream.SetScalarValue(AdbStream.IDIdent, streamId);
            newStream.SetScalarValue(AdbStream.ParentIdent, this);

            // Created lazily, the same way AddBlock creates Blocks.
            if (Streams == null)
            {
                Streams = new AdbBaseArray<String, AdbStream>(Top, this);
            }
            ArrayAppend(StreamsIdent, streamId, newStream);
        }

        /// <summary>
        /// AddController
        /// </summary>
        /// <param name="newController"></param>
        /// <param name="controllerId"></param>
        [AdbMethodIdent("2426292D-ACD4-48B9-82A8-1A21252F41DE")]
        public void AddController(AdbController newController, String controllerId)
        {
            // ID first, then the back-reference to this flowsheet, before the controller enters
            // the lazily created array.
            newController.SetScalarValue("CEC461D6-248B-4A00-A235-CBB127AADE47", controllerId);
            newController.SetScalarValue("EAF376AE-88AC-4E34-9290-625502D53E6B", this);

            if (Controllers == null)
            {
                Controllers = new AdbBaseArray<String, AdbController>(Top, this);
            }
            ArrayAppend(ControllersIdent, controllerId, newController);
        }

        /// <summary>
        /// AddAnnotation
        /// </summary>
        /// <param name="newAnnotation"></param>
        /// <param name="annotationId"></param>
        [AdbMethodIdent("C5F0BF60-20EF-4606-903C-EF5CEA3C1A6A")]
        public void AddAnnotation(AdbAnnotation newAnnotation, String annotationId)
        {
            // Sets the ID and parent before appending, following the other add methods.
            newAnnotation.SetScalarValue("9AC1706A-563C-48FE-9D59-3CB5F10C1CE6", annotationId);
            newAnnotation.SetScalarValue("7AD858DA-5B3E-4488-BF6B-F34249497636", this);
            if (Annotations == null)
            {
                Annotations = new AdbBaseArray<string, AdbAnnotation>(Top, this);
            }
            ArrayAppend(AnnotationsIdent, annotationId, newAnnotation);
        }

        /// <summary>
        /// GetBlockGuid
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetBlockGuid(string[] paths, int index)
        {
            // Returns null when any path segment fails to resolve, when the final flowsheet has no
            // Blocks array, or when the last segment names no block.
            string guid = null;
            // For example, paths {"C1","B2"} with index 0 reaches C1's "Simulation" sub-flowsheet,
            // and B2 is then looked up there.
            AdbFlowsheet fs = GetFlowsheetForPath(paths, index);
            if (fs != null && fs.Blocks != null)
            {
                // The last segment is always the block key. The earlier segments only select the
                // flowsheet.
                var block = fs.Blocks.ValueAt(paths[paths.Length - 1]) as AdbBase;
                if (block != null)
                {
                    guid = block.RecordGuid();
                }
            }
            return guid;
        }

        /// <summary>
        /// GetBlockFromPath
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public AdbBlock GetBlockFromPath(string[] paths, int index)
        {
            // Same walk as GetBlockGuid but returns the block itself; null whenever the walk or
            // the final key lookup fails.
            AdbBlock block = null;
            AdbFlowsheet fs = GetFlowsheetForPath(paths, index);
            if (fs != null && fs.Blocks != null)
            {
                block = fs.Blocks.ValueAt(paths[paths.Length - 1]);
            }
            return block;
        }

        /// <summary>
        /// GetSensitivityFromPath
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public AdbSensitivity GetSensitivityFromPath(string[] paths, int index)
        {
            // Get-or-create with side effects. If the flowsheet is found, a missing Sensitivity
            // array or entry for the last segment is created. The returned record always has its
            // rows and column headers cleared, even when it already existed.
            AdbFlowsheet fs = GetFlowsheetForPath(paths, index);
            if (fs == null)
            {
                return null;
            }

            if (fs.Sensitivity == null)
            {
                // The array goes on the flowsheet that was reached, which may be a sub-flowsheet,
                // but it is built with this flowsheet's Top.
                fs.Sensitivity = new AdbBaseArray<String, AdbSensitivity>(Top, fs);
            }
            if (fs.Sensitivity.ValueAt(paths[paths.Length - 1]) == null)
            {
                // The new sensitivity is keyed by the last path segment, the same key the
                // following lookups use.
                var sensitivity = new AdbSensitivity(Top, null);
                fs.Sensitivity.Append(paths[paths.Length - 1], sensitivity);
            }

            // Reads the entry again after the possible append. If it is still absent, null is
            // returned instead of a record.
            if (fs.Sensitivity.ValueAt(paths[paths.Length - 1]) == null)
            {
                return null;
            }
            var senseRec = fs.Sensitivity.ValueAt(paths[paths.Length - 1]);

            if (senseRec.rows != null)
            {
                // Existing rows and headers are cleared on every call, so callers get a record
                // that is empty of both and must refill it.
                senseRec.rows.Clear(true);
            }
            if (senseRec.columnHeaders != null)
            {
                senseRec.columnHeaders.Clear(true);
            }
            return senseRec;
        }

        /// <summary>
        /// GetStreamGuid
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetStreamGuid(String[] paths, int index)
        {
            // Null unless the flowsheet resolves, has a Streams array and holds a stream under the
            // last segment; otherwise it follows GetBlockGuid.
            String guid = null;
            AdbFlowsheet fs = GetFlowsheetForPath(paths, index);
            if (fs != null)
            {
                if (fs.Streams != null)
                {
                    var stream = fs.Streams.ValueAt(paths[paths.Length - 1]) as AdbBase;
                    if (stream != null)
                    {
                        guid = stream.RecordGuid();
                    }
                }
            }
            return guid;
        }

        /// <summary>
        /// GetControllerGuid
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetControllerGuid(String[] paths, int index)
        {
            // Same resolution as GetStreamGuid, applied to the Controllers array.
            String guid = null;
            AdbFlowsheet fs = GetFlowsheetForPath(paths, index);
            if (fs != null)
            {
                if (fs.Controllers != null)
                {
                    var controller = fs.Controllers.ValueAt(paths[paths.Length - 1]) as AdbBase;
                    if (controller != null)
                    {
                        guid = controller.RecordGuid();
                    }
                }
            }
            return guid;
        }

        /// <summary>
        /// GetControllerFromPath
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public AdbController GetControllerFromPath(string[] paths, int index)
        {
            // Null when the flowsheet does not resolve, has no Controllers array, or has no
            // controller under the last segment.
            AdbController ctlr = null;
            AdbFlowsheet fs = GetFlowsheetForPath(paths, index);
            if (fs != null && fs.Controllers != null)
            {
                ctlr = fs.Controllers.ValueAt(paths[paths.Length - 1]);
            }
            return ctlr;
        }

        /// <summary>
        /// GetFlowsheetForPath
        /// </summary>
        /// <param name="paths"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected AdbFlowsheet GetFlowsheetForPath(String[] paths, int index)
        {
            // Recursive. Each segment before the last must name a block in the current flowsheet,
            // and the walk continues in that block's "Simulation" sub-flowsheet with index + 1.
            // The flowsheet reached when index is the last position is returned. For
            // {"C1","S","B3"}: index 0 enters C1's sub-flowsheet, index 1 enters S's, and index 2
            // is last, so that flowsheet is returned for B3. An empty array, or an index at or
            // past the end, gives null.
            AdbFlowsheet fs = null;
            if (index < paths.Length)
            {
                if (index == paths.Length - 1)
                {
                    fs = this;
                }
                else
                {
                    //If not last array, the next sim block should be a column
                    AdbBlock mblock = Blocks == null ? null : Blocks.ValueAt(paths[index]);
                    // A segment naming no block, or a block without sub-flowsheets, ends the walk
                    // with null.
                    if (mblock != null && mblock.SubFlowsheets != null)
                    {
                        // Only the "Simulation" sub-flowsheet is followed, so a path can never
                        // reach an "Economics" one.
                        AdbFlowsheet mflow = mblock.SubFlowsheets.ValueAt("Simulation");
                        if (mflow != null)
                        {
                            fs = mflow.GetFlowsheetForPath(paths, index + 1);
                        }
                    }
                }
            }
            return fs;
        }

        /// <summary>
        /// RemoveBlock
        /// </summary>
        /// <param name="b"></param>
        [AdbMethodIdent("F7A95DB3-4B2E-430A-B630-8105CE89BE53")]
        public void RemoveBlock(AdbBlock b)
        {
            // Public entry point. DeleteUnusedObjects calls the private method directly on the
            // parent flowsheet it recorded.
            RemoveBlockRecord(b);
        }

        /// <summary>
        /// RemoveBlockRecord
        /// </summary>
        /// <param name="b"></param>
        private void RemoveBlockRecord(AdbBlock b)
        {

            // A null block is a no-op.
            if (b == null)
            {
                return;
            }
            if (b.Inlets != null)
            { //Work backwards since there may be Adjust removal, which then deletes its data as well
                // ValueAtLocation(i) reads from the end. Inlets and outlets are disconnected
                // before the membership check below, so they are disconnected even if the block
                // turns out not to be in this flowsheet.
                for (int i = b.Inlets.Length - 1; i >= 0; i--)
                {
                    var con = b.Inlets.ValueAtLocation(i);
                    if (con != null && con.Stream != null)
                    {
                        AdbStream conStream = con.Stream;
                        b.DisconnectInlet(conStream);
                    }
                }
            }
            if (b.Outlets != null)
            { //Work backwards since there may be Adjust removal, which then deletes its data as well
                for (int i = b.Outlets.Length - 1; i >= 0; i--)
                {
                    var con = b.Outlets.ValueAtLocation(i);
                    if (con != null && con.Stream != null)
                    {
                        AdbStream conStream = con.Stream;
                        b.DisconnectOutlet(conStream);
                    }
                }
            }

            // Only after the disconnections is membership tested. A block not found here keeps its
            // sub-flowsheets and its record-map entry.
            int indx = Blocks.FindValue(b);
            if (indx == -1)
            {
                return;
            }

            if (b.SubFlowsheets != null)
            {
                // Both the "Simulation" and "Economics" sub-flowsheets are emptied, if present.
                foreach (String fsname in fsnames)
                {
                    AdbFlowsheet subFs = b.SubFlowsheets.ValueAt(fsname);
                    if (subFs != null)
                    {
                        // The length is captured once and location 0 is removed that many times.
                        // Each removal shifts the array, so with three streams the three calls
                        // each take whatever is first at the time.
                        int subLen = 0;
                        if (subFs.Streams != null)
                        {
                            subLen = subFs.Streams.Length;
                            for (int j = 0; j < subLen; j++)
                            {
                                var subStream = subFs.Streams.ValueAtLocation(0);
                                // Streams are removed before blocks. That way each stream is
                                // disconnected from its source and destination blocks while those
                                // blocks still exist.
                                subFs.RemoveStream(subStream);
                            }
                        }
                        if (subFs.Blocks != null)
                        {
                            subLen = subFs.Blocks.Length;
                            for (int j = 0; j < subLen; j++)
                            {
                                var subBlock = subFs.Blocks.ValueAtLocation(0);
                                // Recursive, so nested sub-flowsheets inside sub-blocks are
                                // emptied depth-first before their parents.
                                subFs.RemoveBlockRecord(subBlock);
                            }
                        }
                        // The emptied sub-flowsheet is dropped from the record map and announced
                        // as deleted. It is not removed from b.SubFlowsheets.
                        _top.RecordMap.Remove(subFs.MyGuid, -1L);
                        _top.NotifyOnRecordDelete(subFs);
                    }
                }
            }

            // Order: take the block out of Blocks, call its CleanUp, then drop it from the record
            // map and notify, after its children have already gone.
            ArrayRemoveAtLocation(BlocksIdent, indx);
            b.CleanUp();

            _top.RecordMap.Remove(b.MyGuid, -1L);
            _top.NotifyOnRecordDelete(b);
        }

        /// <summary>
        /// RenameBlock
        /// </summary>
        /// <param name="b"></param>
        /// <param name="newId"></param>
        [AdbMethodIdent("600995D0-83CB-4768-856E-EDA5C7A7609F")]
        public void RenameBlock(AdbBlock b, string newId)
        {
            // Uses the same ID identifier as AddBlock. The block is then removed and appended
            // again under newId, so it moves to the end: renaming A in {A,B,C} to D gives {B,C,D}.
            // A block not in Blocks only has its ID field changed.
            b.SetScalarValue("4E87A2BD-421B-4B63-8ED8-79E387678252", newId);
            int indx = Blocks.FindValue(b);
            if (indx != -1)
            {
                ArrayRemoveAtLocation(BlocksIdent, indx);
                ArrayAppend(BlocksIdent, newId, b);
            }
        }

        /// <summary>
        /// RenameStream
        /// </summary>
        /// <param name="s"></param>
        /// <param name="newId"></param>
        [AdbMethodIdent("F291D84D-9D13-43DD-B56D-88D44F24E753")]
        public void RenameStream(AdbStream s, String newId)
        {
            // As in RenameBlock, the renamed stream is removed and appended again, so it moves to
            // the end of Streams under the new key.
            s.SetScalarValue(AdbStream.IDIdent, newId);
            int indx = Streams.FindValue(s);
            if (indx != -1)
            {
                ArrayRemoveAtLocation(StreamsIdent, indx);
                ArrayAppend(StreamsIdent, newId, s);
            }
        }

        /// <summary>
        /// RemoveStream
        /// </summary>
        /// <param name="s"></param>
        [AdbMethodIdent("09FF79F4-0A1B-46D5-B5DA-9A95258DDF4B")]
        public void RemoveStream(AdbStream s)
        {
            RemoveStreamRecord(s);
        }

        /// <summary>
        /// RemoveStreamRecord
        /// </summary>
        /// <param name="s"></param>
        private void RemoveStreamRecord(AdbStream s)
        {
            // Unlike block removal, a stream not in this flowsheet's Streams array returns before
            // anything is disconnected or deleted.
            int indx = Streams.FindValue(s);
            if (indx == -1)
            {
                return;
            }

            // disconnect streams from this flowsheet, if required
            AdbConnection src = s.Source;
            // Detaches the stream from both ends: it is an outlet of its source block and an inlet
            // of its destination block.
            if (src != null && src.Block != null)
            {
                src.Block.DisconnectOutlet(s);
            }
            AdbConnection des = s.Destination;
            if (des != null && des.Block != null)
            {
                des.Block.DisconnectInlet(s);
            }

            if (s.Substreams != null)
            {
                int numSubs = s.Substreams.Length;
                for (int j = 0; j < numSubs; j++)
                {
                    // remove the first substream until we have removed all of them,
                    // which also removes them from the top record array
                    var sub = s.Substreams.ValueAtLocation(0);
                    // Each phase record of the substream (Vapor, Liquid1, Liquid2, Solid) that
                    // exists is dropped from the record map and announced as deleted.
                    if (sub.Vapor != null)
                    {
                        _top.RecordMap.Remove(sub.Vapor.MyGuid, -1L);
                        _top.NotifyOnRecordDelete(sub.Vapor);
                    }
                    if (sub.Liquid1 != null)
                    {
                        _top.RecordMap.Remove(sub.Liquid1.MyGuid, -1L);
                        _top.NotifyOnRecordDelete(sub.Liquid1);
                    }
                    if (sub.Liquid2 != null)
                    {
                        _top.RecordMap.Remove(sub.Liquid2.MyGuid, -1L);
                        _top.NotifyOnRecordDelete(sub.Liquid2);
                    }
                    if (sub.Solid != null)
                    {
                        _top.RecordMap.Remove(sub.Solid.MyGuid, -1L);
                        _top.NotifyOnRecordDelete(sub.Solid);
                    }
                    // Mass fractions are cleared before the substream leaves the stream's
                    // Substreams array through its identifier.
                    sub.MassFractions = null;
                    s.ArrayRemoveAtLocation(AdbStream.SubstreamsIdent, 0);
                    // The substream record itself is dropped from the record map after its phases.
                    _top.RecordMap.Remove(sub.MyGuid, -1L);
                }
            }

            // The stream itself goes last, after its connections and substreams.
            ArrayRemoveAtLocation(StreamsIdent, indx);
            _top.RecordMap.Remove(s.MyGuid, -1L);
            _top.NotifyOnRecordDelete(s);
        }

        /// <summary>
        /// RemoveController
        /// </summary>
        /// <param name="c"></param>
        [AdbMethodIdent("1BED6B8D-248C-47F3-8026-2C6A3FB62A11")]
        public void RemoveController(AdbController c)
        {
            RemoveControllerRecord(c);
        }

        /// <summary>
        /// RemoveControllerRecord
        /// </summary>
        /// <param name="c"></param>
        private void RemoveControllerRecord(AdbController c)
        {
            // A null controller, or one not in this flowsheet's Controllers array, is a no-op.
            if (c == null)
            {
                return;
            }
            int indx = Controllers.FindValue(c);
            if (indx == -1)
            {
                return;
            }

            ArrayRemoveAtLocation(ControllersIdent, indx);
            // CleanUp runs after the array removal and before the record-map removal, the same
            // order used for blocks.
            c.CleanUp();
            _top.RecordMap.Remove(c.MyGuid, -1L);
            _top.NotifyOnRecordDelete(c);
        }

        /// <summary>
        /// Simulation Block From Path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [AdbMethodIdent("2E57A94E-2E85-45CC-AFC7-5CEF4B87AC24")]
        public AdbBlock SimulationBlockFromPath(String path)
        {
            // ParsePath produces the segment array that GetBlockFromPath walks from index 0.
            var pathArr = AdbTopRecord.ParsePath(path);
            AdbBlock b = GetBlockFromPath(pathArr, 0);
            return b;
        }

        /// <summary>
        /// SensitivityFromPath
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [AdbMethodIdent("0A576EED-2ABC-42FB-BEBB-C20C1EE53849")]
        public AdbSensitivity SensitivityFromPath(String path)
        {
            // Through GetSensitivityFromPath, this creates the sensitivity when it is missing and
            // always clears its rows and headers.
            var pathArr = AdbTopRecord.ParsePath(path);
            AdbSensitivity s = GetSensitivityFromPath(pathArr, 0);
            return s;
        }

        /// <summary>
        /// SimulationControllerFromPath
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [AdbMethodIdent("40454FCA-7801-4AA0-BB4E-61F4C8B514E0")]
        public AdbController SimulationControllerFromPath(String path)
        {
            var pathArr = AdbTopRecord.ParsePath(path);
            AdbController c = GetControllerFromPath(pathArr, 0);
            return c;
        }

        /// <summary>
        /// RemoveEquipmentBlocks
        /// </summary>
        [AdbMethodIdent("5E412274-E9AF-49DB-B6F3-07F990B8883F")]
        public void RemoveEquipmentBlocks()
        {
            // removes block record of project equipment
            if (Blocks != null)
            {
                // Iterates from the last index down, so removing entry i does not shift the
                // entries still to be visited.
                int numBlocks = Blocks.Length;
                if (numBlocks > 0)
                {
                    // Walk backwards to handle array removal
                    for (int i = numBlocks - 1; i >= 0; i--)
                    {
                        var b = Blocks.ValueAtLocation(i);
                        // Cost values are reinitialised on unit-operation blocks whether or not
                        // they are removed afterwards.
                        if (b is AdbUoBlock)
                        {
                            ((AdbUoBlock)b).ReinitializeCostValues();
                        }
                        // remove any equipment blocks in thisBlock
                        b.RemoveEquipmentBlocks();
                        // Tests only the immediate base class. A class deriving directly from
                        // AdbProjectEquipment matches, but one deriving from such a class does
                        // not, and neither does AdbProjectEquipment itself. Nested equipment was
                        // already removed by the recursive call above.
                        if (b.GetType().BaseType.Equals(typeof(AdbProjectEquipment)))
                        {
                            RemoveBlockRecord(b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full Path
        /// </summary>
        /// <param name="delimeter"></param>
        /// <returns></returns>
        [AdbMethodIdent("49833C00-D420-46F4-91B6-698338DAE926")]
        public String FullPath(String delimeter)
        {
            // A flowsheet with no ParentBlock, such as a top-level one, yields an empty string.
            // Otherwise the parent block's path is returned, and this flowsheet's own name is not
            // added.
            String path = "";
            AdbBlock block = ParentBlock;
            if (block != null)
            {
                path = block.FullPath(delimeter);
            }
            return path;
        }

        /// <summary>
        /// This flowsheet and all in it are defined
        /// </summary>
        public void DeExempt()
        {
            // Clears Reachable on this flowsheet and then calls DeExempt on each block and each
            // stream. Controllers and annotations are not visited.
            Reachable = false;
            if (Blocks != null)
            {
                for (int i = Blocks.Length - 1; i >= 0; i--)
                {
                    var block = Blocks.ValueAtLocation(i);
                    block.DeExempt();
                }
            }
            if (Streams != null)
            {
                for (int i = Streams.Length - 1; i >= 0; i--)
                {
                    var stream = Streams.ValueAtLocation(i);
                    stream.DeExempt();
                }
            }
        }

        [AdbMethodIdent("4338A8AD-E1CA-4208-923C-70F551424D50")]
        public void ClearLegacyTPSARWhenReady(String pathToColumn)
        {
            // Hands a ClearLegacy action to Top, which decides when to run it. The column path is
            // resolved against this flowsheet at that point, not now.
            Top.ExecuteWhenReady(new ClearLegacy(this, pathToColumn));

        }

        /// <summary>
        /// SaveObjects - Save Flowsheet Objects in Hash map so they can be used to determine if actual File objects are orphaned
        /// </summary>
        [AdbMethodIdent("47A2D0F2-4666-4EF3-8D67-3EC927F7CE34")]
        public void SaveObjects()
        {
            //called after removing deleted items
            //loop through flowsheet adding flowsheet objects
            savedRecords = new Dictionary<String, AdbBaseRecord>();
            // Creating new dictionaries discards the results of any earlier SaveObjects.
            savedRecordParents = new Dictionary<String, AdbBaseRecord>();
            // The flowsheet tree is captured first and case-level records second. Both write into
            // the same two maps.
            SaveFlowsheetObjects(this, savedRecords, savedRecordParents);

            SaveCaseObjects(savedRecords, savedRecordParents);
        }

        /// <summary>
        /// SaveFlowsheetObjects
        /// </summary>
        /// <param name="flowsheet"></param>
        /// <param name="savedRecords"></param>
        /// <param name="savedRecordParents"></param>
        private void SaveFlowsheetObjects(AdbFlowsheet flowsheet, Dictionary<String, AdbBaseRecord> savedRecords, Dictionary<String, AdbBaseRecord> savedRecordParents)
        {
            //save blocks
            if (flowsheet.Blocks != null)
            {
                // Every non-null block is recorded with this flowsheet as its parent. Its
                // array-field records come next, and then its "Simulation" sub-flowsheet is
                // recorded with the block as parent and walked recursively. For a chain F → B → S
                // → B2, the parents are B:F, S:B, B2:S.
                for (int i = 0; i < flowsheet.Blocks.Length; i++)
                {
                    var block = flowsheet.Blocks.ValueAtLocation(i);

                    if (block == null)
                    {
                        continue;
                    }

                    // Keys are Guid.ToString() text. A record seen twice keeps the last parent
                    // written.
                    savedRecords[block.MyGuid.ToString()] = block;
                    savedRecordParents[block.MyGuid.ToString()] = flowsheet;

                    //save array fields
                    SaveArrayFieldObjects(block, savedRecords, savedRecordParents);

                    // Only the "Simulation" sub-flowsheet is recorded and walked, so records under
                    // "Economics" never enter the maps.
                    if (block.SubFlowsheets != null && block.SubFlowsheets.ValueAt("Simulation") != null)
                    {
                        var subFlowsheet = block.SubFlowsheets.ValueAt("Simulation");
                        savedRecords[subFlowsheet.MyGuid.ToString()] = subFlowsheet;
                        savedRecordParents[subFlowsheet.MyGuid.ToString()] = block;
                        //save subflowheet objects
                        SaveFlowsheetObjects(subFlowsheet, savedRecords, savedRecordParents);
                    }
                }
            }

            //save streams
            if (flowsheet.Streams != null)
            {
                for (int i = 0; i < flowsheet.Streams.Length; i++)
                {
                    var stream = flowsheet.Streams.ValueAtLocation(i);
                    if (stream == null)
                    {
                        continue;
                    }
                    savedRecords[stream.MyGuid.ToString()] = stream;
                    savedRecordParents[stream.MyGuid.ToString()] = flowsheet;
                }
            }

            //save controllers
            if (flowsheet.Controllers != null)
            {
                for (int i = 0; i < flowsheet.Controllers.Length; i++)
                {
                    var controller = flowsheet.Controllers.ValueAtLocation(i);
                    if (controller == null)
                    {
                        continue;
                    }
                    savedRecords[controller.MyGuid.ToString()] = controller;
                    savedRecordParents[controller.MyGuid.ToString()] = flowsheet;
                }
            }
        }

        /// <summary>
        /// SaveCaseObjects
        /// </summary>
        /// <param name="savedRecords"></param>
        /// <param name="savedRecordParents"></param>
        public void SaveCaseObjects(Dictionary<String, AdbBaseRecord> savedRecords, Dictionary<String, AdbBaseRecord> savedRecordParents)
        {
            // Case records are captured only when the top record's Case is exactly AdbAhCase; a
            // subclass or another case type adds nothing.
            AdbTopRecord topRecord = (AdbTopRecord)Top.TopRecord();

            if (topRecord.Case != null && topRecord.Case.GetType().Equals(typeof(AdbAhCase)))
            {
                var ahCase = (AdbAhCase)topRecord.Case;

                //save Assays
                if (ahCase.OilManager != null)
                {
                    var ahoil = ahCase.OilManager;
                    if (ahoil.Assays != null)
                    {
                        for (int i = 0; i < ahoil.Assays.Length; i++)
                        {
                            // Assays are recorded with the oil manager as their parent.
                            SaveRecord(ahoil.Assays.ValueAtLocation(i), ahoil, savedRecords, savedRecordParents);
                        }
                    }
                }

                //save ReactionManager objects
                if (ahCase.ReactionPackageManager != null)
                {
                    var reManager = ahCase.ReactionPackageManager;

                    if (reManager.ChemistrySets != null)
                    {
                        for (int i = 0; i < reManager.ChemistrySets.Length; i++)
                        {
                            // Chemistry sets, reaction sets and reactions all have the reaction
                            // package manager as their parent.
                            SaveRecord(reManager.ChemistrySets.ValueAtLocation(i), reManager, savedRecords, savedRecordParents);
                        }
                    }

                    if (reManager.ReactionSets != null)
                    {
                        for (int i = 0; i < reManager.ReactionSets.Length; i++)
                        {
                            SaveRecord(reManager.ReactionSets.ValueAtLocation(i), reManager, savedRecords, savedRecordParents);
                        }
                    }

                    if (reManager.Reactions != null)
                    {
                        for (int i = 0; i < reManager.Reactions.Length; i++)
                        {
                            SaveRecord(reManager.Reactions.ValueAtLocation(i), reManager, savedRecords, savedRecordParents);
                        }
                    }
                }

                if (ahCase.FluidPackages != null)
                {
                    for (int i = 0; i < ahCase.FluidPackages.Length; i++)
                    {
                        // Fluid packages and analyses have the case itself as their parent.
                        SaveRecord(ahCase.FluidPackages.ValueAtLocation(i), ahCase, savedRecords, savedRecordParents);
                    }
                }

                if (ahCase.Analyses != null)
                {
                    for (int i = 0; i < ahCase.Analyses.Length; i++)
                    {
                        SaveRecord(ahCase.Analyses.ValueAtLocation(i), ahCase, savedRecords, savedRecordParents);
                    }
                }
            }
        }

        /// <summary>
        /// SaveArrayFieldObjects
        /// </summary>
        /// <param name="block"></param>
        /// <param name="savedRecords"></param>
        /// <param name="savedRecordParents"></param>
        public void SaveArrayFieldObjects(AdbBlock block, Dictionary<String, AdbBaseRecord> savedRecords, Dictionary<String, AdbBaseRecord> savedRecordParents)
        {
            // Dispatches on the exact runtime type, either the base class or its Ah variant, and
            // casts to the base class to reach the shared array fields. Other block types
            // contribute nothing.
            var bType = block.GetType();


            //Compressors
            if (bType.Equals(typeof(AdbCompressor)) || bType.Equals(typeof(AdbAhCompressor)))
            {
                var comp = (AdbCompressor)block;
                if (comp.Curves != null)
                {
                    for (int i = 0; i < comp.Curves.Length; i++)
                    {
                        // Curves are recorded with the compressor block as their parent.
                        SaveRecord(comp.Curves.ValueAtLocation(i), comp, savedRecords, savedRecordParents);
                    }
                }
            }
            //Pump
            else if (bType.Equals(typeof(AdbPump)) || bType.Equals(typeof(AdbAhPump)))
            {
                var pump = (AdbPump)block;
                if (pump.Curves != null)
                {
                    for (int i = 0; i < pump.Curves.Length; i++)
                    {
                        SaveRecord(pump.Curves.ValueAtLocation(i), pump, savedRecords, savedRecordParents);
                    }
                }
            }
            //TraySection
            else if (bType.Equals(typeof(AdbTraySection)) || bType.Equals(typeof(AdbAhTraySection)))
            {
                var ptSection = (AdbTraySection)block;
                if (ptSection.SizingUtilities != null)
                {
                    for (int i = 0; i < ptSection.SizingUtilities.Length; i++)
                    {
                        // Sizing utilities and stages are both recorded with the tray-section
                        // block as their parent.
                        SaveRecord(ptSection.SizingUtilities.ValueAtLocation(i), ptSection, savedRecords, savedRecordParents);
                    }
                }
                if (ptSection.Stages != null)
                {
                    for (int i = 0; i < ptSection.Stages.Length; i++)
                    {
                        SaveRecord(ptSection.Stages.ValueAtLocation(i), ptSection, savedRecords, savedRecordParents);
                    }
                }
            }
        }

        /// <summary>
        /// SaveRecord
        /// </summary>
        /// <param name="record"></param>
        /// <param name="parent"></param>
        /// <param name="savedRecords"></param>
        /// <param name="savedRecordParents"></param>
        private void SaveRecord(AdbBaseRecord record, AdbBaseRecord parent, Dictionary<String, AdbBaseRecord> savedRecords, Dictionary<String, AdbBaseRecord> savedRecordParents)
        {
            // Null entries are skipped. The record and its parent are written under the same GUID
            // key, overwriting any earlier entry for that GUID.
            if (record != null)
            {
                savedRecords[record.MyGuid.ToString()] = record;
                savedRecordParents[record.MyGuid.ToString()] = parent;
            }
        }

        /// <summary>
        /// RemoveSavedObject
        /// </summary>
        /// <param name="guid"></param>
        [AdbMethodIdent("178821A2-69CE-49CB-9908-B7E40114ACC7")]
        public void RemoveSavedObject(String guid)
        {
            // Only savedRecords is pruned; the parent entry stays but is read only for records
            // still present. The key is compared ordinally, so guid must be in the same text form
            // Guid.ToString() produces.
            if (savedRecords.ContainsKey(guid))
            {
                savedRecords.Remove(guid);
            }
        }

        /// <summary>
        /// DeleteUnusedObjects
        /// </summary>
        /// <param name="caseName"></param>
        [AdbMethodIdent("ACD78E46-9E01-43BE-A703-B3EBC2928140")]
        public void DeleteUnusedObjects(string caseName)
        {

            // Holds the GUIDs of records deleted during this pass, so that their saved children
            // can be skipped.
            HashSet<String> visited = new HashSet<string>();
            // When orphan tracing is on, the debug log is pointed at the top's file name before
            // any trace is written.
            if (AdbTopRecord.ShouldWriteDeletedOrphans)
            {
                Belnelia.Adb.AdbConfigOptions.DebugLog.PathToFile = Top._filename;
            }
            //loop through hashmap
            foreach (var record in savedRecords.Values)
            {
                var recType = record.GetType();
                var recGuid = record.MyGuid.ToString();
                // Each remaining record's parent is read from the map filled alongside it.
                var recParent = savedRecordParents.ContainsKey(recGuid) ? savedRecordParents[recGuid] : null;

                // B0233E04-F5B3-4CC1-BD10-6242264F3279	AdbFlowsheet
                if (recParent.GetType().Equals(typeof(AdbFlowsheet)))
                {
                    AdbFlowsheet flow = recParent == null ? null : ((AdbFlowsheet)recParent);

                    // 3C6B7FBB-4809-4430-A433-C62BF69DEB91	AdbBlock
                    if (recType.Equals(typeof(AdbBlock)) || recType.IsSubclassOf(typeof(AdbBlock)))
                    {
                        AdbBlock block = (AdbBlock)record;
                        visited.Add(block.MyGuid.ToString());
                        // Removal runs on the saved parent flowsheet, which may be a sub-flowsheet
                        // rather than this one.
                        flow.RemoveBlockRecord(block);
                        if (AdbTopRecord.ShouldWriteDeletedOrphans)
                        {
                            TraceDeletedObject(block.GetType().Name, block.ID, block.MyGuid.ToString(), "AdbFlowsheet.Blocks", flow.FlowsheetName);
                        }
                    }
                    // 74FD7DAC-6707-4CC1-80DE-36FADFA7800B	AdbStream
                    else if (recType.Equals(typeof(AdbStream)) || recType.IsSubclassOf(typeof(AdbStream)))
                    {
                        AdbStream stream = (AdbStream)record;
                        visited.Add(stream.MyGuid.ToString());
                        flow.RemoveStreamRecord(stream);
                        if (AdbTopRecord.ShouldWriteDeletedOrphans)
                        {
                            TraceDeletedObject(stream.GetType().Name, stream.ID, stream.MyGuid.ToString(), "AdbFlowsheet.Streams", flow.FlowsheetName);
                        }
                    }
                    else if (recType.Equals(typeof(AdbController)) || recType.IsSubclassOf(typeof(AdbController)))
                    {
                        AdbController controller = (AdbController)record;
                        visited.Add(controller.MyGuid.ToString());
                        flow.RemoveControllerRecord(controller);
                        if (AdbTopRecord.ShouldWriteDeletedOrphans)
                        {
                            TraceDeletedObject(controller.GetType().Name, controller.ID, controller.MyGuid.ToString(), "AdbFlowsheet.Controllers", flow.FlowsheetName);
                        }
                    }
                }

                //if RemoveBlockRecord, RemoveStreamRecord, or RemoveControllerRecord was used
                //on this record, it needs to be skipped
                else if (!visited.Contains(recParent.MyGuid.ToString()))
                {
                    // Reached only when the parent has not already been deleted earlier in the
                    // enumeration. For example, a pump curve whose pump was removed in this pass
                    // is skipped.
                    DeleteUnusedObject(record, recParent);
                    visited.Add(record.MyGuid.ToString());
                }
            }

            // Both maps are dropped, so SaveObjects must run again before the next
            // RemoveSavedObject or cleanup.
            savedRecords = null;
            savedRecordParents = null;
        }

        /// <summary>
        /// DeleteUnusedObject
        /// </summary>
        /// <param name="record"></param>
        /// <param name="parent"></param>
        public void DeleteUnusedObject(AdbBaseRecord record, AdbBaseRecord parent)
        {
            // Dispatches on the exact parent type and then the record type. Each match finds the
            // record's index, traces it when enabled, and removes it from the owning array.
            // Record-map removal and the delete notice follow only when a branch matched; any
            // other combination does nothing.
            bool deleted = false;
            Type rType = record.GetType();
            Type pType = parent.GetType();

            if (pType.Equals(typeof(AdbAhCase)))
            {
                var cp = (AdbAhCase)parent;
                if (rType.Equals(typeof(AdbAhFluidPackage)))
                {
                    int indx = cp.FluidPackages.FindValue((AdbAhFluidPackage)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        // The element ID is read before RemoveAtLocation, while the index still
                        // points at the record.
                        var id = GetArrayElementId(cp.FluidPackages, indx);
                        TraceDeletedObject("AdbAhFluidPackage", id, record.MyGuid.ToString(), "AdbAhCase.FluidPackages");
                    }
                    cp.FluidPackages.RemoveAtLocation(indx);
                    deleted = true;
                }
            }
            else if (pType.Equals(typeof(AdbAhOilManager)))
            {
                var o = (AdbAhOilManager)parent;
                if (rType.Equals(typeof(AdbAssay)))
                {
                    int indx = o.Assays.FindValue((AdbAssay)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        var id = GetArrayElementId(o.Assays, indx);
                        TraceDeletedObject("AdbAssay", id, record.MyGuid.ToString(), "AdbAhOilManager.Assays");
                    }
                    o.Assays.RemoveAtLocation(indx);
                    deleted = true;
                }
            }
            else if (pType.Equals(typeof(AdbAhReactionManager)))
            {
                var r = (AdbAhReactionManager)parent;
                if (record.GetType().Equals(typeof(AdbChemistrySet)))
                {
                    int indx = r.ChemistrySets.FindValue((AdbChemistrySet)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        var id = GetArrayElementId(r.ChemistrySets, indx);
                        TraceDeletedObject("AdbChemistrySet", id, record.MyGuid.ToString(), "AdbAhReactionManager.AdbChemistrySets");
                    }
                    r.ChemistrySets.RemoveAtLocation(indx);
                    deleted = true;
                }
                else if (record.GetType().Equals(typeof(AdbReactionSet)))
                {
                    int indx = r.ReactionSets.FindValue((AdbReactionSet)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        var id = GetArrayElementId(r.ReactionSets, indx);
                        TraceDeletedObject("AdbReactionSet", id, record.MyGuid.ToString(), "AdbAhReactionManager.ReactionSets");
                    }
                    r.ReactionSets.RemoveAtLocation(indx);
                    deleted = true;
                }
                else if (record.GetType().Equals(typeof(AdbReaction)))
                {
                    int indx = r.Reactions.FindValue((AdbReaction)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        var id = GetArrayElementId(r.Reactions, indx);
                        TraceDeletedObject("AdbReaction", id, record.MyGuid.ToString(), "AdbAhReactionManager.Reactions");
                    }
                    r.Reactions.RemoveAtLocation(indx);
                    deleted = true;
                }
            }
            else if (pType.Equals(typeof(AdbCompressor)) || pType.Equals(typeof(AdbAhCompressor)))
            {
                var c = (AdbCompressor)parent;
                if (rType.Equals(typeof(AdbCompressorExpanderCurve)) || rType.Equals(typeof(AdbAhCompressorExpanderCurve)))
                {
                    int indx = c.Curves.FindValue((AdbCompressorExpanderCurve)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        var id = GetArrayElementId(c.Curves, indx);
                        TraceDeletedObject("AdbCompressorExpanderCurve", id, record.MyGuid.ToString(), "AdbCompressor.Curves");
                    }
                    c.Curves.RemoveAtLocation(indx);
                    deleted = true;
                }
            }
            else if (pType.Equals(typeof(AdbPump)) || pType.Equals(typeof(AdbAhPump)))
            {
                var p = (AdbPump)parent;
                if (rType.Equals(typeof(AdbPumpCurve)) || rType.Equals(typeof(AdbAhPumpCurve)))
                {
                    int indx = p.Curves.FindValue((AdbPumpCurve)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        var id = GetArrayElementId(p.Curves, indx);
                        TraceDeletedObject("AdbPumpCurve", id, record.MyGuid.ToString(), "AdbPump.Curves");
                    }
                    p.Curves.RemoveAtLocation(indx);
                    deleted = true;
                }
            }
            else if (pType.Equals(typeof(AdbTraySection)) || pType.Equals(typeof(AdbAhTraySection)))
            {
                var t = (AdbTraySection)parent;
                if (record.GetType().Equals(typeof(AdbColumnStage)) || record.GetType().Equals(typeof(AdbAhColumnStage)))
                {
                    int indx = t.Stages.FindValue((AdbColumnStage)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        var id = GetArrayElementId(t.Stages, indx);
                        TraceDeletedObject("AdbColumnStage", id, record.MyGuid.ToString(), "AdbTraySection.Stages");
                    }
                    t.Stages.RemoveAtLocation(indx);
                    deleted = true;
                }
                else if (record.GetType().Equals(typeof(AdbTraySizing)))
                {
                    int indx = t.SizingUtilities.FindValue((AdbTraySizing)record);
                    if (AdbTopRecord.ShouldWriteDeletedOrphans)
                    {
                        TraceDeletedObject("AdbTraySizing", indx.ToString(), record.MyGuid.ToString(), "AdbTraySection.SizingUtilities");
                    }
                    t.SizingUtilities.RemoveAtLocation(indx);
                    deleted = true;
                }
            }
            if (deleted)
            {
                _top.RecordMap.Remove(record.MyGuid, -1L);
                _top.NotifyOnRecordDelete(record);
            }
        }

        /// <summary>
        /// Get Array Element Id
        /// </summary>
        /// <param name="adbBaseArray"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        private string GetArrayElementId(object adbBaseArray, int idx)
        {
            // Reflection is used because the arrays are different generic instantiations. The
            // public IDAtLocation method is found by name at run time and called with idx.
            object id = adbBaseArray.GetType().GetMethod("IDAtLocation").Invoke(adbBaseArray, new object[] { idx });
            // A missing ID is rendered as the text "null" so the trace line still has a value.
            return id == null ? "null" : id.ToString();
        }

        /// <summary>
        /// Trace Deleted Object
        /// </summary>
        /// <param name="recordType"></param>
        /// <param name="recordId"></param>
        /// <param name="recordGuid"></param>
        /// <param name="arrayField"></param>
        private void TraceDeletedObject(string recordType, string recordId, string recordGuid, string arrayField, string flowsheetName = null)
        {
            // For a block, this produces text of the form: Removed Orphan AdbPump: "P1" followed
            // by the GUID, AdbFlowsheet.Blocks, and " fs = Main" when a flowsheet name is given.
            var msg = new StringBuilder();
            msg.Append("Removed Orphan ").Append(recordType)
               .Append(": \"").Append(recordId).Append("\" ")
               .Append(recordGuid).Append(" ").Append(arrayField);
            if (flowsheetName != null)
            {
                msg.Append(" fs = ").Append(flowsheetName);
            }
            // Written to the debug log whose file path DeleteUnusedObjects set before tracing
            // began.
            Belnelia.Adb.AdbConfigOptions.DebugLog.WriteDebug(msg.ToString());
        }
    }
}
