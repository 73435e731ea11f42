/*
 * Declares the single internal interface through which the program drives a display-colour device.
 * Besides selection, identity (UID, ESN) and a test hook, it carries one entry per native disp_api
 * operation: each takes a context handle, most take a display id, and source-level calls add a
 * layer id. Results come back as an int status plus values written through pointer parameters.
 * Handle order follows from the signatures: disp_api_init receives the handle by pointer, the
 * other disp_api calls take it by value, and disp_api_deinit takes it last. A lower group builds,
 * parses and sends raw request and response packets.
 */
using System.Runtime.InteropServices;
using LANROREX.MDPDataModels;

namespace LANROREX
{
  /// <summary>
  /// Being unsafe, the interface lets members take raw pointers. A caller must hold every
  /// pointed-to struct or buffer at a fixed address (a fixed block, stackalloc or unmanaged memory)
  /// for the whole call, because the callee reads and writes through it directly.
  /// </summary>
  internal unsafe interface IQDCMDevice
  {
    void HandleSelect();
    void HandleDeselect();
    /// <summary>
    /// The return value is marshalled as a one-byte value rather than a four-byte Win32 BOOL. The
    /// native side must match this width or the result is misread.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsSelected();
    /// <summary>
    /// The same one-byte bool marshalling applies to the parameter, so native code receives a
    /// single byte.
    /// </summary>
    void SetEnableMsgBoxes([MarshalAs(UnmanagedType.U1)] bool value);
    string GetUid();
    void SetUid(string val);
    uint GetESN();
    void TestFxn(uint flags);
    /// <summary>
    /// The only call that takes the context by pointer, so it is where a handle can be written
    /// back. Every later disp_api call passes that ulong by value, and disp_api_deinit takes it
    /// with flags to close the session.
    /// </summary>
    int disp_api_init(ulong* hctx, uint flags);
    int disp_api_deinit(ulong hctx, uint flags);
    /// <summary>
    /// The display count and its flags come back through the two pointers.
    /// disp_api_get_display_info then reads one display by index, which is a separate parameter
    /// from the disp_id the feature calls take.
    /// </summary>
    int disp_api_get_num_displays(ulong hctx, uint* num_disps, uint* flags);
    int disp_api_get_display_info(ulong hctx, uint index, display_info* info);
    int disp_api_get_display_id(ulong hctx, disp_id_config* cfg);
    /// <summary>
    /// Takes a feature id and writes a version_info and flags. Callers can use it to choose between
    /// versioned calls such as the two save_qdcm_mode variants.
    /// </summary>
    int disp_api_get_feature_version(ulong hctx, uint feature_id, version_info* ver, uint* flags);
    int disp_api_get_target_operating_mode(ulong hctx, uint disp_id, uint* modes, uint* flags);
    int disp_api_set_target_operating_mode(ulong hctx, uint disp_id, uint mode, int state, uint flags);
    /// <summary>
    /// Start takes the number of modes and the default mode. Each save call passes one mode_info
    /// for the display, and stop takes only the display and flags, so the three share one disp_id.
    /// </summary>
    int disp_api_start_save_qdcm_modes_procedure(ulong hctx, uint disp_id, uint num_modes, uint default_mode, uint flags);
    int disp_api_stop_save_qdcm_modes_procedure(ulong hctx, uint disp_id, uint flags);
    int disp_api_save_qdcm_mode(ulong hctx, uint disp_id, mode_info* info);
    /// <summary>
    /// Same role as disp_api_save_qdcm_mode but with the mode_info_ver_1_0_1 struct. The caller
    /// must pass the struct layout that matches the call it makes.
    /// </summary>
    int disp_api_save_qdcm_mode_ver_1_0_1(ulong hctx, uint disp_id, mode_info_ver_1_0_1* info);
    /// <summary>
    /// The active-layer count and the per-layer comp_info_layer_info describe the composition. The
    /// source-level calls below identify a layer by a ulong layer_id.
    /// </summary>
    int disp_api_get_num_composition_active_layers(ulong hctx, uint disp_id, uint* num_layers, uint* flags);
    int disp_api_get_composition_layer_info(ulong hctx, uint disp_id, comp_info_layer_info* info);
    /// <summary>
    /// Most features follow a range/get/set pattern. The get form writes the enable state through a
    /// uint pointer together with the config struct, while the set form takes enable by value and
    /// reads the struct the caller filled in.
    /// </summary>
    int disp_api_get_global_pa_range(ulong hctx, uint disp_id, disp_pa_range* range);
    int disp_api_get_global_pa_config(ulong hctx, uint disp_id, uint* enable, disp_pa_config* cfg);
    int disp_api_set_global_pa_config(ulong hctx, uint disp_id, uint enable, disp_pa_config* cfg);
    int disp_api_get_global_memory_color_range(ulong hctx, uint disp_id, disp_mem_col_type col, disp_mem_color_range* range);
    int disp_api_get_global_memory_color_config(ulong hctx, uint disp_id, uint* enable, disp_mem_col_type col, disp_mem_color_config* cfg);
    int disp_api_set_global_memory_color_config(ulong hctx, uint disp_id, uint enable, disp_mem_col_type col, disp_mem_color_config* cfg);
    int disp_api_get_global_pcc_config(ulong hctx, uint disp_id, uint* enable, pcc_coeff_data* cfg);
    int disp_api_set_global_pcc_config(ulong hctx, uint disp_id, uint enable, pcc_coeff_data* cfg);
    /// <summary>
    /// Both the 3D LUT get and set pass a full table and a coarse table together, so the caller
    /// supplies both structs on each call.
    /// </summary>
    int disp_api_get_global_3dlut_config(ulong hctx, uint disp_id, uint* enable, lut3d_info* cfg, lut3d_info_coarse* cfg_coarse);
    int disp_api_set_global_3dlut_config(ulong hctx, uint disp_id, uint enable, lut3d_info* cfg, lut3d_info_coarse* cfg_coarse);
    int disp_api_get_global_igclut_config(ulong hctx, uint disp_id, uint* enable, lut_info* cfg);
    int disp_api_set_global_igclut_config(ulong hctx, uint disp_id, uint enable, lut_info* cfg);
    int disp_api_get_global_gclut_config(ulong hctx, uint disp_id, uint* enable, lut_info* cfg);
    int disp_api_set_global_gclut_config(ulong hctx, uint disp_id, uint enable, lut_info* cfg);
    int disp_api_set_global_six_zone_thresholds(ulong hctx, uint disp_id, disp_six_zone_threshold* thresholds);
    int disp_api_set_global_six_zone_config(ulong hctx, uint disp_id, uint enable, disp_six_zone_config* cfg);
    int disp_api_set_global_color_fill_pattern_config(ulong hctx, uint disp_id, uint fill_layer, uint enable, disp_color_fill* cfg);
    int disp_api_get_global_gamma(ulong hctx, uint disp_id, global_gamma_type* gamma, uint* flags);
    int disp_api_set_global_gamma(ulong hctx, uint disp_id, global_gamma_type gamma, uint flags);
    int disp_api_get_global_dither_strength_config(ulong hctx, uint disp_id, uint* state, dither_coeff_data* cfg);
    int disp_api_set_global_dither_strength_config(ulong hctx, uint disp_id, uint enable, dither_coeff_data* cfg);
    int disp_api_set_global_color_balance_config(ulong hctx, uint disp_id, color_balance_pcc_table* cfg);
    int disp_api_get_global_pa_dither_config(ulong hctx, uint disp_id, uint* enable, pa_dither_cfg_data* cfg);
    int disp_api_set_global_pa_dither_config(ulong hctx, uint disp_id, uint enable, pa_dither_cfg_data* cfg);
    int disp_api_set_panel_brightness_level(ulong hctx, uint disp_id, float value, uint flags);
    int disp_api_get_panel_brightness_level(ulong hctx, uint disp_id, float* value, uint* flags);
    /// <summary>
    /// The source variants mirror the global ones with an extra ulong layer_id, so one display can
    /// carry different settings per layer.
    /// </summary>
    int disp_api_get_source_pcc_config(ulong hctx, uint disp_id, ulong layer_id, uint* enable, pcc_coeff_data* cfg);
    int disp_api_set_source_pcc_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, pcc_coeff_data* cfg);
    int disp_api_get_source_igclut_config(ulong hctx, uint disp_id, ulong layer_id, uint* enable, lut_info* cfg);
    int disp_api_set_source_igclut_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, lut_info* cfg);
    int disp_api_get_source_pa_range(ulong hctx, uint disp_id, ulong layer_id, disp_pa_range* range);
    int disp_api_get_source_pa_config(ulong hctx, uint disp_id, ulong layer_id, uint* enable, disp_pa_config* cfg);
    int disp_api_set_source_pa_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, disp_pa_config* cfg);
    int disp_api_get_source_memory_color_range(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_range* range);
    int disp_api_get_source_memory_color_config(ulong hctx, uint disp_id, ulong layer_id, uint* enable, disp_mem_col_type col, disp_mem_color_config* cfg);
    int disp_api_set_source_memory_color_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, disp_mem_col_type col, disp_mem_color_config* cfg);
    int disp_api_get_source_dither_strength_config(ulong hctx, uint disp_id, ulong layer_id, uint* enable, dither_coeff_data* cfg);
    int disp_api_set_source_dither_strength_config(ulong hctx, uint disp_id, ulong layer_id, uint enable, dither_coeff_data* cfg);
    int disp_api_get_mixer_gclut_config(ulong hctx, uint disp_id, uint* enable, lut_info* cfg);
    int disp_api_set_mixer_gclut_config(ulong hctx, uint disp_id, uint enable, lut_info* cfg);
    /// <summary>
    /// Protection is passed as separate enable, prot and flags words rather than as a struct. The
    /// get form writes all three through pointers.
    /// </summary>
    int disp_api_get_source_memory_color_protection(ulong hctx, uint disp_id, ulong layer_id, uint* enable, uint* prot, uint* flags);
    int disp_api_set_source_memory_color_protection(ulong hctx, uint disp_id, ulong layer_id, uint enable, uint prot, uint flags);
    int disp_api_get_global_memory_color_protection(ulong hctx, uint disp_id, uint* enable, uint* prot, uint* flags);
    int disp_api_set_global_memory_color_protection(ulong hctx, uint disp_id, uint enable, uint prot, uint flags);
    int disp_api_set_source_memory_color_config_offset(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_config_offset* cfg);
    int disp_api_get_source_memory_color_config_offset(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_config_offset* cfg);
    int disp_api_set_global_memory_color_config_offset(ulong hctx, uint disp_id, disp_mem_col_type col, disp_mem_color_config_offset* cfg);
    int disp_api_get_global_memory_color_config_offset(ulong hctx, uint disp_id, disp_mem_col_type col, disp_mem_color_config_offset* cfg);
    int disp_api_set_global_memory_color_range(ulong hctx, uint disp_id, disp_mem_col_type col, disp_mem_color_range* range);
    int disp_api_set_source_memory_color_range(ulong hctx, uint disp_id, ulong layer_id, disp_mem_col_type col, disp_mem_color_range* range);
    int disp_api_set_global_six_zone_protection(ulong hctx, uint disp_id, uint enable, uint level, uint flags);
    int disp_api_set_source_six_zone_protection(ulong hctx, uint disp_id, ulong layer_id, uint enable, uint level, uint flags);
    int disp_api_get_frame_capture_caps(ulong hctx, uint disp_id, disp_frame_capture_caps* caps, uint* flags);
    int disp_api_set_frame_capture(ulong hctx, uint disp_id, uint enable, disp_frame_capture_cfg* cfg_info);
    /// <summary>
    /// The callee receives a raw byte pointer with only buffer_size to bound it. The caller must
    /// allocate and pin at least buffer_size bytes before the call.
    /// </summary>
    int disp_api_get_frame_buffer_pixels(ulong hctx, uint disp_id, uint buffer_size, byte* buffer, uint flags);
    int disp_api_set_global_de_config(ulong hctx, uint disp_id, uint enable, disp_de_tuning_cfg* cfg);
    int disp_api_get_global_de_config(ulong hctx, uint disp_id, uint* enable, disp_de_tuning_cfg* cfg);
    /// <summary>
    /// HDR info moves as an untyped byte block with an explicit size. The get form also takes a
    /// disp_hdr_info_type to select which block is meant.
    /// </summary>
    int disp_api_set_hdr_info(ulong hctx, uint disp_id, uint info_size, byte* info);
    int disp_api_get_hdr_info(ulong hctx, uint disp_id, disp_hdr_info_type info_type, uint info_size, byte* info, uint flags);
    int Test_Vector_Exec(uint uTestVectorId);
    /// <summary>
    /// The prepare and process calls share one _Device_TLPPkt_Info pointer, so the same struct can
    /// carry a request out and its response back around Send_TLPPacket.
    /// </summary>
    int _disp_api_prepare_request_payload(_Device_TLPPkt_Info* pTLPPktInfo);
    int _disp_api_process_response_payload(_Device_TLPPkt_Info* pTLPPktInfo);
    int disp_api_impl_prototype_fxn();
    /// <summary>
    /// Request and response are untyped buffers. The response size goes by pointer, so the callee
    /// can write back a length, and the caller must size the response buffer to the value it passes
    /// in.
    /// </summary>
    int Send_TLPPacket(void* pRequestPkt, uint uRequestPktSize, void* pResponsePkt, uint* puResponsePktSize);
  }
}  // namespace QDCM
