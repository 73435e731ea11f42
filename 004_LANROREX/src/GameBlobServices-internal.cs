/*
 * Holds one set of settings that are serialised under a game_enhancements_lib XML root, and turns
 * them into XML and back. The constructor gives every field a default.
 * setEnableFlagsAccordingToSettings derives the enable switches and the overall on/off flag from
 * the values. writeToStr serialises the fields and can also save them, and readFromFile parses
 * such a file back into the same fields through the ReadBool, ReadNumber, ReadPoints,
 * ReadMemoryColor and ReadAdjustment helpers. The element paths the reader selects mirror the
 * nesting the writer emits, so the two must change together.
 */
namespace LANROREX
{
    using System;
    using System.Text;
    using System.Xml;
    using System.IO;

    using QDCMTYPES;

    using PA_MEM_COL_ADJ_TABLE = System.Collections.Generic.Dictionary<string, QDCMTYPES.PA_MEM_COL_ADJS>;

    /// <summary>
    /// Bit values for a memory colour's range/flags element; ENABLE (1) is the only bit defined
    /// besides NONE.
    /// </summary>
    public enum disp_game_blob_pa_range_flags
    {
        NONE = 0X00000000,
        ENABLE = 0X00000001,
    }

    /// <summary>
    /// Bit values for a memory colour's offset/flags element; they combine, so ENABLE|CAPTURE gives
    /// 3.
    /// </summary>
    public enum disp_game_blob_offset_flags
    {
        NONE = 0x00000000,
        ENABLE = 0x00000001,
        CAPTURE = 0x00000002,
    }

    /// <summary>
    /// Bit values for a memory colour's flags element. PA_ENABLE is the union of the three channel
    /// bits: 1|2|4 = 7.
    /// </summary>
    public enum disp_game_blob_memory_color_flags
    {
        NONE = 0X00000000,
        HUE_ENABLE = 0x00000001,
        SAT_ENABLE = 0x00000002,
        VAL_ENABLE = 0x00000004,
        BLENDING = 0x00000008,
        NZ_CLAMP = 0x00000010,
        PA_ENABLE = HUE_ENABLE | SAT_ENABLE | VAL_ENABLE,
    }

    /// <summary>
    /// Ordered strength levels. writeToStr stores the integer 0 to 4 in LTM/strength, and
    /// readFromFile casts the number back without a range check, so a 7 in the file becomes an
    /// undeclared enum value.
    /// </summary>
    public enum disp_game_blob_ltm_strength
    {
        LTM_STRENGTH_OFF = 0,
        LTM_STRENGTH_LOW = 1,
        LTM_STRENGTH_MEDIUM = 2,
        LTM_STRENGTH_HIGH = 3,
        LTM_STRENGTH_MAX = 4,
    }



    /// <summary>
    /// One set of settings whose public fields are read and written directly by the serialiser, the
    /// reader and the flag derivation; none of them checks ranges.
    /// </summary>
    internal class GameBlobConfig
    {
        /// <summary>
        /// Overall switch recomputed by setEnableFlagsAccordingToSettings; it is neither written to
        /// nor read from the XML.
        /// </summary>
        public bool is_GameBlob_enabled;

        /// <summary>
        /// Switches written under PA. Flag derivation turns the hue, sat, val and contrast ones on
        /// from the values below, copies the mem_* ones from each colour, and recomputes PA_enable
        /// and mem_protect_enable as ORs.
        /// </summary>
        public bool PA_enable;
        public bool PA_hue_enable;
        public bool PA_sat_enable;
        public bool PA_val_enable;
        public bool PA_contrast_enable;
        public bool mem_protect_enable;
        public bool sat_zero_exp_enable;
        public bool mem_skin_enable;
        public bool mem_sky_enable;
        public bool mem_foliage_enable;
        public bool six_hue_enable;
        public bool six_sat_enable;
        public bool six_val_enable;

        /// <summary>
        /// Global adjustments written under PA/global. Any nonzero value turns on its matching
        /// PA_*_enable switch when the flags are derived.
        /// </summary>
        public int hue;
        public int saturation;
        public int value;
        public int contrast;

        /// <summary>
        /// Written as PA/global/satThresh and read back as a float; it plays no part in flag
        /// derivation.
        /// </summary>
        public float satThresh;

        /// <summary>
        /// Type codes from disp_mem_col_type, written as each colour's ColType element; the reader
        /// leaves them unchanged.
        /// </summary>
        public uint memory_color_skin_type;
        public uint memory_color_sky_type;
        public uint memory_color_foliage_type;

        /// <summary>
        /// Raw flag words for each colour. They are written as decimal integers and read back by
        /// truncating the parsed number to uint.
        /// </summary>
        public uint memory_color_skin_flags;
        public uint memory_color_sky_flags;
        public uint memory_color_foliage_flags;

        public uint memory_color_skin_offset_flags;
        public uint memory_color_sky_offset_flags;
        public uint memory_color_foliage_offset_flags;

        public uint memory_color_skin_range_flags;
        public uint memory_color_sky_range_flags;
        public uint memory_color_foliage_range_flags;

        /// <summary>
        /// Per-colour adjustment objects taken from the defaults table. The writer, the reader and
        /// the flag derivation all skip a colour that is null.
        /// </summary>
        public PA_MEM_COL_ADJS memory_color_skin;
        public PA_MEM_COL_ADJS memory_color_sky;
        public PA_MEM_COL_ADJS memory_color_foliage;

        /// <summary>
        /// Saturation and value thresholds for the six zones; when this is null, writeToStr leaves
        /// out the whole threshold element.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS six_zone_thresholds;

        public uint six_zone_flags;
        public uint six_zone_threshold_flags;

        /// <summary>
        /// Length of the three six-zone tables. writeToStr emits exactly this many points per
        /// table, so each array must hold at least this many values.
        /// </summary>
        public uint six_zone_num_entries;
        public double[] six_zone_hue;
        public double[] six_zone_saturation;
        public double[] six_zone_value;

