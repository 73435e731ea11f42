/*
 * Maps the IGC_GLOBAL feature version reported by the device to the number of IGC LUT entries.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    public class IGCLUTUtils
    {
        /// <summary>
        /// Versions 1.0.0 and 1.1.0 give 256 and version 2.0.0 gives 257; any other version asserts
        /// and returns 0. The dictionary indexer throws KeyNotFoundException if IGC_GLOBAL is
        /// absent.
        /// </summary>
        public static UInt32 GetIGCLUTSize(LANROREX.IApiMDP apiMdp)
        {
            DBG.Assert(null != apiMdp, "IGCLUTUtils::GetIGCLUTSize(): Empty apiMdp context ptr");

            Dictionary<LANROREX.MDP_FEATURE, MdpFeatureVersion> featureVersions = apiMdp.GetDevice().GetMdpFeaturesVersions();
            MdpFeatureVersion defaultMdpFeature = new MdpFeatureVersion(1, 0, 0);
            MdpFeatureVersion igcMdpFeature = new MdpFeatureVersion(1, 1, 0);
            MdpFeatureVersion mdpFeature = new MdpFeatureVersion(2, 0, 0);

            if (featureVersions[LANROREX.MDP_FEATURE.IGC_GLOBAL] == defaultMdpFeature ||
                featureVersions[LANROREX.MDP_FEATURE.IGC_GLOBAL] == igcMdpFeature)
            {
                return 256;
            }
            else if (featureVersions[LANROREX.MDP_FEATURE.IGC_GLOBAL] == mdpFeature)
            {
                return 257;   // (256 + 1) entries
            }
            DBG.Assert(false, "Unsupported IGC Mdp Feature Version");
            return 0;
        }
    }
}
