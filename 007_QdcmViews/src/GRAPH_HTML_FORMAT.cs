namespace QdcmViews
{
    /// <summary>
    /// The kinds of calibration report the panel response plot reads (DetectMeasurementHTMLFileFormat).
    /// </summary>
    public enum GRAPH_HTML_FORMAT
    {
        RGB_LEVEL,
        GRAYSCALE,
        GRAYSCALE_TRACKING_VERIFICATION,
        NATIVE_COLOR_ERROR_ESTIMATION_GRAYSCALE,
        PANEL_BRIGHTNESS_LEVEL,
    }
}
