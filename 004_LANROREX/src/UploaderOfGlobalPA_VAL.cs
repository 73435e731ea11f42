/*
 * Maps a ratio onto the device's global PA_VAL range, sends the resulting value to a list of
 * displays, and keeps one CallTrace per display. The kept traces let a display's setting be
 * replayed, saved to the target, or looked up by id. The ratio overload maps once, records a trace
 * for each listed id, and then makes a single device call for all of them. A CallTrace holds a
 * display id and the value, uploads or saves itself as a one-display call, and can be written to
 * and read from a line-based text form.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    //------------------------------------------------------------------------------
    public partial class UploaderOfGlobalPA_VAL : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_VAL
    {
        //------------------------------------------------------------------------------
        public virtual
        void
        UploadGlobalPA_VAL(
                List<ICallTrace> callTraces
            )
        {
            // Replays traces that already exist through the base class's Upload rather than
            // mapping a new ratio.
            Upload( callTraces );
        }
        //------------------------------------------------------------------------------
        public virtual
        void
        UploadGlobalPA_VAL(
                List<uint>  displayIds
            ,
                float       valRatio // [0,1]
            )
        {
            float       mappedVal;
            double      valDelta;
            // The span is computed in double before the narrowing cast below; min −50 and max 50
            // give a span of 100.
            double      valSpan        = _apiDevice.GetMaxGlobalPA_VAL() - _apiDevice.GetMinGlobalPA_VAL();
            // valRatio is not clamped: with a span of 100, ratio 0.75 gives 75, while −0.2 gives
            // −20 and the result falls below the minimum.
            valDelta       = valSpan * valRatio;
            // Adding the minimum back places the value in range: −50 + 75 = 25.
            mappedVal      = (float) ( _apiDevice.GetMinGlobalPA_VAL() + valDelta );
            // Traces are written before the device call, so they are kept even if that call
            // throws; each display's slot holds only the latest value.
            foreach( uint displayId in displayIds )
            {
                _callTraces[displayId] = new CallTrace( displayId, mappedVal );
            }
            // One call sends the same value to all listed displays; an empty list records nothing
            // but still makes the call.
            _apiDevice.UploadGlobalPA_VAL( displayIds, mappedVal );
        }
        //------------------------------------------------------------------------------
        public virtual
        void
        SaveToTargetGlobalPA_VAL(
                List<ICallTrace> callTraces
            )
        {
            // Each trace saves itself through this uploader's device, one device call per trace,
            // in list order.
            foreach( ICallTrace callTrace in callTraces )
            {
                callTrace.SaveToTarget( _apiDevice );
            }
        }
        //------------------------------------------------------------------------------
        public virtual
        ICallTrace
        GetGlobalPA_VALcallTrace(
                uint    displayId
            )
        {
            return GetCallTrace( displayId );
        }
        //------------------------------------------------------------------------------
        public virtual
        Dictionary<uint, ICallTrace>
        GetGlobalPA_VALcallTraces()
        {
            return GetCallTraces();
        }
        //------------------------------------------------------------------------------
        public virtual
        ICallTrace
        CreateGlobalPA_VALblankCallTrace(
                uint    displayId
            )
        {
            // The value stays at its default of 0, so the blank trace reports IsNeutral as true
            // until it is filled.
            return new CallTrace( displayId );
        }
        //------------------------------------------------------------------------------
        public UploaderOfGlobalPA_VAL( IApiDevice device )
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

            public CallTrace(uint displayId, float val)
            {
                _displayId = displayId;
                _val = val;
            }

            private uint    _displayId;
            private float   _val;
            //------------------------------------------------------------------------------
            public override
            void
            UploadSelf(
                    IApiDevice  device
                )
            {
                // The device API takes a list of displays, so the id is wrapped in a one-element
                // list.
                var displayIds = new List<uint>();
                displayIds.Add( _displayId );
                device.UploadGlobalPA_VAL( displayIds, _val );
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
                device.SaveToTargetGlobalPA_VAL( displayIds, _val );
            }
            //------------------------------------------------------------------------------
            public override
            ICallTrace
            Clone()
            {
                // Both fields are value types, so the copy is independent of this trace.
                return new CallTrace( _displayId, _val );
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
                // Alignment 0 adds no padding and D writes the id as plain digits.
                retVal += string.Format( "{0,0:D}\n", _displayId );
                retVal += "VAL\n";
                // F writes the current culture's default number of decimals, commonly two, so
                // 25.456 is written as 25.46 and reads back as 25.46.
                retVal += string.Format( "{0,0:F}\n", _val );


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
                bool        isVal;
                
                isDisplayId     = false;
                isVal           = false;
                
                string[]    parts;
                
                char[]      delimiters = { '\n' };

                // Dropping empty entries makes the trailing newline from ToString harmless; a line
                // ending in \r would not match a header.
                parts = plain.Split( delimiters, StringSplitOptions.RemoveEmptyEntries );

                for( ii = 0 ; ii < parts.Length ; ii++ )
                {
                    string part = parts[ii];

                    // Header lines set which field the next lines fill. Lines before any header
                    // are skipped, and a later value replaces an earlier one. Example: "DISPLAY
                    // ID\n1\nVAL\n25.46\n" gives id 1 and value 25.46. A field with no line keeps
                    // its earlier value, and non-numeric text under a header makes Convert throw.
                    if      ( part == "DISPLAY ID" )        { isDisplayId    = true;  isVal         = false; continue; }
                    else if ( part == "VAL" )               { isDisplayId    = false; isVal         = true; continue; }
                    else if ( isDisplayId   )               { _displayId     = Convert.ToUInt32( part ); }
                    else if ( isVal )                       { _val           = (float)Convert.ToDouble( part ); }

                }

                // true is returned for every input that parses; bad numbers surface as exceptions
                // instead.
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
                // The test is exact equality, so only a value of exactly 0 is neutral.
                return( _val == 0.0f );
            }
        } // class 
        //------------------------------------------------------------------------------
    } // class 
    //------------------------------------------------------------------------------
} //namespace
//------------------------------------------------------------------------------
//------------------------------------------------------------------------------
//------------------------------------------------------------------------------
