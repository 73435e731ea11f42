/*
 * Maps two ratios, a saturation and a saturation threshold, onto the device's global PA_SAT and
 * PA_SAT_THRESH ranges and sends both values to a list of displays. It also records one CallTrace
 * per display for later replay, saving to the target, or lookup by id. Each value is mapped
 * against its own min and max, so the same ratio can give different numbers for the two settings.
 * A CallTrace carries a display id and both values, uploads or saves itself as a one-display call,
 * and can be written to and read from a three-section text form.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    //------------------------------------------------------------------------------
    public partial class UploaderOfGlobalPA_SAT : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_SAT
    {
        //------------------------------------------------------------------------------
        public virtual
        void
        UploadGlobalPA_SAT(
                List<ICallTrace> callTraces
            )
        {
            // Sends traces that already exist through the base class's Upload, with no mapping and
            // no new recording.
            Upload( callTraces );
        }
        //------------------------------------------------------------------------------
        public virtual
        void
        UploadGlobalPA_SAT(
                List<uint>  displayIds
            ,
                float       satRatio // [0,1]
            ,
                float       satThreshRatio // [0,1]
            )
        {
            float       mappedSat;
            float       mappedSatThresh;
            double      satDelta;
            double      satThreshDelta;
            // The span is computed in double and the device's min is added back afterwards; min 0
            // and max 100 give a span of 100.
            double      satSpan         = _apiDevice.GetMaxGlobalPA_SAT() - _apiDevice.GetMinGlobalPA_SAT();
            // The ratio is not clamped: with a span of 100, ratio 0.4 gives 40, but 1.2 gives 120
            // and overshoots the maximum.
            satDelta        = satSpan * satRatio;
            mappedSat       = (float) ( _apiDevice.GetMinGlobalPA_SAT() + satDelta );
            // The threshold uses its own range, so with min 5 and max 25, ratio 0.5 maps to 5 + 20
            // × 0.5 = 15.
            double      satThreshSpan   = _apiDevice.GetMaxGlobalPA_SAT_THRESH() - _apiDevice.GetMinGlobalPA_SAT_THRESH();
            satThreshDelta  = satThreshSpan * satThreshRatio;
            mappedSatThresh = (float) ( _apiDevice.GetMinGlobalPA_SAT_THRESH() + satThreshDelta );
            // Both mapped values are recorded before the device call, so the traces already exist
            // if that call throws; each display's slot is overwritten, so only its latest pair is
            // kept.
            foreach( uint displayId in displayIds )
            {
                _callTraces[displayId] = new CallTrace( displayId, mappedSat, mappedSatThresh );
            }
            // A single call sends the same pair to every listed display; an empty list records
            // nothing but still reaches the device.
            _apiDevice.UploadGlobalPA_SAT( displayIds, mappedSat, mappedSatThresh );
        }
        //------------------------------------------------------------------------------
        public virtual
        void
        SaveToTargetGlobalPA_SAT(
                List<ICallTrace> callTraces
            )
        {
            // Each trace saves itself through this uploader's device, so there is one device call
            // per trace, in list order.
            foreach( ICallTrace callTrace in callTraces )
            {
                callTrace.SaveToTarget( _apiDevice );
            }
        }
        //------------------------------------------------------------------------------
        public virtual
        ICallTrace
        GetGlobalPA_SATcallTrace(
                uint    displayId
            )
        {
            return GetCallTrace( displayId );
        }
        //------------------------------------------------------------------------------
        public virtual
        Dictionary<uint, ICallTrace>
        GetGlobalPA_SATcallTraces()
        {
            return GetCallTraces();
        }
        //------------------------------------------------------------------------------
        public virtual
        ICallTrace
        CreateGlobalPA_SATblankCallTrace(
                uint    displayId
            )
        {
            // Both values keep their default of 0, so a blank trace is neutral until FromString
            // fills it.
            return new CallTrace( displayId );
        }
        //------------------------------------------------------------------------------
        public UploaderOfGlobalPA_SAT( IApiDevice device )
            : base( device )
        {
            
        }
        //------------------------------------------------------------------------------
        public partial class CallTrace : BaseCallTrace
        {
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
            }

            /// <summary>
            /// The argument order is saturation, then threshold, matching the device calls and
            /// Clone.
            /// </summary>
            public CallTrace(uint displayId, float sat, float satThresh)
            {
                _displayId = displayId;
                _sat = sat;
                _satThresh = satThresh;
            }

            private uint    _displayId;
            private float   _sat;
            private float   _satThresh;
            //------------------------------------------------------------------------------
            public override
            void
            UploadSelf(
                    IApiDevice  device
                )
            {
                // The device API expects a list, so this trace's single id goes into a one-element
                // list.
                var displayIds = new List<uint>();
                displayIds.Add( _displayId );
                device.UploadGlobalPA_SAT( displayIds, _sat, _satThresh );
            }
            //------------------------------------------------------------------------------
            public override
            void
            SaveToTarget(
                    IApiDevice  device
                )
            {
                var displayIds = new List<uint>();
                displayIds.Add( _displayId );
                device.SaveToTargetGlobalPA_SAT( displayIds, _sat, _satThresh );
            }
            //------------------------------------------------------------------------------
            public override
            ICallTrace
            Clone()
            {
                // All three fields are value types, so the copy shares no state with this trace.
                return new CallTrace( _displayId, _sat, _satThresh );
            }
            //------------------------------------------------------------------------------
            public override
            bool
            op_Equality(
                    ICallTrace  other
                )
            {
                if (other == null) return( false );

                DBG.Assert( false, "\n\n\n Add CallTrace equality check code here if ever needed \n\n\n\n" );

                return( false );

            }
            //------------------------------------------------------------------------------
            public override
            string
            ToString()
            {
                string      retVal;

                retVal  = "";
                retVal += "DISPLAY ID\n";
                // Alignment 0 means no padding and D writes the id as plain digits.
                retVal += string.Format( "{0,0:D}\n", _displayId );
                retVal += "SAT\n";
                // F writes the culture's default number of decimals, commonly two, so 0.6789
                // becomes 0.68 and reads back as 0.68.
                retVal += string.Format( "{0,0:F}\n", _sat );
                retVal += "SAT THRESH\n";
                retVal += string.Format( "{0,0:F}\n", _satThresh );


                return ( retVal );
            }
            //------------------------------------------------------------------------------
            public override
            bool
            FromString(
                    string    plain
                )
            {
                int         ii;
                bool        isDisplayId;
                bool        isSat;
                bool        isSatThresh;

                isDisplayId     = false;
                isSat           = false;
                isSatThresh     = false;
                
                string[]    parts;
                
                char[]      delimiters = { '\n' };

                // Dropping empty entries makes the trailing newline harmless; each remaining line
                // is either a header or a value.
                parts = plain.Split( delimiters, StringSplitOptions.RemoveEmptyEntries );

                for( ii = 0 ; ii < parts.Length ; ii++ )
                {
                    string part = parts[ii];

                    // Headers are compared as whole lines, so "SAT THRESH" never matches as "SAT".
                    // Each header switches off the other two modes, and each value line fills the
                    // field of the last header seen. Example: "DISPLAY ID\n2\nSAT\n0.40\nSAT
                    // THRESH\n15.00\n" gives id 2, sat 0.4 and threshold 15. Lines before any
                    // header are ignored, a field with no line keeps its old value, and
                    // non-numeric text under a header makes Convert throw.
                    if      ( part == "DISPLAY ID" )        { isDisplayId    = true;  isSat         = false; isSatThresh = false; continue; }
                    else if ( part == "SAT" )               { isDisplayId    = false; isSat         = true;  isSatThresh = false; continue; }
                    else if ( part == "SAT THRESH" )        { isDisplayId    = false; isSat         = false; isSatThresh = true;  continue; }
                    else if ( isDisplayId   )               { _displayId     = Convert.ToUInt32( part ); }
                    else if ( isSat         )               { _sat           = (float)Convert.ToDouble( part ); }
                    else if ( isSatThresh   )               { _satThresh     = (float)Convert.ToDouble( part ); }

                }

                // Any input that gets this far returns true; parse failures surface only as
                // exceptions.
                return( true );
            }
            //------------------------------------------------------------------------------
            public override
            uint
            GetDisplayId()
            {
                return ( _displayId );
            }
            //------------------------------------------------------------------------------
            public 
            bool
            IsNeutral()
            {
                // Neutral needs both values to be exactly 0; a zero saturation with a nonzero
                // threshold is not neutral.
                return( _sat == 0.0f && _satThresh == 0.0f );
            }
        } // class
        //------------------------------------------------------------------------------
    } // class
    //------------------------------------------------------------------------------
} //namespace
//------------------------------------------------------------------------------
//------------------------------------------------------------------------------
//------------------------------------------------------------------------------