        /// <summary>
        /// Read and written field by field; writeToStr leaves out the DE element when this is null.
        /// </summary>
        public QSEED3Config deConfig;

        /// <summary>
        /// Written as DE/de_blend and DE/flags. Flag derivation overwrites de_flags with 0 or 255.
        /// </summary>
        public uint deBlend;

        public uint de_flags;

        public ushort[] sampling_grid_r;
        public ushort[] sampling_grid_g;
        public ushort[] sampling_grid_b;
        /// <summary>
        /// Written verbatim to sampling_grid/type and taken back from the file when the element
        /// exists.
        /// </summary>
        public string sampling_grid_type;
        /// <summary>
        /// Number of points written per channel from the static sampling_grid table, so it must not
        /// exceed that table's 17 entries or the indexing throws.
        /// </summary>
        public uint sampling_grid_size;
        /// <summary>
        /// Shared point table that writeToStr emits identically for red, green and blue.
        /// </summary>
        public static ushort[] sampling_grid = { 0, 248, 492, 741, 1017, 1233, 1546, 1806,
            1930, 2054, 2178, 2302, 2426, 2550, 2675, 3203, 3697 };

        public disp_game_blob_ltm_strength ltm_strength;

        /// <summary>
        /// Written as the root's version attribute with one decimal, so 1.0f becomes "1.0" in a
        /// culture that uses a dot.
        /// </summary>
        public float version = 1.0f;

        /// <summary>
        /// Builds a configuration with everything off: switches false, globals zero, the three
        /// colours taken from the defaults table, 384 zeroed entries in each six-zone table, a
        /// 17-point uniform grid and LTM off.
        /// </summary>
        public GameBlobConfig()
        {
            // The dictionary indexer throws KeyNotFoundException for a missing key, so the table
            // must provide SKIN, SKY and GREENERY.
            PA_MEM_COL_ADJ_TABLE memColorsTable = PA_MEM_COL_ADJS_defaults.Create();

            is_GameBlob_enabled = false;

            PA_enable = false;
            PA_hue_enable = false;
            PA_sat_enable = false;
            PA_val_enable = false;
            PA_contrast_enable = false;
            mem_protect_enable = false;
            sat_zero_exp_enable = false;
            mem_skin_enable = false;
            mem_sky_enable = false;
            mem_foliage_enable = false;
            six_hue_enable = false;
            six_sat_enable = false;
            six_val_enable = false;

            hue = 0;
            saturation = 0;
            value = 0;
            contrast = 0;

            satThresh = 0.0f;

            memory_color_skin_type = (uint)LANROREX.MDPDataModels.disp_mem_col_type.SKIN;
            memory_color_sky_type = (uint)LANROREX.MDPDataModels.disp_mem_col_type.SKY;
            memory_color_foliage_type = (uint)LANROREX.MDPDataModels.disp_mem_col_type.FOLIAGE;

            memory_color_skin_flags = (uint)disp_game_blob_memory_color_flags.NONE;
            memory_color_sky_flags = (uint)disp_game_blob_memory_color_flags.NONE;
            memory_color_foliage_flags = (uint)disp_game_blob_memory_color_flags.NONE;

            memory_color_skin_offset_flags = (uint)disp_game_blob_offset_flags.NONE;
            memory_color_sky_offset_flags = (uint)disp_game_blob_offset_flags.NONE;
            memory_color_foliage_offset_flags = (uint)disp_game_blob_offset_flags.NONE;

            memory_color_skin_range_flags = (uint)disp_game_blob_pa_range_flags.NONE;
            memory_color_sky_range_flags = (uint)disp_game_blob_pa_range_flags.NONE;
            memory_color_foliage_range_flags = (uint)disp_game_blob_pa_range_flags.NONE;

            memory_color_skin = memColorsTable["SKIN"];
            memory_color_sky = memColorsTable["SKY"];
            // The foliage colour is stored under the key GREENERY in the defaults table.
            memory_color_foliage = memColorsTable["GREENERY"];

            // Assigned before the arrays are created because it gives their length; new double
            // arrays start at zero.
            six_zone_num_entries = 384;
            six_zone_thresholds = new PA_SIX_ZONE_THRESHOLDS(
                10, 100, 33, /* saturation */
                0, 100, 33  /* value */);

            six_zone_hue = new double[six_zone_num_entries];
            six_zone_saturation = new double[six_zone_num_entries];
            six_zone_value = new double[six_zone_num_entries];

            sampling_grid_type = "uniform";
            sampling_grid_size = 17;

            // The DE settings start from these constructor values. With deBlend at zero, whether
            // de_flags turns on during flag derivation depends only on the sharp and clip fields
            // set here.
            deConfig = new QSEED3Config(0, QSEED3_CONFIG_FLAG.NONE, 0, 0, 1000, 40, 500, 0, QSSED3_UPSCALING.LOW_POWER);
            de_flags = 0;
            deBlend = 0;

            ltm_strength = disp_game_blob_ltm_strength.LTM_STRENGTH_OFF;
        }

