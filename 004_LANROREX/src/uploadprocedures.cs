/*
 * Declares one uploader interface per colour-pipeline feature, all in the same shape. A
 * display-list overload takes feature parameters and applies them to each listed display id. A
 * call-trace overload replays previously recorded calls. Per-display trace getters return one
 * trace or a Dictionary keyed by display id, and a create method makes a blank trace for one
 * display. File-backed features add checks and loaders (CanUpload…from, Populate…), and
 * hardware-version variants repeat a feature with extra parameters such as blend, dither strength
 * or dither configuration. Every bool return is marshalled as one byte.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
  /// <summary>
  /// The two upload overloads differ by parameter list: a list of call traces, or display ids plus
  /// a QSEED3Config.
  /// </summary>
  public interface IUploaderOfGlobalQSEED3
  {
    /// <summary>
    /// Takes recorded ICallTrace objects instead of raw values, so an upload can be replayed
    /// without rebuilding its parameters.
    /// </summary>
    void UploadGlobalQSEED3(List<ICallTrace> callTraces);
    /// <summary>
    /// Returns a one-byte bool, unlike the call-trace overload, which returns nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool UploadGlobalQSEED3(List<uint> displayIds, QSEED3Config config);

    /// <summary>
    /// The single getter, the dictionary getter and the blank-trace creator are all keyed by
    /// display id, matching the ids passed to the upload overload.
    /// </summary>
    ICallTrace GetGlobalQSEED3callTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalQSEED3callTraces();
    ICallTrace CreateGlobalQSEED3CallTrace(uint displayId);
  }

  /// <summary>
  /// Same surface as IUploaderOfGlobalQSEED3 for hw_ver_1p1p0, with an extra uint deBlend on the
  /// parameter overload.
  /// </summary>
  public interface IUploaderOfGlobalQSEED3_hw_ver_1p1p0
  {
    void UploadGlobalQSEED3_hw_ver_1p1p0(List<ICallTrace> callTraces);
    [return: MarshalAs(UnmanagedType.U1)]
    bool UploadGlobalQSEED3_hw_ver_1p1p0(List<uint> displayIds, QSEED3Config config, uint deBlend);

    ICallTrace GetGlobalQSEED3_hw_ver_1p1p0_callTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalQSEED3_hw_ver_1p1p0_callTraces();
    ICallTrace CreateGlobalQSEED3_hw_ver_1p1p0_CallTrace(uint displayId);
  }

  /// <summary>
  /// The file route is to check with CanUploadGlobalPCCMfrom, load into a PCCM with
  /// PopulatePCCMFromFile (which returns a bool), then pass that PCCM to the display-list upload.
  /// </summary>
  public interface IUploaderOfGlobalPCCM
  {
    [return: MarshalAs(UnmanagedType.U1)]
    bool CanUploadGlobalPCCMfrom(string filePCCM);
    [return: MarshalAs(UnmanagedType.U1)]
    bool PopulatePCCMFromFile(string filePCCM, PCCM pccm);
    void UploadGlobalPCCM(List<ICallTrace> callTraces);
    /// <summary>
    /// Takes a disableBeforeUpload flag, which the call-trace overload does not, so that choice
    /// exists only for parameter uploads.
    /// </summary>
    void UploadGlobalPCCM(List<uint> displayIds, PCCM pccm, [MarshalAs(UnmanagedType.U1)] bool disableBeforeUpload);
    PCCM RevealUploadedGlobalPCCM(uint displayId);

    ICallTrace GetGlobalPCCMcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPCCMcallTraces();
    ICallTrace CreateGlobalPCCMblankCallTrace(uint displayId);
    PCCM GetGlobalPCCM(uint diplayId);
  }

  /// <summary>
  /// The GAMUTMAP calls always carry a full entry array and a coarse entry array together, for the
  /// file loader, the upload and the read-back alike.
  /// </summary>
  public interface IUploaderOfGlobalGAMUTMAP
  {
    [return: MarshalAs(UnmanagedType.U1)]
    bool CanUploadGlobalGAMUTMAPfrom(string file);
    [return: MarshalAs(UnmanagedType.U1)]
    bool PopulateGAMUTMAPfrom(string file, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse);
    void UploadGlobalGAMUTMAP(List<ICallTrace> callTraces);
    void UploadGlobalGAMUTMAP(List<uint> displayIds, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse);

    ICallTrace GetGlobalGAMUTMAPcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalGAMUTMAPcallTraces();
    ICallTrace CreateGlobalGAMUTMAPblankCallTrace(uint displayId);

    /// <summary>
    /// Takes caller-allocated arrays for both tables and returns a bool, so the caller sizes the
    /// arrays before the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetGlobalGAMUTMAP(uint displayId, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse);
  }

  /// <summary>
  /// There are three upload routes: recorded traces, per-channel ushort arrays with a disable flag,
  /// or three per-channel files. Only the file route returns a bool.
  /// </summary>
  public interface IUploaderOfGlobalIGCLUT
  {
    void UploadGlobalIGCLUT(List<ICallTrace> callTraces);
    void UploadGlobalIGCLUT(List<uint> diplayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, [MarshalAs(UnmanagedType.U1)] bool disableBeforeUpload);
    [return: MarshalAs(UnmanagedType.U1)]
    bool UploadGlobalIGCLUT(List<uint> diplayIds, string fileR, string fileG, string fileB);

    ICallTrace GetGlobalIGCLUTcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalIGCLUTcallTraces();
    ICallTrace CreateGlobalIGCLUTblankCallTrace(uint displayId);
    /// <summary>
    /// Takes a ushort-to-ushort dictionary applied to the listed displays, separate from a full
    /// table upload.
    /// </summary>
    void AdjustGlobalIGCLUT(List<uint> diplayIds, Dictionary<ushort, ushort> valsAdjustment);
  }

  /// <summary>
  /// The hw_ver_1p1p0 variant replaces the disable flag with a uint ditherStrength and otherwise
  /// mirrors IUploaderOfGlobalIGCLUT.
  /// </summary>
  public interface IUploaderOfGlobalIGCLUT_hw_ver_1p1p0
  {
    void UploadGlobalIGCLUT_hw_ver_1p1p0(List<ICallTrace> callTraces);
    void UploadGlobalIGCLUT_hw_ver_1p1p0(List<uint> diplayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint ditherStrength);
    [return: MarshalAs(UnmanagedType.U1)]
    bool UploadGlobalIGCLUT_hw_ver_1p1p0(List<uint> diplayIds, string fileR, string fileG, string fileB);

    ICallTrace GetGlobalIGCLUT_hw_ver_1p1p0_callTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalIGCLUT_hw_ver_1p1p0_callTraces();
    ICallTrace CreateGlobalIGCLUT_hw_ver_1p1p0_blankCallTrace(uint displayId);
    void AdjustGlobalIGCLUT_hw_ver_1p1p0(List<uint> diplayIds, Dictionary<ushort, ushort> valsAdjustment);
  }

   /// <summary>
   /// The hw_ver_2p0p0 variant takes an IGC_DITHERCONFIG instead of a single strength value.
   /// </summary>
   public interface IUploaderOfGlobalIGCLUT_hw_ver_2p0p0
  {
    void UploadGlobalIGCLUT_hw_ver_2p0p0(List<ICallTrace> callTraces);
    void UploadGlobalIGCLUT_hw_ver_2p0p0(List<uint> diplayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, IGC_DITHERCONFIG igcDitherConfig);
    [return: MarshalAs(UnmanagedType.U1)]
    bool UploadGlobalIGCLUT_hw_ver_2p0p0(List<uint> diplayIds, string fileR, string fileG, string fileB);

    ICallTrace GetGlobalIGCLUT_hw_ver_2p0p0_callTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalIGCLUT_hw_ver_2p0p0_callTraces();
    ICallTrace CreateGlobalIGCLUT_hw_ver_2p0p0_blankCallTrace(uint displayId);
    void AdjustGlobalIGCLUT_hw_ver_2p0p0(List<uint> diplayIds, Dictionary<ushort, ushort> valsAdjustment);
  }

  /// <summary>
  /// Each GCLUT upload takes a GC_ROUNDING. One array overload also takes ditherStrength, so the
  /// caller picks the overload by whether dither is wanted.
  /// </summary>
  public interface IUploaderOfGlobalGCLUT
  {
    void UploadGlobalGCLUT(List<ICallTrace> callTraces);
    void UploadGlobalGCLUT(List<uint> diplayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, GC_ROUNDING rounding, uint ditherStrength);
    void UploadGlobalGCLUT(List<uint> diplayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, GC_ROUNDING rounding);
    [return: MarshalAs(UnmanagedType.U1)]
    bool UploadGlobalGCLUT(List<uint> diplayIds, string fileR, string fileG, string fileB, GC_ROUNDING rounding);
    /// <summary>
    /// Reads the table into three caller-allocated arrays and returns a bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetGlobalGCLUT(uint diplayId, ushort[] valsR, ushort[] valsG, ushort[] valsB);

    ICallTrace GetGlobalGCLUTcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalGCLUTcallTraces();
    ICallTrace CreateGlobalGCLUTblankCallTrace(uint displayId);

    [return: MarshalAs(UnmanagedType.U1)]
    bool CanUploadGlobalGCLUTfrom(string fileR, string fileG, string fileB);
    /// <summary>
    /// The only size query in the interface. The per-channel arrays passed to the read, populate
    /// and upload calls are allocated by the caller.
    /// </summary>
    int GetGlobalGCLUTSize();
    /// <summary>
    /// Lists the GC_ROUNDING values on offer, with GetDefaultGC_ROUNDING giving the default.
    /// </summary>
    GC_ROUNDING[] GetAvailableGC_ROUNDINGs();
    GC_ROUNDING GetDefaultGC_ROUNDING();
    /// <summary>
    /// Loads three files into three caller-supplied arrays without uploading, and returns a bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool PopulateGlobalGCLUTMemFromFile(string fileR, string fileG, string fileB,
                                        ushort[] valsR, ushort[] valsG, ushort[] valsB);
  }

  /// <summary>
  /// Hue is a single signed short per call. The PA hue, saturation, value and contrast interfaces
  /// each add SaveToTarget, which takes call traces and which the other uploaders here lack.
  /// </summary>
  public interface IUploaderOfGlobalPA_HUE
  {
    void UploadGlobalPA_HUE(List<ICallTrace> callTraces);
    void UploadGlobalPA_HUE(List<uint> displayIds, short hue);
    void SaveToTargetGlobalPA_HUE(List<ICallTrace> callTraces);

    ICallTrace GetGlobalPA_HUEcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_HUEcallTraces();
    ICallTrace CreateGlobalPA_HUEblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_SAT
  {
    void UploadGlobalPA_SAT(List<ICallTrace> callTraces);
    /// <summary>
    /// Saturation takes two floats, a ratio and a threshold ratio. Value and contrast each take a
    /// single float ratio.
    /// </summary>
    void UploadGlobalPA_SAT(List<uint> displayIds, float satRatio, float satThreshRatio);
    void SaveToTargetGlobalPA_SAT(List<ICallTrace> callTraces);

    ICallTrace GetGlobalPA_SATcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_SATcallTraces();
    ICallTrace CreateGlobalPA_SATblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_VAL
  {
    void UploadGlobalPA_VAL(List<ICallTrace> callTraces);
    void UploadGlobalPA_VAL(List<uint> displayIds, float valRatio);
    void SaveToTargetGlobalPA_VAL(List<ICallTrace> callTraces);

    ICallTrace GetGlobalPA_VALcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_VALcallTraces();
    ICallTrace CreateGlobalPA_VALblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_CONT  
  {
    void UploadGlobalPA_CONT(List<ICallTrace> callTraces);
    void UploadGlobalPA_CONT(List<uint> displayIds, float contRatio);
    void SaveToTargetGlobalPA_CONT(List<ICallTrace> callTraces);

    ICallTrace GetGlobalPA_CONTcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_CONTcallTraces();
    ICallTrace CreateGlobalPA_CONTblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_DITHER  
  {
    void UploadGlobalPA_DITHER(List<ICallTrace> callTraces);
    /// <summary>
    /// Dither settings go as strength, an offset-enable word and a uint matrix array. No length is
    /// passed, so the array's own length carries its size.
    /// </summary>
    void UploadGlobalPA_DITHER(List<uint> displayIds, uint strength, uint offsetEn, uint[] matrix);

    ICallTrace GetGlobalPA_DITHERcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_DITHERcallTraces();
    ICallTrace CreateGlobalPA_DITHERblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalDITHER  
  {
    void UploadGlobalDITHER(List<ICallTrace> callTraces);
    /// <summary>
    /// This overload adds per-channel depths, a temporal-enable word and a one-byte bool enable.
    /// </summary>
    void UploadGlobalDITHER(List<uint> displayIds, 
      uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, 
      uint[] matrix, [MarshalAs(UnmanagedType.U1)] bool enable);

    ICallTrace GetGlobalDITHERcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalDITHERcallTraces();
    ICallTrace CreateGlobalDITHERblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalDITHER_hw_ver_2p0p0  
  {
    void UploadGlobalDITHER_hw_ver_2p0p0(List<ICallTrace> callTraces);
    /// <summary>
    /// The hw_ver_2p0p0 variant adds a DITHER_MODE to the same parameter list.
    /// </summary>
    void UploadGlobalDITHER_hw_ver_2p0p0(List<uint> displayIds, 
      uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, 
      uint[] matrix, [MarshalAs(UnmanagedType.U1)] bool enable, DITHER_MODE ditherMode);

    ICallTrace GetGlobalDITHER_hw_ver_2p0p0callTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalDITHER_hw_ver_2p0p0callTraces();
    ICallTrace CreateGlobalDITHER_hw_ver_2p0p0blankCallTrace(uint displayId);
  }

  /// <summary>
  /// The skin, sky and FOL interfaces share one PA_MEM_COL_ADJS parameter type and differ only in
  /// which memory colour they target.
  /// </summary>
  public interface IUploaderOfGlobalPA_MEM_COL_SKIN
  {
    void UploadGlobalPA_MEM_COL_SKIN(List<ICallTrace> callTraces);
    void UploadGlobalPA_MEM_COL_SKIN(List<uint> displayIds, PA_MEM_COL_ADJS adjs);

    ICallTrace GetGlobalPA_MEM_COL_SKINcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_SKINcallTraces();
    ICallTrace CreateGlobalPA_MEM_COL_SKINblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_MEM_COL_SKY
  {
    void UploadGlobalPA_MEM_COL_SKY(List<ICallTrace> callTraces);
    void UploadGlobalPA_MEM_COL_SKY(List<uint> displayIds, PA_MEM_COL_ADJS adjs);

    ICallTrace GetGlobalPA_MEM_COL_SKYcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_SKYcallTraces();
    ICallTrace CreateGlobalPA_MEM_COL_SKYblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_MEM_COL_FOL
  {
    void UploadGlobalPA_MEM_COL_FOL(List<ICallTrace> callTraces);
    void UploadGlobalPA_MEM_COL_FOL(List<uint> displayIds, PA_MEM_COL_ADJS adjs);

    ICallTrace GetGlobalPA_MEM_COL_FOLcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_FOLcallTraces();
    ICallTrace CreateGlobalPA_MEM_COL_FOLblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_SIX_ZONE
  {
    void UploadGlobalPA_SIX_ZONE(List<ICallTrace> callTraces);
    /// <summary>
    /// Passes a one-byte enable with three int curves (hue, saturation, value) as separate arrays,
    /// with no length parameters.
    /// </summary>
    void UploadGlobalPA_SIX_ZONE(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable, int[] pHueCurve, int[] pSatCurve, int[] pValCurve);

    ICallTrace GetGlobalPA_SIX_ZONEcallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_SIX_ZONEcallTraces();
    ICallTrace CreateGlobalPA_SIX_ZONEblankCallTrace(uint displayId);
  }

  public interface IUploaderOfGlobalPA_SIX_ZONE_THRESHOLDS
  {
    void UploadGlobalPA_SIX_ZONE_THRESHOLDS(List<ICallTrace> callTraces);
    /// <summary>
    /// Thresholds go as one PA_SIX_ZONE_THRESHOLDS value, separate from the curve upload above.
    /// </summary>
    void UploadGlobalPA_SIX_ZONE_THRESHOLDS(List<uint> displayIds, PA_SIX_ZONE_THRESHOLDS thresholds);

    ICallTrace GetGlobalPA_SIX_ZONE_THRESHOLDScallTrace(uint displayId);
    Dictionary<uint, ICallTrace> GetGlobalPA_SIX_ZONE_THRESHOLDScallTraces();
    ICallTrace CreateGlobalPA_SIX_ZONE_THRESHOLDSblankCallTrace(uint displayId);
  }

}  // namespace QDCM
