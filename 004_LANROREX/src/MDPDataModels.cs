// The data structures of the target's display API (IQDCMDevice). The tool passes them to the
// API by pointer only; their contents are the target's and are not laid out here.
using System.Runtime.InteropServices;

namespace LANROREX.MDPDataModels
{
    /// <summary>
    /// No named values are declared, so every value of this type comes from casting an integer, and
    /// its default is 0.
    /// </summary>
    public enum disp_hdr_info_type
    {
    }

    /// <summary>
    /// Without explicit values the members number from 0 in declared order (SKIN 0, SKY 1, FOLIAGE
    /// 2), so reordering them changes the integers passed on.
    /// </summary>
    public enum disp_mem_col_type
    {
        SKIN,
        SKY,
        FOLIAGE
    }

    /// <summary>
    /// Also has no named values; only casts produce values of this type.
    /// </summary>
    public enum global_gamma_type
    {
    }

    /// <summary>
    /// With no fields, sizeof gives 1 for this struct and those below, so their native contents
    /// cannot be copied by value. Any field added later must follow the native order, because
    /// Sequential layout keeps declaration order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _Device_TLPPkt_Info
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct color_balance_pcc_table
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct comp_info_layer_info
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_color_fill
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_de_tuning_cfg
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_frame_capture_caps
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_frame_capture_cfg
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_id_config
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_mem_color_config
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_mem_color_config_offset
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_mem_color_range
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_pa_config
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_pa_range
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_six_zone_config
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct disp_six_zone_threshold
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct display_info
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct dither_coeff_data
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct lut3d_info
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct lut3d_info_coarse
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct lut_info
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct mode_info
    {
    }

    /// <summary>
    /// This is a separate type from mode_info, so a pointer to one cannot be passed where the other
    /// is expected without a cast.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct mode_info_ver_1_0_1
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct pa_dither_cfg_data
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct pcc_coeff_data
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct version_info
    {
    }
}