        /// <summary>
        /// Serialises every field into one XML document and returns its text, or null when the
        /// non-plain save fails. A null file writes nothing to disk. With skipEncryption the text
        /// is saved as it is; otherwise it goes through Utils.SaveStringAsFile.
        /// </summary>
        public string writeToStr(string file, bool skipEncryption)
        {

            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlWriter xmlWriter;
            MemoryStream stream;
            string s;
            ushort fromZero;
            ushort i;
            stream = new MemoryStream();
             XmlWriterSettings settings;
             settings = new XmlWriterSettings();
             // With Encoding.UTF8 the writer puts the three-byte UTF-8 byte order mark at the
             // start of the stream; that mark is stripped once the document is finished.
             settings.Encoding = Encoding.UTF8;
             settings.ConformanceLevel = ConformanceLevel.Document;
             xmlWriter = XmlWriter.Create(stream, settings);
            
            // Both numbers are formatted in the current culture: f1 turns 1.0f into "1.0" and f2
            // turns 6.16 into "6.16" where the culture uses a dot.
            string major_minor = string.Format("{0,0:f1}", version);
            string qdcm_version = string.Format("{0,0:f2}", 6.16);

            xmlWriter.WriteStartElement("game_enhancements_lib");
            xmlWriter.WriteAttributeString("version", major_minor);
            xmlWriter.WriteElementString("QDCM_version", qdcm_version);

            // PA stays open until after sampling_grid, so global, memory_color, six_zone and
            // sampling_grid are all children of PA, which is what the reader's PA/... paths
            // expect.
            xmlWriter.WriteStartElement("PA");
            // Convert.ToString writes booleans as True or False, and Convert.ToBoolean in ReadBool
            // parses those back.
            xmlWriter.WriteElementString("enable", Convert.ToString(PA_enable));
            xmlWriter.WriteElementString("hue_enable", Convert.ToString(PA_hue_enable));
            xmlWriter.WriteElementString("sat_enable", Convert.ToString(PA_sat_enable));
            xmlWriter.WriteElementString("val_enable", Convert.ToString(PA_val_enable));
            xmlWriter.WriteElementString("contrast_enable", Convert.ToString(PA_contrast_enable));
            xmlWriter.WriteElementString("mem_protect_enable", Convert.ToString(mem_protect_enable));
            xmlWriter.WriteElementString("sat_zero_exp_enable", Convert.ToString(sat_zero_exp_enable));
            xmlWriter.WriteElementString("mem_skin_enable", Convert.ToString(mem_skin_enable));
            xmlWriter.WriteElementString("mem_sky_enable", Convert.ToString(mem_sky_enable));
            xmlWriter.WriteElementString("mem_foliage_enable", Convert.ToString(mem_foliage_enable));
            xmlWriter.WriteElementString("six_hue_enable", Convert.ToString(six_hue_enable));
            xmlWriter.WriteElementString("six_sat_enable", Convert.ToString(six_sat_enable));
            xmlWriter.WriteElementString("six_val_enable", Convert.ToString(six_val_enable));

            xmlWriter.WriteStartElement("global");
            xmlWriter.WriteElementString("hue", Convert.ToString(hue));
            xmlWriter.WriteElementString("saturation", Convert.ToString(saturation));
            xmlWriter.WriteElementString("value", Convert.ToString(value));
            xmlWriter.WriteElementString("contrast", Convert.ToString(contrast));
            xmlWriter.WriteElementString("satThresh", Convert.ToString(satThresh));
            xmlWriter.WriteEndElement(); // global

            xmlWriter.WriteStartElement("memory_color");
            // A null colour leaves out its whole element, and the reader then leaves that colour's
            // fields as they were.
            if(memory_color_skin != null)
            {
                xmlWriter.WriteStartElement("skin");
                xmlWriter.WriteElementString("ColType", Convert.ToString(memory_color_skin_type));
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_skin_flags));
                // Here Hue, Saturation and Value hold each channel's adj amount, while the same
                // names under offset hold the region midpoints. ReadAdjustment depends on that
                // split.
                xmlWriter.WriteElementString("Hue", Convert.ToString(memory_color_skin.GetAdjHue().adj));
                xmlWriter.WriteElementString("Saturation", Convert.ToString(memory_color_skin.GetAdjSat().adj));
                xmlWriter.WriteElementString("Value", Convert.ToString(memory_color_skin.GetAdjVal().adj));
                xmlWriter.WriteElementString("protect_hue", Convert.ToString(memory_color_skin.GetAdjHue().memColorProtect));
                xmlWriter.WriteElementString("protect_sat", Convert.ToString(memory_color_skin.GetAdjSat().memColorProtect));
                xmlWriter.WriteElementString("protect_val", Convert.ToString(memory_color_skin.GetAdjVal().memColorProtect));
                xmlWriter.WriteElementString("protect_cont", Convert.ToString(memory_color_skin.GetProtectContrast()));
                xmlWriter.WriteElementString("protect_six_zone", Convert.ToString(memory_color_skin.GetProtectSixZone()));
                xmlWriter.WriteElementString("blending_enable", Convert.ToString(memory_color_skin.GetBlendingEnable()));
                xmlWriter.WriteElementString("blending_gain", Convert.ToString(memory_color_skin.GetBlendingStrength()));
                xmlWriter.WriteStartElement("offset");
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_skin_offset_flags));
                xmlWriter.WriteElementString("Hue", Convert.ToString(memory_color_skin.GetAdjHue().regionMid));
                xmlWriter.WriteElementString("Saturation", Convert.ToString(memory_color_skin.GetAdjSat().regionMid));
                xmlWriter.WriteElementString("Value", Convert.ToString(memory_color_skin.GetAdjVal().regionMid));
                // Module1.ToTrapezoidEdgeType folds the left and right trapezoid edges into one
                // edge-type code, which is written as its integer value.
                xmlWriter.WriteElementString("ValEdgeType", Convert.ToString((int)Module1.ToTrapezoidEdgeType(memory_color_skin.GetAdjVal().trapezoidEdgeLeft, memory_color_skin.GetAdjVal().trapezoidEdgeRight)));
                xmlWriter.WriteElementString("SatEdgeType", Convert.ToString((int)Module1.ToTrapezoidEdgeType(memory_color_skin.GetAdjSat().trapezoidEdgeLeft, memory_color_skin.GetAdjSat().trapezoidEdgeRight)));
                xmlWriter.WriteEndElement();
                // The range bounds come from regionMax and regionMin; every step element is the
                // constant 1.
                xmlWriter.WriteStartElement("range");
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_skin_range_flags));
                xmlWriter.WriteElementString("hue_max", Convert.ToString(memory_color_skin.GetAdjHue().regionMax));
                xmlWriter.WriteElementString("hue_min", Convert.ToString(memory_color_skin.GetAdjHue().regionMin));
                xmlWriter.WriteElementString("hue_step", "1");
                xmlWriter.WriteElementString("saturation_max", Convert.ToString(memory_color_skin.GetAdjSat().regionMax));
                xmlWriter.WriteElementString("saturation_min", Convert.ToString(memory_color_skin.GetAdjSat().regionMin));
                xmlWriter.WriteElementString("saturation_step", "1");
                xmlWriter.WriteElementString("value_max", Convert.ToString(memory_color_skin.GetAdjVal().regionMax));
                xmlWriter.WriteElementString("value_min", Convert.ToString(memory_color_skin.GetAdjVal().regionMin));
                xmlWriter.WriteElementString("value_step", "1");
                xmlWriter.WriteEndElement();// range
                xmlWriter.WriteEndElement();// skin
            }
            // Same layout as skin, filled from the sky colour's fields.
            if(memory_color_sky != null)
            {
                xmlWriter.WriteStartElement("sky");
                xmlWriter.WriteElementString("ColType", Convert.ToString(memory_color_sky_type));
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_sky_flags));
                xmlWriter.WriteElementString("Hue", Convert.ToString(memory_color_sky.GetAdjHue().adj));
                xmlWriter.WriteElementString("Saturation", Convert.ToString(memory_color_sky.GetAdjSat().adj));
                xmlWriter.WriteElementString("Value", Convert.ToString(memory_color_sky.GetAdjVal().adj));
                xmlWriter.WriteElementString("protect_hue", Convert.ToString(memory_color_sky.GetAdjHue().memColorProtect));
                xmlWriter.WriteElementString("protect_sat", Convert.ToString(memory_color_sky.GetAdjSat().memColorProtect));
                xmlWriter.WriteElementString("protect_val", Convert.ToString(memory_color_sky.GetAdjVal().memColorProtect));
                xmlWriter.WriteElementString("protect_cont", Convert.ToString(memory_color_sky.GetProtectContrast()));
                xmlWriter.WriteElementString("protect_six_zone", Convert.ToString(memory_color_sky.GetProtectSixZone()));
                xmlWriter.WriteElementString("blending_enable", Convert.ToString(memory_color_sky.GetBlendingEnable()));
                xmlWriter.WriteElementString("blending_gain", Convert.ToString(memory_color_sky.GetBlendingStrength()));
                xmlWriter.WriteStartElement("offset");
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_sky_offset_flags));
                xmlWriter.WriteElementString("Hue", Convert.ToString(memory_color_sky.GetAdjHue().regionMid));
                xmlWriter.WriteElementString("Saturation", Convert.ToString(memory_color_sky.GetAdjSat().regionMid));
                xmlWriter.WriteElementString("Value", Convert.ToString(memory_color_sky.GetAdjVal().regionMid));
                xmlWriter.WriteElementString("ValEdgeType", Convert.ToString((int)Module1.ToTrapezoidEdgeType(memory_color_sky.GetAdjVal().trapezoidEdgeLeft, memory_color_sky.GetAdjVal().trapezoidEdgeRight)));
                xmlWriter.WriteElementString("SatEdgeType", Convert.ToString((int)Module1.ToTrapezoidEdgeType(memory_color_sky.GetAdjSat().trapezoidEdgeLeft, memory_color_sky.GetAdjSat().trapezoidEdgeRight)));
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("range");
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_sky_range_flags));
                xmlWriter.WriteElementString("hue_max", Convert.ToString(memory_color_sky.GetAdjHue().regionMax));
                xmlWriter.WriteElementString("hue_min", Convert.ToString(memory_color_sky.GetAdjHue().regionMin));
                xmlWriter.WriteElementString("hue_step", "1");
                xmlWriter.WriteElementString("saturation_max", Convert.ToString(memory_color_sky.GetAdjSat().regionMax));
                xmlWriter.WriteElementString("saturation_min", Convert.ToString(memory_color_sky.GetAdjSat().regionMin));
                xmlWriter.WriteElementString("saturation_step", "1");
                xmlWriter.WriteElementString("value_max", Convert.ToString(memory_color_sky.GetAdjVal().regionMax));
                xmlWriter.WriteElementString("value_min", Convert.ToString(memory_color_sky.GetAdjVal().regionMin));
                xmlWriter.WriteElementString("value_step", "1");
                xmlWriter.WriteEndElement(); // range
                xmlWriter.WriteEndElement(); // sky
            }
            // Same layout again, filled from the foliage colour.
            if(memory_color_foliage != null)
            {
                xmlWriter.WriteStartElement("foliage");
                xmlWriter.WriteElementString("ColType", Convert.ToString(memory_color_foliage_type));
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_foliage_flags));
                xmlWriter.WriteElementString("Hue", Convert.ToString(memory_color_foliage.GetAdjHue().adj));
                xmlWriter.WriteElementString("Saturation", Convert.ToString(memory_color_foliage.GetAdjSat().adj));
                xmlWriter.WriteElementString("Value", Convert.ToString(memory_color_foliage.GetAdjVal().adj));
                xmlWriter.WriteElementString("protect_hue", Convert.ToString(memory_color_foliage.GetAdjHue().memColorProtect));
                xmlWriter.WriteElementString("protect_sat", Convert.ToString(memory_color_foliage.GetAdjSat().memColorProtect));
                xmlWriter.WriteElementString("protect_val", Convert.ToString(memory_color_foliage.GetAdjVal().memColorProtect));
                xmlWriter.WriteElementString("protect_cont", Convert.ToString(memory_color_foliage.GetProtectContrast()));
                xmlWriter.WriteElementString("protect_six_zone", Convert.ToString(memory_color_foliage.GetProtectSixZone()));
                xmlWriter.WriteElementString("blending_enable", Convert.ToString(memory_color_foliage.GetBlendingEnable()));
                xmlWriter.WriteElementString("blending_gain", Convert.ToString(memory_color_foliage.GetBlendingStrength()));
                xmlWriter.WriteStartElement("offset");
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_foliage_offset_flags));
                xmlWriter.WriteElementString("Hue", Convert.ToString(memory_color_foliage.GetAdjHue().regionMid));
                xmlWriter.WriteElementString("Saturation", Convert.ToString(memory_color_foliage.GetAdjSat().regionMid));
                xmlWriter.WriteElementString("Value", Convert.ToString(memory_color_foliage.GetAdjVal().regionMid));
                xmlWriter.WriteElementString("ValEdgeType", Convert.ToString((int)Module1.ToTrapezoidEdgeType(memory_color_foliage.GetAdjVal().trapezoidEdgeLeft, memory_color_foliage.GetAdjVal().trapezoidEdgeRight)));
                xmlWriter.WriteElementString("SatEdgeType", Convert.ToString((int)Module1.ToTrapezoidEdgeType(memory_color_foliage.GetAdjSat().trapezoidEdgeLeft, memory_color_foliage.GetAdjSat().trapezoidEdgeRight)));
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("range");
                xmlWriter.WriteElementString("flags", Convert.ToString(memory_color_foliage_range_flags));
                xmlWriter.WriteElementString("hue_max", Convert.ToString(memory_color_foliage.GetAdjHue().regionMax));
                xmlWriter.WriteElementString("hue_min", Convert.ToString(memory_color_foliage.GetAdjHue().regionMin));
                xmlWriter.WriteElementString("hue_step", "1");
                xmlWriter.WriteElementString("saturation_max", Convert.ToString(memory_color_foliage.GetAdjSat().regionMax));
                xmlWriter.WriteElementString("saturation_min", Convert.ToString(memory_color_foliage.GetAdjSat().regionMin));
                xmlWriter.WriteElementString("saturation_step", "1");
                xmlWriter.WriteElementString("value_max", Convert.ToString(memory_color_foliage.GetAdjVal().regionMax));
                xmlWriter.WriteElementString("value_min", Convert.ToString(memory_color_foliage.GetAdjVal().regionMin));
                xmlWriter.WriteElementString("value_step", "1");
                xmlWriter.WriteEndElement(); //range
                xmlWriter.WriteEndElement();// foliage
            }
            xmlWriter.WriteEndElement(); //memory_color

            xmlWriter.WriteStartElement("six_zone");
            // The six_zone flags are written even when the thresholds object is null.
            xmlWriter.WriteElementString("flags", Convert.ToString(six_zone_flags));
            if(six_zone_thresholds != null)
            {
                xmlWriter.WriteStartElement("threshold");
                xmlWriter.WriteElementString("flags", Convert.ToString(six_zone_threshold_flags));
                xmlWriter.WriteStartElement("range");
                xmlWriter.WriteElementString("saturation_max", Convert.ToString(six_zone_thresholds.GetSatMaxThreshold()));
                xmlWriter.WriteElementString("saturation_min", Convert.ToString(six_zone_thresholds.GetSatMinThreshold()));
                xmlWriter.WriteElementString("saturation_step", "1");
                xmlWriter.WriteElementString("value_max", Convert.ToString(six_zone_thresholds.GetValMaxThreshold()));
                xmlWriter.WriteElementString("value_min", Convert.ToString(six_zone_thresholds.GetValMinThreshold()));
                xmlWriter.WriteElementString("value_step", "1");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("offset");
                xmlWriter.WriteElementString("saturation", Convert.ToString(six_zone_thresholds.GetSatOffsetThreshold()));
                xmlWriter.WriteElementString("value", Convert.ToString(six_zone_thresholds.GetValOffsetThreshold()));
                xmlWriter.WriteEndElement();
                // The edge-type codes follow the offset element inside threshold and are built the
                // same way as the memory colours' codes.
                xmlWriter.WriteElementString("value_edge_type", Convert.ToString((int)Module1.ToTrapezoidEdgeType(six_zone_thresholds.GetValEdgeLeft(), six_zone_thresholds.GetValEdgeRight())));
                xmlWriter.WriteElementString("saturation_edge_type", Convert.ToString((int)Module1.ToTrapezoidEdgeType(six_zone_thresholds.GetSatEdgeLeft(), six_zone_thresholds.GetSatEdgeRight())));
                xmlWriter.WriteEndElement(); // threshold
            }

            // lut_size records how many p entries each of the three tables holds, 384 by default.
            xmlWriter.WriteElementString("lut_size", Convert.ToString(six_zone_num_entries));
            xmlWriter.WriteStartElement("lut_hue");
            // i is a ushort, so the count must stay below 65536 for these loops to end.
            for(i = 0; i < six_zone_num_entries; ++i)
            {
                xmlWriter.WriteElementString("p", Convert.ToString(six_zone_hue[i]));
            }
            xmlWriter.WriteEndElement();// hue
            xmlWriter.WriteStartElement("lut_sat");
            for (i = 0; i < six_zone_num_entries; ++i)
            {
                xmlWriter.WriteElementString("p", Convert.ToString(six_zone_saturation[i]));
            }
            xmlWriter.WriteEndElement(); //sat

            xmlWriter.WriteStartElement("lut_value");
            for (i = 0; i < six_zone_num_entries; ++i)
            {
                xmlWriter.WriteElementString("p", Convert.ToString(six_zone_value[i]));
            }
            xmlWriter.WriteEndElement(); // value
             
            xmlWriter.WriteEndElement(); // six_zone

            xmlWriter.WriteStartElement("sampling_grid");
            xmlWriter.WriteStartElement("red");
            // Each channel loops over the same static table, writing its first sampling_grid_size
            // values.
            for (fromZero = 0; fromZero < sampling_grid_size; ++fromZero)
            {
                xmlWriter.WriteElementString("p", Convert.ToString(sampling_grid[fromZero]));
            }
            xmlWriter.WriteEndElement();//red
            xmlWriter.WriteStartElement("green");
            for (fromZero = 0; fromZero < sampling_grid_size; ++fromZero)
            {
                xmlWriter.WriteElementString("p", Convert.ToString(sampling_grid[fromZero]));
            }
            xmlWriter.WriteEndElement();//green
            xmlWriter.WriteStartElement("blue");
            for (fromZero = 0; fromZero < sampling_grid_size; ++fromZero)
            {
                xmlWriter.WriteElementString("p", Convert.ToString(sampling_grid[fromZero]));
            }
            xmlWriter.WriteEndElement();//blue

            xmlWriter.WriteElementString("type", sampling_grid_type);
            xmlWriter.WriteElementString("size", Convert.ToString(sampling_grid_size));

            xmlWriter.WriteEndElement();//sampling_grid

            xmlWriter.WriteEndElement(); // PA

            // When deConfig is null the DE element is left out entirely.
            if(deConfig != null)
            {
                xmlWriter.WriteStartElement("DE");
                xmlWriter.WriteElementString("flags", Convert.ToString(de_flags));
                xmlWriter.WriteElementString("sharp_factor", Convert.ToString(deConfig.sharp));
                xmlWriter.WriteElementString("thrshld_quiet", Convert.ToString(deConfig.thr_quiet));
                xmlWriter.WriteElementString("thrshld_dieout", Convert.ToString(deConfig.thr_dieout));
                xmlWriter.WriteElementString("thrshld_low", Convert.ToString(deConfig.thr_low));
                xmlWriter.WriteElementString("thrshld_high", Convert.ToString(deConfig.thr_high));
                xmlWriter.WriteElementString("clip", Convert.ToString(deConfig.clip));
                // Both the content quality and the content type are mapped from deConfig.quality
                // through DEMapper and written as integers.
                xmlWriter.WriteElementString("content_quality", Convert.ToString((int)(DEMapper.getTargetContentQualityFromQdcmQuality(deConfig.quality))));
                xmlWriter.WriteElementString("content_type", Convert.ToString((int)(DEMapper.getTargetContentTypeFromQdcmQuality(deConfig.quality))));
                xmlWriter.WriteElementString("de_blend", Convert.ToString(deBlend));
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteStartElement("LTM");
            xmlWriter.WriteElementString("strength", Convert.ToString((int)ltm_strength));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement(); // game_enhancements_lib

            // Flush and Close finish the document and push the buffered bytes into the stream
            // before it is read.
            xmlWriter.Flush();
            xmlWriter.Close();

            // Subtracting 3 skips the UTF-8 byte order mark, so the decoded text starts right
            // after it.
            int sizeToEncrypt = (int)stream.Length - 3;

            string strToEncrypt = Encoding.UTF8.GetString((byte[])stream.ToArray(), 
                3, sizeToEncrypt);

            // If no file name is specified, simple write to string.
            if(file != null)
            {
                // The text is written as it is through File.CreateText, which overwrites any
                // existing file.
                if(skipEncryption)
                {
                    StreamWriter outFile = File.CreateText(file);
                    outFile.Write(strToEncrypt);
                    outFile.Close();
                }
                else
                {
                    // Any other save goes through Utils.SaveStringAsFile with true as its last
                    // argument. A false return makes the whole call return null instead of the
                    // text.
                    bool msg = Utils.SaveStringAsFile(strToEncrypt, (string)file, true);

                    if(msg == false)
                    {
                        return null;
                    }
                }
            }

            // The same text is returned whether it was saved, written plainly or kept only in
            // memory.
            return (s = strToEncrypt);
        }

        /// <summary>
        /// Reads back a file writeToStr wrote, encrypted or plain: the settings are set from it
        /// (a memory colour's adjustment is on as its PA enable says) and the file's XML, the blob
        /// SetGameBlob sends, is returned. Null when the file is missing or holds no
        /// game_enhancements_lib XML.
        /// </summary>
        public string readFromFile(string file)
        {
            string content;
            XmlElement root = FileUtils.GetXmlRootFromFile(file, "game_enhancements_lib", out content);
            // This early return happens before any field is assigned, so a failed read leaves the
            // settings unchanged.
            if (root == null)
            {
                return null;
            }

            // Numbers are parsed in the current culture, the one the writer formatted them in.
            version = Convert.ToSingle(root.GetAttribute("version"));
            // The mem_*_enable switches must be read before the colours, because ReadMemoryColor
            // copies them into each colour's adjustment switch.
            PA_enable = ReadBool(root, "PA/enable");
            PA_hue_enable = ReadBool(root, "PA/hue_enable");
            PA_sat_enable = ReadBool(root, "PA/sat_enable");
            PA_val_enable = ReadBool(root, "PA/val_enable");
            PA_contrast_enable = ReadBool(root, "PA/contrast_enable");
            mem_protect_enable = ReadBool(root, "PA/mem_protect_enable");
            sat_zero_exp_enable = ReadBool(root, "PA/sat_zero_exp_enable");
            mem_skin_enable = ReadBool(root, "PA/mem_skin_enable");
            mem_sky_enable = ReadBool(root, "PA/mem_sky_enable");
            mem_foliage_enable = ReadBool(root, "PA/mem_foliage_enable");
            six_hue_enable = ReadBool(root, "PA/six_hue_enable");
            six_sat_enable = ReadBool(root, "PA/six_sat_enable");
            six_val_enable = ReadBool(root, "PA/six_val_enable");
            // An absent element keeps the current value. A present one is parsed as a double and
            // the cast truncates it toward zero, so 2.9 becomes 2.
            hue = (int)ReadNumber(root, "PA/global/hue", hue);
            saturation = (int)ReadNumber(root, "PA/global/saturation", saturation);
            value = (int)ReadNumber(root, "PA/global/value", value);
            contrast = (int)ReadNumber(root, "PA/global/contrast", contrast);
            satThresh = (float)ReadNumber(root, "PA/global/satThresh", satThresh);

            ReadMemoryColor(root, "PA/memory_color/skin", memory_color_skin, mem_skin_enable, ref memory_color_skin_flags, ref memory_color_skin_offset_flags, ref memory_color_skin_range_flags);
            ReadMemoryColor(root, "PA/memory_color/sky", memory_color_sky, mem_sky_enable, ref memory_color_sky_flags, ref memory_color_sky_offset_flags, ref memory_color_sky_range_flags);
            ReadMemoryColor(root, "PA/memory_color/foliage", memory_color_foliage, mem_foliage_enable, ref memory_color_foliage_flags, ref memory_color_foliage_offset_flags, ref memory_color_foliage_range_flags);

            six_zone_flags = (uint)ReadNumber(root, "PA/six_zone/flags", six_zone_flags);
            six_zone_threshold_flags = (uint)ReadNumber(root, "PA/six_zone/threshold/flags", six_zone_threshold_flags);
            // Each table's points fill the existing array in document order; ReadPoints says how
            // short or long lists are handled.
            ReadPoints(root, "PA/six_zone/lut_hue/p", six_zone_hue);
            ReadPoints(root, "PA/six_zone/lut_sat/p", six_zone_saturation);
            ReadPoints(root, "PA/six_zone/lut_value/p", six_zone_value);
            // The grid type is taken as raw text, and an absent element keeps the current type.
            XmlNode gridType = root.SelectSingleNode("PA/sampling_grid/type");
            sampling_grid_type = (gridType != null) ? gridType.InnerText : sampling_grid_type;
            sampling_grid_size = (uint)ReadNumber(root, "PA/sampling_grid/size", sampling_grid_size);

            de_flags = (uint)ReadNumber(root, "DE/flags", de_flags);
            deConfig.sharp = (int)ReadNumber(root, "DE/sharp_factor", deConfig.sharp);
            deConfig.thr_quiet = (ushort)ReadNumber(root, "DE/thrshld_quiet", deConfig.thr_quiet);
            deConfig.thr_dieout = (ushort)ReadNumber(root, "DE/thrshld_dieout", deConfig.thr_dieout);
            deConfig.thr_low = (ushort)ReadNumber(root, "DE/thrshld_low", deConfig.thr_low);
            deConfig.thr_high = (ushort)ReadNumber(root, "DE/thrshld_high", deConfig.thr_high);
            deConfig.clip = (ushort)ReadNumber(root, "DE/clip", deConfig.clip);
            deBlend = (uint)ReadNumber(root, "DE/de_blend", deBlend);
            // The strength goes through int, so the cast to the enum accepts any whole number
            // found in the file.
            ltm_strength = (disp_game_blob_ltm_strength)(int)ReadNumber(root, "LTM/strength", (int)ltm_strength);
            return content;
        }

        /// <summary>
        /// Returns false when the element is absent. Otherwise Convert.ToBoolean parses True or
        /// False in any letter case, and any other text throws FormatException.
        /// </summary>
        private static bool ReadBool(XmlElement root, string path)
        {
            XmlNode node = root.SelectSingleNode(path);
            return node != null && Convert.ToBoolean(node.InnerText);
        }

        /// <summary>
        /// The number at path, or def when the file has no such element.
        /// </summary>
        private static double ReadNumber(XmlElement root, string path, double def)
        {
            XmlNode node = root.SelectSingleNode(path);
            // Text that is not a number throws FormatException rather than falling back to def.
            return (node != null) ? Convert.ToDouble(node.InnerText) : def;
        }

        /// <summary>
        /// Copies the p values into points in document order and stops at whichever runs out first.
        /// With 384 slots and 100 nodes, slots 0 to 99 change and the rest keep their values; nodes
        /// beyond the array's length are ignored.
        /// </summary>
        private static void ReadPoints(XmlElement root, string path, double[] points)
        {
            XmlNodeList nodes = root.SelectNodes(path);
            for (int index = 0; index < points.Length && index < nodes.Count; ++index)
            {
                points[index] = Convert.ToDouble(nodes[index].InnerText);
            }
        }

        /// <summary>
        /// Restores one colour from the element at path. When that element or the colour object is
        /// missing nothing changes, including the flag words passed by ref. Otherwise the colour's
        /// adjustment switch is set from enable, and then the flag words and the three channels are
        /// read.
        /// </summary>
        private static void ReadMemoryColor(XmlElement root, string path, PA_MEM_COL_ADJS color, bool enable, ref uint flags, ref uint offsetFlags, ref uint rangeFlags)
        {
            XmlNode node = root.SelectSingleNode(path);
            if (node == null || color == null)
            {
                return;
            }
            XmlElement elem = (XmlElement)node;
            color.SetAdjEnable(enable);
            flags = (uint)ReadNumber(elem, "flags", flags);
            offsetFlags = (uint)ReadNumber(elem, "offset/flags", offsetFlags);
            rangeFlags = (uint)ReadNumber(elem, "range/flags", rangeFlags);
            // name selects the adj and offset elements, and the lower-case range prefix selects
            // range/<range>_max and range/<range>_min; for example, Saturation pairs with
            // saturation_max.
            ReadAdjustment(elem, color.GetAdjHue(), "Hue", "protect_hue", "hue");
            ReadAdjustment(elem, color.GetAdjSat(), "Saturation", "protect_sat", "saturation");
            ReadAdjustment(elem, color.GetAdjVal(), "Value", "protect_val", "value");
            // These switches become false when their element is absent, unlike the numbers, which
            // keep their old values.
            color.SetProtectContrast(ReadBool(elem, "protect_cont"));
            color.SetProtectSixZone(ReadBool(elem, "protect_six_zone"));
            color.SetBlendingEnable(ReadBool(elem, "blending_enable"));
        }

        /// <summary>
        /// Updates one channel in place from the name, offset/name and range bound elements.
        /// Missing numbers keep the channel's current values, while a missing protect element sets
        /// memColorProtect to false.
        /// </summary>
        private static void ReadAdjustment(XmlElement elem, PA_MEM_COL_ADJ adj, string name, string protect, string range)
        {
            adj.adj = (int)ReadNumber(elem, name, adj.adj);
            adj.memColorProtect = ReadBool(elem, protect);
            adj.regionMid = (int)ReadNumber(elem, "offset/" + name, adj.regionMid);
            adj.regionMax = (int)ReadNumber(elem, "range/" + range + "_max", adj.regionMax);
            adj.regionMin = (int)ReadNumber(elem, "range/" + range + "_min", adj.regionMin);
        }

        /// <summary>
        /// Derives the switches from the current values; writeToStr writes the switches as they
        /// stand, so they match the values only after this has run. Nonzero globals only ever turn
        /// their PA switches on. The mem_* switches are copied from each non-null colour,
        /// mem_protect_enable and PA_enable are recomputed as ORs, and de_flags is reset to 0 or
        /// 255.
        /// </summary>
        public void setEnableFlagsAccordingToSettings()
        {
            // enable is the constant true, so each "== enable" test below only checks that a
            // protect switch is on.
            bool enable = true;
            bool enable_pa_hue_protect = false;
            bool enable_pa_sat_protect = false;
            bool enable_pa_val_protect = false;
            bool enable_pa_cont_protect = false;
            bool enable_pa_six_prot = false;
            PA_MEM_COL_ADJS memory_color_info;
            bool tmpEnable = false;

            // Saturation and any memory color adj require pa enabled        	
            if(saturation != (int)0)
            {
                // This block and the three after it only set switches to true, so a value later
                // reset to 0 leaves its switch on.
                PA_sat_enable = true;
            }

            if(contrast != (int)0)
            {
                PA_contrast_enable = true;
            }

            if(value != (int)0)
            {
                PA_val_enable = true;
            }

            if(hue != (int)0)
            {
                PA_hue_enable = true;
            }

            // For each non-null colour the mem_* switch mirrors the colour's adjustment switch,
            // and any protect flag that is on sets the matching local. A null colour leaves its
            // mem_* switch unchanged.
            memory_color_info = memory_color_skin;
            if(memory_color_info != null)
            {
                mem_skin_enable = memory_color_info.GetAdjEnable();
                if(memory_color_skin.GetAdjHue().memColorProtect == enable) enable_pa_hue_protect = true;
                if(memory_color_skin.GetAdjSat().memColorProtect == enable) enable_pa_sat_protect = true;
                if(memory_color_skin.GetAdjVal().memColorProtect == enable) enable_pa_val_protect = true;
                if(memory_color_skin.GetProtectContrast() == enable) enable_pa_cont_protect = true;
                if(memory_color_skin.GetProtectSixZone() == enable) enable_pa_six_prot = true;
            }
            memory_color_info = memory_color_sky;
            if(memory_color_info != null)
            {
                mem_sky_enable = memory_color_info.GetAdjEnable();
                if(memory_color_sky.GetAdjHue().memColorProtect == enable) enable_pa_hue_protect = true;
                if(memory_color_sky.GetAdjSat().memColorProtect == enable) enable_pa_sat_protect = true;
                if(memory_color_sky.GetAdjVal().memColorProtect == enable) enable_pa_val_protect = true;
                if(memory_color_sky.GetProtectContrast() == enable) enable_pa_cont_protect = true;
                if(memory_color_sky.GetProtectSixZone() == enable) enable_pa_six_prot = true;
            }
            memory_color_info = memory_color_foliage;
            if(memory_color_info != null)
            {
                mem_foliage_enable = memory_color_info.GetAdjEnable();
                if(memory_color_foliage.GetAdjHue().memColorProtect == enable) enable_pa_hue_protect = true;
                if(memory_color_foliage.GetAdjSat().memColorProtect == enable) enable_pa_sat_protect = true;
                if(memory_color_foliage.GetAdjVal().memColorProtect == enable) enable_pa_val_protect = true;
                if(memory_color_foliage.GetProtectContrast() == enable) enable_pa_cont_protect = true;
                if(memory_color_foliage.GetProtectSixZone() == enable) enable_pa_six_prot = true;
            }

            // The non-short-circuit | evaluates every operand. The result is true if any colour
            // protects any channel, its contrast or the six zones.
            tmpEnable = enable_pa_hue_protect
                | enable_pa_sat_protect
                | enable_pa_val_protect
                | enable_pa_cont_protect
                | enable_pa_six_prot;

            mem_protect_enable = tmpEnable;

            // PA_enable is on when any sub-feature or protect switch is on. For example,
            // saturation 5 with everything else off makes PA_sat_enable, and therefore PA_enable,
            // true.
            tmpEnable =
                six_val_enable
                | six_sat_enable
                | six_hue_enable
                | sat_zero_exp_enable
                | mem_foliage_enable
                | mem_sky_enable
                | mem_skin_enable
                | PA_hue_enable
                | PA_val_enable
                | PA_contrast_enable
                | PA_sat_enable
                | tmpEnable;

            PA_enable = tmpEnable;

            // de_flags becomes 255 when sharp, clip or deBlend is nonzero, and 0 otherwise; the
            // threshold fields alone never turn it on.
            de_flags = 0;
            if((deConfig.sharp != 0)
                || (deConfig.clip != 0)
                || (deBlend != 0))
            {
                de_flags = 255;
            }

            // The blob counts as disabled only when PA, DE and LTM are all off; for example,
            // ltm_strength LOW on its own turns it on.
            if(!PA_enable && de_flags == 0 &&
                (ltm_strength == disp_game_blob_ltm_strength.LTM_STRENGTH_OFF)
                )
                is_GameBlob_enabled = false;
            else
                is_GameBlob_enabled = true;

        }
    }//public class GameBlobConfig

}//namespace QDCM
