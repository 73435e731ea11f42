/*
 * Records and replays per-display uploads of a global gamut map made of a fine table of 4913
 * entries and a coarse table of 125. A direct upload stores a CallTrace per display id holding
 * that id and both arrays, then sends the tables to the device. The list overload passes traces to
 * Upload, and each trace re-sends itself through UploadSelf. CallTrace.ToString and FromString
 * turn a trace into a line-based text form and back, with six numbers per entry and fine entries
 * first. Files are read through GammaMapFileUtils, and CanUploadGlobalGAMUTMAPfrom only tests
 * whether a file parses.
 */
using System;
using System.Collections.Generic;
using LANROREX;
using QDCMTYPES;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class UploaderOfGlobalGAMUTMAP : BaseUploaderOfGlobalCapability, IUploaderOfGlobalGAMUTMAP
    {
        /// <summary>
        /// Number of fine entries. FromString puts this many into the fine table before any value
        /// goes to the coarse one, and the blank CallTrace sizes its fine array with it.
        /// </summary>
        public const int LISTSIZE = 4913;
        /// <summary>
        /// Number of coarse entries that the blank CallTrace allocates and that
        /// CanUploadGlobalGAMUTMAPfrom offers the file reader.
        /// </summary>
        public const int LISTSIZE_COARSE = 125;

        private partial class CallTrace : BaseCallTrace {
            /// <summary>
            /// Builds a blank trace with arrays of LISTSIZE and LISTSIZE_COARSE default entries,
            /// which is the shape FromString expects to fill.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _entries = new GAMUTMAPEntry[LISTSIZE];
                _entries_coarse = new GAMUTMAPEntry[LISTSIZE_COARSE];
            }

            /// <summary>
            /// Stores the arrays as given, so a trace made here shares them with the caller; Clone
            /// is the route that makes new arrays.
            /// </summary>
            public CallTrace(uint displayId, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
            {
                _displayId = displayId;
                _entries = entries;
                _entries_coarse = entries_coarse;
            }

            uint _displayId;
            GAMUTMAPEntry[] _entries;
            GAMUTMAPEntry[] _entries_coarse;


            /// <summary>
            /// Re-sends the stored tables to the given device for this trace's one display, wrapped
            /// in a single-item id list.
            /// </summary>
            public override void UploadSelf(IApiDevice device)
            {
                var displayIds = new List<uint>(); displayIds.Add(_displayId);
                device.UploadGlobalGAMUTMAP(displayIds, _entries, _entries_coarse);
            }

            public override ICallTrace Clone() {
                // Array.Clone gives new arrays of the same length holding the same elements, so
                // the copy can be refilled without touching this trace's arrays.
                return new CallTrace(_displayId, _entries.Clone() as GAMUTMAPEntry[], _entries_coarse.Clone() as GAMUTMAPEntry[]);
            }

            /// <summary>
            /// Writes the text FromString reads: a DISPLAY ID header and the id, then BEGIN, then
            /// six decimal lines per entry in in.r, in.g, in.b, out.r, out.g, out.b order, fine
            /// entries before coarse ones, then END. The {0,0:D} format adds no padding.
            /// </summary>
            public override string ToString() {
                string ret = "";
                ret = ret + "DISPLAY ID\n";
                ret = ret + string.Format("{0,0:D}\n", _displayId);
                ret = ret + "GAMUT MAP ENTRIES BEGIN\n";
                foreach (var e in _entries) {
                    ret = ret + string.Format("{0,0:D}\n", e.@in.r);
                    ret = ret + string.Format("{0,0:D}\n", e.@in.g);
                    ret = ret + string.Format("{0,0:D}\n", e.@in.b);
                    ret = ret + string.Format("{0,0:D}\n", e.@out.r);
                    ret = ret + string.Format("{0,0:D}\n", e.@out.g);
                    ret = ret + string.Format("{0,0:D}\n", e.@out.b);
                }
                // A trace without a coarse table writes only fine entries, and FromString then
                // fills the fine table alone.
                if (_entries_coarse != null) {
                    foreach (var e in _entries_coarse) {
                        ret = ret + string.Format("{0,0:D}\n", e.@in.r);
                        ret = ret + string.Format("{0,0:D}\n", e.@in.g);
                        ret = ret + string.Format("{0,0:D}\n", e.@in.b);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.r);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.g);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.b);
                    }
                }
                ret = ret + string.Format("GAMUT MAP ENTRIES END\n");

                return ret;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool FromString(string plain) {
                DBG.Assert(_entries != null, "UploaderOfGlobalGAMUTMAP::CallTrace::FromString():\nThis CallTrace has not been initialized\n");
                // RemoveEmptyEntries drops blank lines, including the empty piece after the final
                // newline that ToString writes.
                string[] lines = plain.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                bool isIdHeaderFound = false;
                bool isEntriesHeaderFound = false;
                ushort iEntry = 0;
                ushort iEntry_coarse = 0;
                // Position, 0 to 5, of the next component within the entry being assembled.
                ushort _compSequenceCountDown = 0;
                GAMUTMAPEntry candidateEntry = new GAMUTMAPEntry();

                foreach (var line in lines) {

                    if (line == "DISPLAY ID") {
                        isIdHeaderFound = true;
                        isEntriesHeaderFound = false;
                        continue;
                    }
                    if (line == "GAMUT MAP ENTRIES BEGIN") {
                        isIdHeaderFound = false;
                        isEntriesHeaderFound = true;
                        continue;
                    }
                    if (line == "GAMUT MAP ENTRIES END") {
                        isIdHeaderFound = false;
                        isEntriesHeaderFound = false;
                        continue;
                    }

                    // Any line other than the three headers must be a base-10 number that fits a
                    // ushort, because Convert.ToUInt16 throws otherwise; the display id is read as
                    // a 16-bit value as well.
                    var val = Convert.ToUInt16(line, 10);

                    if (isIdHeaderFound) {
                        _displayId = val;
                        continue;
                    }

                    if (isEntriesHeaderFound) {
                        switch (_compSequenceCountDown) {
                            case 0:
                                candidateEntry.@in.r = val;
                                break;
                            case 1:
                                candidateEntry.@in.g = val;
                                break;
                            case 2:
                                candidateEntry.@in.b = val;
                                break;
                            case 3:
                                candidateEntry.@out.r = val;
                                break;
                            case 4:
                                candidateEntry.@out.g = val;
                                break;
                            case 5:
                                candidateEntry.@out.b = val;
                                // 0xFFFF plus the increment below wraps the ushort to 0. That
                                // marks a finished entry and restarts the next one at in.r.
                                _compSequenceCountDown = 0xFFFF;
                                break;
                        }
                        ++_compSequenceCountDown;


                        // An entry still missing components waits for more lines, and a trailing
                        // partial entry at the end of the text is never stored.
                        if (!(_compSequenceCountDown == 0)) {
                            continue;
                        }

                        // The first LISTSIZE complete entries go to the fine table and every later
                        // one goes to the coarse table; for example, entry 4914 lands at coarse
                        // index 0.
                        if (iEntry < UploaderOfGlobalGAMUTMAP.LISTSIZE) {
                            _entries[iEntry++] = candidateEntry;
                        }
                        else {
                            _entries_coarse[iEntry_coarse++] = candidateEntry;
                        }
                        continue;
                    }

                    // A number outside both the id and entries sections, such as one before any
                    // header or after END, fails the parse.
                    return false;
                }

                // Reaching the end returns true whatever the entry counts, and slots that were not
                // reached keep their earlier contents.
                return true;
            }

            public override uint GetDisplayId()
            {
                return _displayId;
            }
        };

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUploadGlobalGAMUTMAPfrom(string file)
        {
            var entries = new GAMUTMAPEntry[UploaderOfGlobalGAMUTMAP.LISTSIZE];
            var entries_coarse = new GAMUTMAPEntry[UploaderOfGlobalGAMUTMAP.LISTSIZE_COARSE];
            return PopulateGAMUTMAPfrom(file, entries, entries_coarse);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PopulateGAMUTMAPfrom(string file, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            return GammaMapFileUtils.GammaMapFileUtils.UpdateGMfromFileWithCoarse(file, entries, entries_coarse, true);
        }

        public virtual void UploadGlobalGAMUTMAP(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        /// <summary>
        /// Records a trace per display id, replacing any earlier trace for that id. All of these
        /// traces share the caller's two arrays, so later changes to those arrays show in the
        /// stored traces. The device gets one call with the whole id list after recording.
        /// </summary>
        public virtual void UploadGlobalGAMUTMAP(List<uint> displayIds, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            DBG.Assert(displayIds != null);

            foreach (var displayId in displayIds) {
                _callTraces[displayId] = new CallTrace(displayId, entries, entries_coarse);
            }

            _apiDevice.UploadGlobalGAMUTMAP(displayIds, entries, entries_coarse);
        }

        public virtual ICallTrace GetGlobalGAMUTMAPcallTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<uint, ICallTrace> GetGlobalGAMUTMAPcallTraces() {
            return GetCallTraces();
        }

        /// <summary>
        /// Returns a trace with full-size arrays, ready for FromString, which asserts that the fine
        /// array exists.
        /// </summary>
        public virtual ICallTrace CreateGlobalGAMUTMAPblankCallTrace(uint displayId)
        {
            return new CallTrace(displayId);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetGlobalGAMUTMAP(uint displayId, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            DBG.Assert(entries != null);
            DBG.Assert(entries_coarse != null);
            return _apiDevice.GetGlobalGAMUTMAP(displayId, entries, entries_coarse);
        }

        public UploaderOfGlobalGAMUTMAP(IApiDevice device)
            : base(device)
        {
        }
    }

}
