/*
 * Declares the contract the uploader class implements: sending PA_MEM_COL_ADJS to displays from
 * traces or directly, reading back recorded call traces, and creating blank ones.
 */
using System.Collections.Generic;

namespace LANROREX
{
    interface IUploaderOfGlobalPA_MEM_COL_SKIN
    {
        void UploadGlobalPA_MEM_COL_SKIN(List<ICallTrace> callTraces);
        void UploadGlobalPA_MEM_COL_SKIN(List<uint> diplayIds, QDCMTYPES.PA_MEM_COL_ADJS memColorAdjs);
        ICallTrace GetGlobalPA_MEM_COL_SKINcallTrace(uint displayId);
        Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_SKINcallTraces();
        ICallTrace CreateGlobalPA_MEM_COL_SKINblankCallTrace(uint displayId);
    }
}
