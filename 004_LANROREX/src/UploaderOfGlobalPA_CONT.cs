/*
 * Turns a ratio into a value inside the device's global PA_CONT range and sends it to a list of
 * displays. It also records one CallTrace per display, so each display's setting can later be
 * replayed, saved to the target, or looked up by display id. The ratio overload computes the value
 * once, stores a fresh trace for each id, and then makes a single device call for the whole list.
 * A CallTrace holds one display id and one value, uploads or saves itself as a one-display call,
 * and can be written to and read from a line-based text form.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    //------------------------------------------------------------------------------
    public partial class UploaderOfGlobalPA_CONT : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_CONT
    {
        //------------------------------------------------------------------------------
        public virtual
        void
        UploadGlobalPA_CONT(
                List<ICallTrace> callTraces
            )
        {
            // Replays traces that already exist through the base class's Upload; it does not
            // compute or record new ones.
            Upload( callTraces );
        }
        //------------------------------------------------------------------------------
        public virtual
        void
        UploadGlobalPA_CONT(
                List<uint>  displayIds
            ,
                float       contRatio // [0,1]
            )
        {
            float       mappedCont;
            double      contDelta;
            // The span is computed in double, so the linear map is done before narrowing to float;
            // min 10 and max 30 give a span of 20.
            double      contSpan        = _apiDevice.GetMaxGlobalPA_CONT() - _apiDevice.GetMinGlobalPA_CONT();
            // Nothing here clamps contRatio: with a span of 20, ratio 0.25 gives a delta of 5, but
            // 1.5 would give 30 and land above the maximum.
            contDelta       = contSpan * contRatio;
            // The result is an offset from the minimum: min 10 plus delta 5 gives 15, and every
            // display in the list gets that value.
            mappedCont      = (float) ( _apiDevice.GetMinGlobalPA_CONT() + contDelta );
            // Traces are stored before the device call, so they are already recorded if that call
            // throws; each id's slot is overwritten, so only the latest value per display is kept.
            foreach( uint displayId in displayIds )
            {
                _callTraces[displayId] = new CallTrace( displayId, mappedCont );
            }
            // A single call covers the whole list; an empty list records nothing but still makes
            // this call.
            _apiDevice.UploadGlobalPA_CONT( displayIds, mappedCont );
        }
        //------------------------------------------------------------------------------
        public virtual
        void
        SaveToTargetGlobalPA_CONT(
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
        GetGlobalPA_CONTcallTrace(
                uint    displayId
            )
        {
            return GetCallTrace( displayId );
        }
        //------------------------------------------------------------------------------
        public virtual
        Dictionary<uint, ICallTrace>
        GetGlobalPA_CONTcallTraces()
        {
            return GetCallTraces();
        }
        //------------------------------------------------------------------------------
        public virtual
        ICallTrace
        CreateGlobalPA_CONTblankCallTrace(
                uint    displayId
            )
        {
            // The value keeps its default of 0, so a blank trace reports IsNeutral as true until
            // FromString sets a value.
            return new CallTrace( displayId );
        }
        //------------------------------------------------------------------------------
        public UploaderOfGlobalPA_CONT( IApiDevice device )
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

            public CallTrace(uint displayId, float cont)
            {
                _displayId = displayId;
                _cont = cont;
            }

            private uint    _displayId;
            private float   _cont;
            //------------------------------------------------------------------------------
            public override
            void
            UploadSelf(
                    IApiDevice  device
                )
            {
                // The device API takes a list of displays, so the single id is wrapped in a
                // one-element list.
                var displayIds = new List<uint>();
                displayIds.Add( _displayId );
                device.UploadGlobalPA_CONT( displayIds, _cont );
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
                device.SaveToTargetGlobalPA_CONT( displayIds, _cont );
            }
            //------------------------------------------------------------------------------
            public override
            ICallTrace
            Clone()
            {
                return new CallTrace( _displayId, _cont );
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
                // Alignment 0 adds no padding and D writes plain digits, so id 3 becomes "3".
                retVal += string.Format( "{0,0:D}\n", _displayId );
                retVal += "CONT\n";
                // F uses the current culture's default number of decimals, commonly two, so 0.1234
                // is written as 0.12 and reads back as 0.12.
                retVal += string.Format( "{0,0:F}\n", _cont );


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
                bool        isCont;
                
                isDisplayId     = false;
                isCont          = false;

                string[]    parts;
                
                char[]      delimiters = { '\n' };

                // Empty entries are dropped, so the trailing newline that ToString writes does no
                // harm; a line ending in \r would not match a header.
                parts = plain.Split( delimiters, StringSplitOptions.RemoveEmptyEntries );

                for( ii = 0 ; ii < parts.Length ; ii++ )
                {
                    string part = parts[ii];

                    // Header lines only choose which field the following lines fill. Lines before
                    // any header are ignored, and a later value overwrites an earlier one. A
                    // non-numeric line under a header makes Convert throw. Example: "DISPLAY
                    // ID\n3\nCONT\n0.50\n" sets id 3 and value 0.5, and a field with no line keeps
                    // its earlier value.
                    if      ( part == "DISPLAY ID" )        { isDisplayId    = true;  isCont        = false; continue; }
                    else if ( part == "CONT" )              { isDisplayId    = false; isCont        = true; continue; }
                    else if ( isDisplayId   )               { _displayId     = Convert.ToUInt32( part ); }
                    else if ( isCont         )              { _cont          = (float)Convert.ToDouble( part ); }

                }

                // Every input that parses returns true; bad numbers surface as exceptions instead
                // of a false result.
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
                // The comparison is exact: only a value of exactly 0 counts as neutral, so 0.0001
                // does not.
                return( _cont == 0.0f );
            }
        } // class CallTrace
        //------------------------------------------------------------------------------
    } // class 
    //------------------------------------------------------------------------------
} //namespace
//------------------------------------------------------------------------------
//------------------------------------------------------------------------------
//------------------------------------------------------------------------------
