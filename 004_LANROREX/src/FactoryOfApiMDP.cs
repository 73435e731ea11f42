/*
 * Builds an ApiMDP for an API device from two version tables the device reports, one of MDP
 * feature versions and one of software API versions. Early checks return null if global IGC or
 * global GC reports 0.0.0, if the overall API is 0.0.0, if the IGC/GC API is not 1.0.0, 1.0.1 or
 * 1.0.2, or if the MdpVersion has no marketing name. Each uploader or accessor is then created
 * only when its version matches exactly. A capability whose check fails reaches the ApiMDP
 * constructor as a null argument.
 */
using System;
using QDCMTYPES;


namespace LANROREX {
   public class FactoryOfApiMDP {

      public IBaseMDP CreateMdpFor(MdpVersion mdpVersion, IBaseDevice device) {

         // Precondition: for any other device type the as-cast below yields null, and the version
         // queries that follow call methods on it.
         DBG.Assert(device is IApiDevice);

         IApiDevice iApiDevice = (device as IApiDevice);

         // Both tables are read once here and used by every gate below. Each gate compares with
         // CompareTo, where 0 means an exact version match, so a newer version is treated the same
         // as an absent one.
         var mdpsFeatures = iApiDevice.GetMdpFeaturesVersions();
         var apisVersions = iApiDevice.GetApisVersions();

         /* KODIAK-1
          */
         var mdpFeatureVer0p0p0 = new MdpFeatureVersion(0, 0, 0);

         /*
          * LITO v1
          */
         var mdpFeatureVer1p0p0 = new MdpFeatureVersion(1, 0, 0);
         var mdpFeatureVer1p0p2 = new MdpFeatureVersion(1, 0, 2);

         /*
          * LITO v1.5
          */
         var mdpFeatureVer1p1p0 = new MdpFeatureVersion(1, 1, 0);

         /*
          * LITO v2
          */
         var mdpFeatureVer2p0p0 = new MdpFeatureVersion(2, 0, 0);

         // API nascent

         /*
          * KODIAK-1
          */
         var apiVer0p0p0 = new ApiVersion(0, 0, 0);

         /*
          * LITO v1
          */
         var apiVer1p0p0 = new ApiVersion(1, 0, 0);
         var apiVer1p0p1 = new ApiVersion(1, 0, 1);
         var apiVer1p0p2 = new ApiVersion(1, 0, 2);

         // A 0.0.0 version on either global IGC or global GC rejects the device outright, whatever
         // the other features report.
         if (0 == mdpsFeatures[MDP_FEATURE.IGC_GLOBAL].CompareTo(mdpFeatureVer0p0p0) ||
            0 == mdpsFeatures[MDP_FEATURE.GC_GLOBAL].CompareTo(mdpFeatureVer0p0p0)) { return null; }

         // An overall API version of 0.0.0 also yields no MDP, the same rule the mode-populator
         // factory applies.
         if (0 == apisVersions[SW_FEATURE.API].CompareTo(apiVer0p0p0)) { return null; }

         // Only the three listed IGC/GC API versions pass. For example, 1.0.3 fails all three
         // equality tests, so every inequality holds and null is returned.
         if (0 != apisVersions[SW_FEATURE.IGC_GC_API].CompareTo(apiVer1p0p0) &&
            0 != apisVersions[SW_FEATURE.IGC_GC_API].CompareTo(apiVer1p0p1) &&
            0 != apisVersions[SW_FEATURE.IGC_GC_API].CompareTo(apiVer1p0p2)) {

            return null;
         }

         // A null marketing name ends creation. Otherwise the name is passed to ApiMDP together
         // with the device.
         var mdpMarketingName = MdpVersion.GetMarketingNameFromMdpVersion(mdpVersion);

         if (null == mdpMarketingName) {
            return null; //-- Eg: mdpMarketingName = "6.5" for an MDP/KBLR v1.7, so MdpVersion can be explicitly
         }              //      converted (see also MdpVersion constructor) while the dd version has to be the "Marketing Name"


         // The OPMODE enabler is created unconditionally, unlike each uploader and accessor below,
         // so ApiMDP always receives a non-null one.
         var enablerGlobalOpmode = new EnablerOfGlobalOPMODE(iApiDevice);

         // The body ends in an unconditional return, so it runs once.
         for (; ; ) {

            UploaderOfGlobalIGCLUT uploader_global_igclut = null;
            // Each IGC class matches one exact version, so at most one of the three IGC uploaders
            // is non-null. For example, IGC_GLOBAL 1.1.0 creates only the hw_ver_1p1p0 uploader,
            // and 1.0.1 creates none.
            if (0 == mdpsFeatures[MDP_FEATURE.IGC_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_igclut = new UploaderOfGlobalIGCLUT(iApiDevice);
            }

            UploaderOfGlobalIGCLUT_hw_ver_1p1p0 uploader_global_igclut_hw_ver_1p1p0 = null;
            if (0 == mdpsFeatures[MDP_FEATURE.IGC_GLOBAL].CompareTo(mdpFeatureVer1p1p0)) {
               uploader_global_igclut_hw_ver_1p1p0 = new UploaderOfGlobalIGCLUT_hw_ver_1p1p0(iApiDevice);
            }

            UploaderOfGlobalIGCLUT_hw_ver_2p0p0 uploader_global_igclut_hw_ver_2p0p0 = null;
            if (0 == mdpsFeatures[MDP_FEATURE.IGC_GLOBAL].CompareTo(mdpFeatureVer2p0p0)) {
               uploader_global_igclut_hw_ver_2p0p0 = new UploaderOfGlobalIGCLUT_hw_ver_2p0p0(iApiDevice);
            }

            UploaderOfGlobalPA_HUE uploader_global_pa_hue = null;
            UploaderOfGlobalPA_SAT uploader_global_pa_sat = null;
            UploaderOfGlobalPA_CONT uploader_global_pa_cont = null;
            UploaderOfGlobalPA_VAL uploader_global_pa_val = null;
            // The four PA uploaders share one gate, so they are either all created or all null.
            // The memory-color trio and the six-zone pair below follow the same pattern.
            if (0 == mdpsFeatures[MDP_FEATURE.PA_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_pa_hue = new UploaderOfGlobalPA_HUE(iApiDevice);
               uploader_global_pa_sat = new UploaderOfGlobalPA_SAT(iApiDevice);
               uploader_global_pa_cont = new UploaderOfGlobalPA_CONT(iApiDevice);
               uploader_global_pa_val = new UploaderOfGlobalPA_VAL(iApiDevice);
            }

            UploaderOfGlobalPA_MEM_COL_FOL uploader_global_pa_mem_col_fol = null;
            UploaderOfGlobalPA_MEM_COL_SKIN uploader_global_pa_mem_col_skin = null;
            UploaderOfGlobalPA_MEM_COL_SKY uploader_global_pa_mem_col_sky = null;
            if (0 == mdpsFeatures[MDP_FEATURE.MEMCOL_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_pa_mem_col_fol = new UploaderOfGlobalPA_MEM_COL_FOL(iApiDevice);
               uploader_global_pa_mem_col_skin = new UploaderOfGlobalPA_MEM_COL_SKIN(iApiDevice);
               uploader_global_pa_mem_col_sky = new UploaderOfGlobalPA_MEM_COL_SKY(iApiDevice);
            }

            UploaderOfGlobalPA_SIX_ZONE uploader_global_pa_six_zone = null;
            UploaderOfGlobalPA_SIX_ZONE_THRESHOLDS uploader_global_pa_six_zone_thresholds = null;
            if (0 == mdpsFeatures[MDP_FEATURE.SIXZONE_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_pa_six_zone = new UploaderOfGlobalPA_SIX_ZONE(iApiDevice);
               uploader_global_pa_six_zone_thresholds = new UploaderOfGlobalPA_SIX_ZONE_THRESHOLDS(iApiDevice);
            }

            UploaderOfGlobalPCCM uploader_global_pccm = null;
            // PCC accepts both 1.0.0 and 1.1.0, and either version maps to the same uploader
            // class.
            if (0 == mdpsFeatures[MDP_FEATURE.PCC_GLOBAL].CompareTo(mdpFeatureVer1p0p0) ||
                0 == mdpsFeatures[MDP_FEATURE.PCC_GLOBAL].CompareTo(mdpFeatureVer1p1p0)) {
               uploader_global_pccm = new UploaderOfGlobalPCCM(iApiDevice);
            }

            // Dither 1.0.0 and 2.0.0 select different classes. One version cannot equal both, so
            // at most one dither uploader is set.
            UploaderOfGlobalDITHER uploader_global_dither = null;
            if (0 == mdpsFeatures[MDP_FEATURE.DITHER_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_dither = new UploaderOfGlobalDITHER(iApiDevice);
            }

            UploaderOfGlobalDITHER_hw_ver_2p0p0 uploader_global_dither_hw_ver_2p0p0 = null;
            if (0 == mdpsFeatures[MDP_FEATURE.DITHER_GLOBAL].CompareTo(mdpFeatureVer2p0p0)) {
               uploader_global_dither_hw_ver_2p0p0 = new UploaderOfGlobalDITHER_hw_ver_2p0p0(iApiDevice);
            }

            UploaderOfGlobalPA_DITHER uploader_global_pa_dither = null;
            if (0 == mdpsFeatures[MDP_FEATURE.PA_DITHER_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_pa_dither = new UploaderOfGlobalPA_DITHER(iApiDevice);
            }

            UploaderOfGlobalQSEED3 uploader_global_qseed3 = null;
            if (0 == mdpsFeatures[MDP_FEATURE.QSEED3].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_qseed3 = new UploaderOfGlobalQSEED3(iApiDevice);
            }

            UploaderOfGlobalQSEED3_hw_ver_1p1p0 uploader_global_qseed3_hw_ver_1p1p0 = null;
            if (0 == mdpsFeatures[MDP_FEATURE.QSEED3].CompareTo(mdpFeatureVer1p1p0)) {
               uploader_global_qseed3_hw_ver_1p1p0 = new UploaderOfGlobalQSEED3_hw_ver_1p1p0(iApiDevice);
            }

            UploaderOfGlobalGCLUT uploader_global_gclut = null;
            if (0 == mdpsFeatures[MDP_FEATURE.GC_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_gclut = new UploaderOfGlobalGCLUT(iApiDevice);
            }

            // Gamut mapping picks one of two implementations behind the interface type. The
            // if/else keeps them exclusive, and any other version leaves the variable null.
            IUploaderOfGlobalGAMUTMAP uploader_global_gamutmap = null;

            if (0 == mdpsFeatures[MDP_FEATURE.GM_GLOBAL].CompareTo(mdpFeatureVer1p0p0)) {
               uploader_global_gamutmap = new UploaderOfGlobalGAMUTMAP(iApiDevice);
            } else if (0 == mdpsFeatures[MDP_FEATURE.GM_GLOBAL].CompareTo(mdpFeatureVer1p1p0)) {
               uploader_global_gamutmap = new UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0(iApiDevice);
            }

            IAccessorOfOutputFrame accessor_of_output_frame = null;

            // Frame capture accepts 1.0.0 or 1.0.2, but not 1.0.1.
            if (0 == mdpsFeatures[MDP_FEATURE.FRAME_CAPTURE].CompareTo(mdpFeatureVer1p0p0) ||
                0 == mdpsFeatures[MDP_FEATURE.FRAME_CAPTURE].CompareTo(mdpFeatureVer1p0p2)) {
               accessor_of_output_frame = new AccessorOfOutputFrame(iApiDevice);
            }

            IAccessorOfHDRInfo accessor_of_hdr_info = null;

            // The HDR-info and game-blob accessors are gated on software API versions rather than
            // MDP feature versions, and each requires exactly 1.0.0.
            if (0 == apisVersions[SW_FEATURE.HDR_INFO_API].CompareTo(apiVer1p0p0)) {
               accessor_of_hdr_info = new AccessorOfHDRInfo(iApiDevice);
            }

            IAccessorOfGameBlob accessor_of_gameblob =null;

            if (0 == apisVersions[SW_FEATURE.GAME_BLOB_API].CompareTo(apiVer1p0p0)) {
               accessor_of_gameblob = new AccessorOfGameBlob(iApiDevice);
            }

            // The arguments are positional, so their order here must match the ApiMDP
            // constructor's parameter order.
            return new ApiMDP(iApiDevice, mdpMarketingName, enablerGlobalOpmode,

               uploader_global_igclut, uploader_global_igclut_hw_ver_1p1p0, uploader_global_igclut_hw_ver_2p0p0,
               uploader_global_pa_hue, uploader_global_pa_sat, uploader_global_pa_cont, uploader_global_pa_val,
               uploader_global_pa_mem_col_fol, uploader_global_pa_mem_col_skin, uploader_global_pa_mem_col_sky,
               uploader_global_pa_six_zone, uploader_global_pa_six_zone_thresholds,
                  uploader_global_pccm, uploader_global_dither, uploader_global_dither_hw_ver_2p0p0,
                  uploader_global_pa_dither, uploader_global_qseed3, uploader_global_qseed3_hw_ver_1p1p0,
                  uploader_global_gclut, uploader_global_gamutmap,

               accessor_of_output_frame,

               accessor_of_hdr_info, accessor_of_gameblob

               );

         } //-- for ( ; ; )...

      } //-- CreateMdpFor()...

   } //-- class FactoryOfApiMDP...

} //-- namespace QDCM...
