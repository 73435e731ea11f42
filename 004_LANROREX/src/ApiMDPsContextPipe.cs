/*
 * Sends color-correction commands for one list of display IDs to an IApiMDP hardware interface.
 * The constructor stores the interface, the target IDs and the GC rounding mode. It then disables
 * the supported correction blocks and caches the IGC LUT size, which later decides which GC LUT
 * table UploadGCLUT builds. Most methods forward to __mdp together with __displayIds. The
 * capability queries compare feature-support levels, so callers can pick the matching IGC or
 * dither upload overload.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    class ApiMDPsContextPipe : IMDPsContextPipe
    {
        public virtual void SetColorPattern(QDCMTYPES.ColorPattern colorPattern)
        {
            __mdp.SetColorPattern(__displayIds, colorPattern);
        }

        public virtual void EnableSolidColor(bool enable)
        {
            __mdp.EnableSolidColor(__displayIds, enable);
        }

        /// <summary>
        /// Turns off each global correction block whose feature support is nonzero, and always
        /// turns off the GC LUT. The constructor runs this, so every new pipe starts with these
        /// blocks disabled.
        /// </summary>
        public virtual void DisableCorrections()
        {
            if (__mdp.GetFeatureSupport_IGC_GLOBAL() != 0)
            {
                __mdp.EnableGlobalIGC(__displayIds, false);
            }
            
            if (__mdp.GetFeatureSupport_PA_GLOBAL() != 0)
            {
                __mdp.EnableGlobalPA(__displayIds, false);
            }

            if (__mdp.GetFeatureSupport_PA_MEMORY_COLOR() != 0)
            {
                __mdp.EnableGlobalPA_MEM_COL(__displayIds, false);
            }

            if (__mdp.GetFeatureSupport_PA_SIX_ZONE() != 0)
            {
                __mdp.EnableGlobalPA_SIX_ZONE(__displayIds, false);
            }

            if (__mdp.GetFeatureSupport_GM_GLOBAL() != 0)
            {
                __mdp.EnableGlobalGAMUTMAP(__displayIds, false);
            }

            if (__mdp.GetFeatureSupport_PCC() != 0)
            {
                __mdp.EnableGlobalPCC(__displayIds, false);
            }

            __mdp.EnableGlobalGCLUT(__displayIds, false);   // GC_LUT control has no Feature Version related challenges

            if (__mdp.GetFeatureSupport_DITHER_GLOBAL() != 0)
            {
                __mdp.EnableGlobalDITHER(__displayIds, false);
            }

            if (__mdp.GetFeatureSupport_GAME_BLOB() != 0)
            {
                __mdp.DisableGameBlob(__displayIds);
            }
        }

        /// <summary>
        /// Reaches the unity state by disabling the IGC, PCC and GC LUT blocks, in that order,
        /// without uploading any tables.
        /// </summary>
        public virtual void SetUnitiesRequiredForCalibration()
        {
            SetUnityIGCLUT();
            SetUnityPCCM();
            SetUnityGCLUT();
        }

        /// <summary>
        /// Does the same three disables, in the same order, as SetUnitiesRequiredForCalibration.
        /// </summary>
        public virtual void SetUnitiesRequiredAfterCalibration()
        {
            SetUnityIGCLUT();
            SetUnityPCCM();
            SetUnityGCLUT();
        }

        public virtual void SetUnityIGCLUT()
        {
            __mdp.EnableGlobalIGC(__displayIds, false);
        }

        public virtual void SetUnityPCCM()
        {
            __mdp.EnableGlobalPCC(__displayIds, false);
        }

        public virtual void SetUnityGCLUT()
        {
            __mdp.EnableGlobalGCLUT(__displayIds, false);
        }

        /// <summary>
        /// Only raises a debug assertion and sends nothing to the hardware.
        /// </summary>
        public virtual void SetUnityARLUT()
        {
            DBG.Assert(false, "Coding error - Must not be called\n\n");
        }

        public virtual void SetBacklightLevel(uint val)
        {
            // Setting targets __displayIds, but GetBacklightLevel reads the device without any
            // display IDs.
            __mdp.GetDevice().SetBacklightLevel(__displayIds, val);
        }

        public virtual uint GetBacklightLevel()
        {
            return __mdp.GetDevice().GetBacklightLevel();
        }

        public virtual void SetBacklightLevelFloat(float val)
        {
            __mdp.GetDevice().SetBacklightLevelFloat(__displayIds, val);
        }

        public virtual void DisableCABL()   // Is ApiMD-level
        {
            __mdp.GetDevice().DisableCABL();
        }

        /// <summary>
        /// The column count comes from the device's MDP version through
        /// PCC.CorrectionMatrixOrderFor.
        /// </summary>
        public virtual UInt16 GetPCCMColumnCount()
        {
            return PCC.CorrectionMatrixOrderFor(__mdp.GetDevice().GetMdpVersion());
        }

        /// <summary>
        /// Returns false and uploads nothing when the file cannot be parsed into the PCCM.
        /// Otherwise it uploads the matrix to every target display.
        /// </summary>
        public virtual Boolean UploadPCCM(string filePCCM)
        {
            QDCMTYPES.PCCM pccm = new QDCMTYPES.PCCM();

            if (__mdp.PopulatePCCMFromFile(filePCCM, pccm) == true)
            {
                __mdp.UploadGlobalPCCM(__displayIds, pccm, false);
                return true;
            }
            return false;
        }

        public virtual void UploadPCCMfromMem(QDCMTYPES.PCCM pccm)
        {
            __mdp.UploadGlobalPCCM(__displayIds, pccm, false);
        }

        /// <summary>
        /// True only for the PRESENT_WITH_DITHER level, which is the case for the overload of
        /// UploadIGCLUTfromMem that takes an integer strength.
        /// </summary>
        public virtual Boolean HasIGCDither()
        {
            return (__mdp.GetFeatureSupport_IGC_GLOBAL() == FeatureSupport_IGC_GLOBAL.PRESENT_WITH_DITHER ? true : false);
        }

        /// <summary>
        /// True only for PRESENT_257_ENTRIES_DITHER_ON_OFF, which is the case for the overload of
        /// UploadIGCLUTfromMem that takes an IGC_DITHERCONFIG.
        /// </summary>
        public virtual Boolean HasIGCDitherWithEnableFlag()
        {
            return (__mdp.GetFeatureSupport_IGC_GLOBAL() == FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF
                ? true : false);
        }

        /// <summary>
        /// Matches only the PRESENT level; the luma-mode level is checked separately below.
        /// </summary>
        public virtual Boolean HasGlobalDither()
        {
            return (__mdp.GetFeatureSupport_DITHER_GLOBAL() == FeatureSupport_DITHER_GLOBAL.PRESENT ? true : false);
        }

        public virtual Boolean HasGlobalDitherWithLumaMode()
        {
            return (__mdp.GetFeatureSupport_DITHER_GLOBAL() == FeatureSupport_DITHER_GLOBAL.PRESENT_WITH_LUMA_MODE ? true : false);
        }
            
        /// <summary>
        /// Builds one curve from the gamma choice and uses it for R, G and B alike. With a
        /// 257-entry IGC LUT the table builder also gets the dither strength. With 256 entries, or
        /// 0 for an unsupported version, the strength is ignored.
        /// </summary>
        public virtual void UploadGCLUT(QDCMTYPES.UserPickGamma gamma, UInt32 ditherStrength)
        {
            UInt16[] gclut;
            
            if (257 == __igcLUTSize)
            {
                gclut = (new GCLUTs().GetGCLUTEntriesFor(gamma, __gcRounding, ditherStrength));
            }
            else
            {
                gclut = (new GCLUTs().GetGCLUTEntriesFor(gamma, __gcRounding));
            }

            UploadGCLUTfromMem(gclut, gclut, gclut);
        }

        /// <summary>
        /// Reads one file per channel with the pipe's rounding mode and returns the IApiMDP result
        /// as is.
        /// </summary>
        public virtual Boolean UploadGCLUT(string fileR, string fileG, string fileB)
        {
            return (__mdp.UploadGlobalGCLUT(__displayIds, fileR, fileG, fileB, __gcRounding));
        }

        public virtual void UploadGCLUTfromMem(UInt16[] valsR, UInt16[] valsG, UInt16[] valsB)
        {
            __mdp.UploadGlobalGCLUT(__displayIds, valsR, valsG, valsB, __gcRounding);
        }

        /// <summary>
        /// Upload for hardware with the dither on/off IGC. It asserts that capability, a non-null
        /// config and a strength of at most 15, then uses the 2.0.0 upload call.
        /// </summary>
        public virtual void UploadIGCLUTfromMem(UInt16[] valsR, UInt16[] valsG, UInt16[] valsB, QDCMTYPES.IGC_DITHERCONFIG igcDitherConfig)
        {
            DBG.Assert(HasIGCDitherWithEnableFlag());

            DBG.Assert(null != igcDitherConfig);
            DBG.Assert(15 >= igcDitherConfig.strength, "Error - Invalid IGC Dither Strength\n");
            __mdp.UploadGlobalIGCLUT_hw_ver_2p0p0(__displayIds, valsR, valsG, valsB, igcDitherConfig);
        }

        /// <summary>
        /// Upload for PRESENT_WITH_DITHER hardware. The asserted range 0..15 is what keeps the
        /// UInt32 cast from wrapping a negative strength.
        /// </summary>
        public virtual void UploadIGCLUTfromMem(UInt16[] valsR, UInt16[] valsG, UInt16[] valsB, Int32 igcDitherStrength)
        {
            DBG.Assert(HasIGCDither());

            DBG.Assert(0 <= igcDitherStrength && 15 >= igcDitherStrength, "Error - Invalid IGC Dither Strength\n");
            __mdp.UploadGlobalIGCLUT_hw_ver_1p1p0(__displayIds, valsR, valsG, valsB, (UInt32)igcDitherStrength);
        }

        /// <summary>
        /// Upload for hardware without IGC dither; it asserts that HasIGCDither is false.
        /// </summary>
        public virtual void UploadIGCLUTfromMem(UInt16[] valsR, UInt16[] valsG, UInt16[] valsB)
        {
            DBG.Assert(!HasIGCDither());

            __mdp.UploadGlobalIGCLUT(__displayIds, valsR, valsG, valsB, true);
        }

        /// <summary>
        /// Fills preallocated fine (4913) and coarse (125) tables from the file. If the coarse
        /// table comes back empty, it is derived from the fine one. Returns false with no upload
        /// when the tables cannot be populated.
        /// </summary>
        public virtual Boolean UploadGAMUTMAP(string file)
        {
            QDCMTYPES.GAMUTMAPEntry[] fines = new QDCMTYPES.GAMUTMAPEntry[4913];
            QDCMTYPES.GAMUTMAPEntry[] coarses = new QDCMTYPES.GAMUTMAPEntry[125];
            if (__mdp.PopulateGAMUTMAPfrom(file, fines, coarses))
            {
                if (new LANROREX.GAMUTMAPs().isEmpty(coarses))
                {
                    coarses = new LANROREX.GAMUTMAPs().GetCoarseGAMUTMAPEntriesFromFine(fines);
                }

                __mdp.UploadGlobalGAMUTMAP(__displayIds, fines, coarses);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the given array as the fine table without copying it, and always derives the coarse
        /// table from it.
        /// </summary>
        public virtual void UploadGAMUTMAPfromMem(QDCMTYPES.GAMUTMAPEntry[] entries)
        {
            QDCMTYPES.GAMUTMAPEntry[] fines = entries;
            QDCMTYPES.GAMUTMAPEntry[] coarses = new LANROREX.GAMUTMAPs().GetCoarseGAMUTMAPEntriesFromFine(entries);

            __mdp.UploadGlobalGAMUTMAP(__displayIds, fines, coarses);
        }

        /// <summary>
        /// The Int32 depths are cast to uint, so negative values wrap. The callee gets them in
        /// green/Y, red/Cr, blue/Cb order, which differs from this method's parameter order.
        /// </summary>
        public virtual void UploadGlobalDITHER(Int32 r_cr_depth, Int32 g_y_depth, Int32 b_cb_depth,
                                    Int32 temporalEnable, UInt32[] matrix, Boolean enable)
        {
            __mdp.UploadGlobalDITHER(__displayIds, (uint)g_y_depth, (uint)r_cr_depth, (uint)b_cb_depth,
                                       (uint)temporalEnable, matrix, enable);
        }

        /// <summary>
        /// Maps the depth arguments the same way as UploadGlobalDITHER and adds the dither mode for
        /// the 2.0.0 call.
        /// </summary>
        public virtual void UploadGlobalDITHER_hw_ver_2p0p0(Int32 r_cr_depth, Int32 g_y_depth, Int32 b_cb_depth,
           Int32 temporalEnable, UInt32[] matrix, Boolean enable, QDCMTYPES.DITHER_MODE ditherMode)
        {
            __mdp.UploadGlobalDITHER_hw_ver_2p0p0(__displayIds, (uint)g_y_depth, (uint)r_cr_depth, (uint)b_cb_depth,
                                       (uint)temporalEnable, matrix, enable, ditherMode);
        }

        /// <summary>
        /// Exposes the shared hardware interface; callers that use it directly do not go through
        /// __displayIds.
        /// </summary>
        public IApiMDP GetApiMDP()
        {
            return __mdp;
        }

        /// <summary>
        /// Order matters here: __mdp and __displayIds must be set before DisableCorrections uses
        /// them. The display list is kept by reference, so later changes by its owner change which
        /// displays every call targets.
        /// </summary>
        public ApiMDPsContextPipe(LANROREX.IApiMDP mdp, List<UInt32> displayIds, QDCMTYPES.GC_ROUNDING gcRounding)
        {
            __mdp = mdp;
            __displayIds = displayIds;
            __gcRounding = gcRounding;
            DisableCorrections();
            __igcLUTSize = IGCLUTUtils.GetIGCLUTSize(mdp); 
        }

        /// <summary>
        /// Hardware interface that receives every call made through this pipe.
        /// </summary>
        IApiMDP __mdp;
        List<UInt32> __displayIds;
        QDCMTYPES.GC_ROUNDING __gcRounding;
        /// <summary>
        /// Holds 256 or 257 from IGCLUTUtils, or 0 for an unsupported IGC version. Only the 257
        /// case changes what UploadGCLUT does.
        /// </summary>
        UInt32 __igcLUTSize;
    }
}
