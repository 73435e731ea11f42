/*
 * Holds one set of HDR panel settings and moves them to and from an XML document whose root is
 * hdr_lib. writeHDRConfigToFile writes the fields in a fixed order and then, unless told to skip
 * it, passes the text to Module1.SaveTextFile under the same path. readHDRConfigFromFile gets the
 * root from FileUtils.GetXmlRootFromFile and fills the same fields through TextOf, ReadPCCV and
 * ReadGrid. The tone map and the three sampling grids are never allocated here, so the caller must
 * size them before either call, and reading fills only as many entries as they hold. The mastering
 * and target luminance fields are not part of the XML.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using QDCMTYPES;

namespace LANROREX
{
    /// <summary>
    /// The tone map and grid arrays start out null after either constructor and are set from
    /// outside, so a maintainer adding a field must also add it to both the writer and the reader
    /// by the same element name.
    /// </summary>
    class HDRMetadataConfig
    {
        public double masteringDisplayMinLuminance; //expressed in nits
        public double masteringDisplayMaxLuminance;
        public double targetDisplayMinLuminance;
        public double targetDisplayMaxLuminance;
        public float version;
        /// <summary>
        /// Readonly fixes only the reference: the reader fills the existing r, g and b members in
        /// place rather than replacing the object.
        /// </summary>
        public readonly QDCMTYPES.PCCM panel_pcc;
        public string panel_color_mode;
        public double panel_max_luminance;
        public double panel_min_luminance;
        public double nominal_peak_luminance;
        public double SDR_peak_luminance;
        public string output_gamma_space;
        public double output_gamma_value;
        /// <summary>
        /// Each row is one point, with column 0 holding x and column 1 holding y; the writer and
        /// reader both rely on a second dimension of exactly 2.
        /// </summary>
        public ushort[,] tone_map;
        /// <summary>
        /// The writer emits every entry of this array, and the reader overwrites only as many
        /// entries as the array already holds.
        /// </summary>
        public ushort[] sampling_grid_r;
        public ushort[] sampling_grid_g;
        public ushort[] sampling_grid_b;
        public string dspp_sampling_grid_type;
        public UInt32 dspp_sampling_grid_size;

        /// <summary>
        /// Stores the four luminance bounds and version as given and creates an empty coefficient
        /// set; no range check is made on the bounds.
        /// </summary>
        public HDRMetadataConfig(double masteringMinY, double masteringMaxY, double targetMinY, double targetMaxY, float version)
        {
            masteringDisplayMinLuminance = masteringMinY;
            masteringDisplayMaxLuminance = masteringMaxY;
            targetDisplayMinLuminance = targetMinY;
            targetDisplayMaxLuminance = targetMaxY;
            this.version = version;
            this.panel_pcc = new QDCMTYPES.PCCM();
        }

        /// <summary>
        /// Defaults to mastering 0 to 10000, target 0 to 540 and version 2.0.
        /// </summary>
        public HDRMetadataConfig()
        {
            masteringDisplayMinLuminance = 0;
            masteringDisplayMaxLuminance = 10000;
            targetDisplayMinLuminance = 0;
            targetDisplayMaxLuminance = 540;
            version = 2.0f;
            this.panel_pcc = new QDCMTYPES.PCCM();
        }

        /// <summary>
        /// A single array shared by every instance, holding 17 ascending values from 0 to 3697;
        /// because it is public and mutable, a change to its contents is seen everywhere.
        /// </summary>
        public static ushort[] sampling_grid = new ushort[17] { 0, 248, 492, 741, 1017, 1233, 1546, 1806, 1930, 
                                                                2054, 2178, 2302, 2426, 2550, 2675, 3203, 3697 }; //this is a static field
        /// <summary>
        /// Writes the settings as XML, then, unless skipEncryption is set, replaces the file with
        /// the output of Module1.SaveTextFile. The result of Module1.SaveTextFile is returned; true is returned when
        /// encryption is skipped.
        /// </summary>
        public bool writeHDRConfigToFile(string file, bool skipEncryption)
        {
            // Create an XmlWriter with the desired settings.  
            XmlWriter w = XmlWriter.Create(file);
            // Alignment 0 adds no padding and f1 keeps one decimal, so version 2.0f becomes "2.0"
            // and 2.25f becomes "2.3" whatever the machine locale.
            String HDRLibVer = String.Format(CultureInfo.InvariantCulture, "{0,0:f1}",this.version);
            // The QDCM_version element always carries this fixed number, formatted as "6.16", and
            // no field of the object affects it.
            String VersionStr = String.Format(CultureInfo.InvariantCulture, "{0,0:f2}", 6.16);

            // The root (root with only a version attribute, No namespace)  
            w.WriteStartElement("hdr_lib");
            // This attribute is the only place the version is stored; the reader converts it back
            // with ToSingle.
            w.WriteAttributeString("version", HDRLibVer);

            // The elements that hold panel info  
            w.WriteElementString("QDCM_version", VersionStr);            
            // A null string here still produces the element, so the reader finds it with empty
            // text rather than missing.
            w.WriteElementString("panel_color_mode", this.panel_color_mode);
            // These values are converted with the invariant culture, so values such as "2.2"
            // keep a point as the decimal separator in any locale.
            w.WriteElementString("panel_max_luminance", System.Convert.ToString(this.panel_max_luminance, CultureInfo.InvariantCulture));
            w.WriteElementString("panel_min_luminance", System.Convert.ToString(this.panel_min_luminance, CultureInfo.InvariantCulture));
            w.WriteElementString("nominal_peak_luminance", System.Convert.ToString(this.nominal_peak_luminance, CultureInfo.InvariantCulture));
            w.WriteElementString("SDR_peak_luminance", System.Convert.ToString(this.SDR_peak_luminance, CultureInfo.InvariantCulture));
            // Gamma is nested as space and val children, and the reader addresses them by the
            // paths output_gamma_space/space and output_gamma_space/val.
            w.WriteStartElement("output_gamma_space");  //Start of output_gamma_space
            w.WriteElementString("space", System.Convert.ToString(this.output_gamma_space));
            w.WriteElementString("val", System.Convert.ToString(this.output_gamma_value, CultureInfo.InvariantCulture));
            w.WriteEndElement();//End of Gamma
            // Each of the three colour children gets eleven coefficients in the order c, r, g, b,
            // rg, gb, rb, rr, gg, bb, rgb. The reader selects them by name, so this order matters
            // only to other consumers of the file.
            w.WriteStartElement("panel_pcc");
            //in panel_pcc             
            //Write out panel_pcc here
            //red
            w.WriteStartElement("r");
            w.WriteElementString("c", System.Convert.ToString(panel_pcc.r.c, CultureInfo.InvariantCulture));
            w.WriteElementString("r", System.Convert.ToString(panel_pcc.r.r, CultureInfo.InvariantCulture));
            w.WriteElementString("g", System.Convert.ToString(panel_pcc.r.g, CultureInfo.InvariantCulture));
            w.WriteElementString("b", System.Convert.ToString(panel_pcc.r.b, CultureInfo.InvariantCulture));
            w.WriteElementString("rg", System.Convert.ToString(panel_pcc.r.rg, CultureInfo.InvariantCulture));
            w.WriteElementString("gb", System.Convert.ToString(panel_pcc.r.gb, CultureInfo.InvariantCulture));
            w.WriteElementString("rb", System.Convert.ToString(panel_pcc.r.rb, CultureInfo.InvariantCulture));
            w.WriteElementString("rr", System.Convert.ToString(panel_pcc.r.rr, CultureInfo.InvariantCulture));
            w.WriteElementString("gg", System.Convert.ToString(panel_pcc.r.gg, CultureInfo.InvariantCulture));
            w.WriteElementString("bb", System.Convert.ToString(panel_pcc.r.bb, CultureInfo.InvariantCulture));
            w.WriteElementString("rgb", System.Convert.ToString(panel_pcc.r.rgb, CultureInfo.InvariantCulture)); 
            w.WriteEndElement();
            //green
            w.WriteStartElement("g");
            w.WriteElementString("c", System.Convert.ToString(panel_pcc.g.c, CultureInfo.InvariantCulture));
            w.WriteElementString("r", System.Convert.ToString(panel_pcc.g.r, CultureInfo.InvariantCulture));
            w.WriteElementString("g", System.Convert.ToString(panel_pcc.g.g, CultureInfo.InvariantCulture));
            w.WriteElementString("b", System.Convert.ToString(panel_pcc.g.b, CultureInfo.InvariantCulture));
            w.WriteElementString("rg", System.Convert.ToString(panel_pcc.g.rg, CultureInfo.InvariantCulture));
            w.WriteElementString("gb", System.Convert.ToString(panel_pcc.g.gb, CultureInfo.InvariantCulture));
            w.WriteElementString("rb", System.Convert.ToString(panel_pcc.g.rb, CultureInfo.InvariantCulture));
            w.WriteElementString("rr", System.Convert.ToString(panel_pcc.g.rr, CultureInfo.InvariantCulture));
            w.WriteElementString("gg", System.Convert.ToString(panel_pcc.g.gg, CultureInfo.InvariantCulture));
            w.WriteElementString("bb", System.Convert.ToString(panel_pcc.g.bb, CultureInfo.InvariantCulture));
            w.WriteElementString("rgb", System.Convert.ToString(panel_pcc.g.rgb, CultureInfo.InvariantCulture)); 
            w.WriteEndElement();
            //blue            
            w.WriteStartElement("b");
            w.WriteElementString("c", System.Convert.ToString(panel_pcc.b.c, CultureInfo.InvariantCulture));
            w.WriteElementString("r", System.Convert.ToString(panel_pcc.b.r, CultureInfo.InvariantCulture));
            w.WriteElementString("g", System.Convert.ToString(panel_pcc.b.g, CultureInfo.InvariantCulture));
            w.WriteElementString("b", System.Convert.ToString(panel_pcc.b.b, CultureInfo.InvariantCulture));
            w.WriteElementString("rg", System.Convert.ToString(panel_pcc.b.rg, CultureInfo.InvariantCulture));
            w.WriteElementString("gb", System.Convert.ToString(panel_pcc.b.gb, CultureInfo.InvariantCulture));
            w.WriteElementString("rb", System.Convert.ToString(panel_pcc.b.rb, CultureInfo.InvariantCulture));
            w.WriteElementString("rr", System.Convert.ToString(panel_pcc.b.rr, CultureInfo.InvariantCulture));
            w.WriteElementString("gg", System.Convert.ToString(panel_pcc.b.gg, CultureInfo.InvariantCulture));
            w.WriteElementString("bb", System.Convert.ToString(panel_pcc.b.bb, CultureInfo.InvariantCulture));
            w.WriteElementString("rgb", System.Convert.ToString(panel_pcc.b.rgb, CultureInfo.InvariantCulture));
            w.WriteEndElement();
            w.WriteEndElement();//End of PCC

            // Write out tone map points.
            w.WriteStartElement("tone_map");
            w.WriteStartElement("points");
            // For a two-column array, Length divided by 2 is the row count, so a [16, 2] tone map
            // with Length 32 writes 16 points.
            for(int index = 0; index < (tone_map.Length/2); ++index)
            {
                // The x and y elements are siblings that alternate under points, and the reader
                // pairs the nth x with the nth y.
                w.WriteElementString("x", System.Convert.ToString((uint)tone_map[index, 0]));
                w.WriteElementString("y", System.Convert.ToString((uint)tone_map[index, 1]));
            }
            w.WriteEndElement();
            w.WriteEndElement();

            // Write out sampling grid for red/green/blue independently
            w.WriteStartElement("sampling_grid");
            // Red sampling grid
            w.WriteStartElement("red");
            // Each value becomes a p element, so the element count equals the array length and the
            // reader matches them by position.
            foreach (ushort curr_p in sampling_grid_r)
            {
                w.WriteElementString("p", System.Convert.ToString((uint)curr_p));
            }
            w.WriteEndElement();
            // Green sampling grid
            w.WriteStartElement("green");
            foreach (ushort curr_p in sampling_grid_g)
            {
                w.WriteElementString("p", System.Convert.ToString((uint)curr_p));
            }
            w.WriteEndElement();
            // Blue sampling grid
            w.WriteStartElement("blue");
            foreach (ushort curr_p in sampling_grid_b)
            {
                w.WriteElementString("p", System.Convert.ToString((uint)curr_p));
            }
            w.WriteEndElement();
            w.WriteEndElement();

            // Write out DSPP sampling grid.
            w.WriteStartElement("dspp_sampling_grid");
            w.WriteElementString("type", System.Convert.ToString(dspp_sampling_grid_type));
            // The size is written as a plain unsigned integer without a culture, and the reader
            // parses it the same way.
            w.WriteElementString("size", System.Convert.ToString(dspp_sampling_grid_size));
            w.WriteEndElement();  
           
            w.WriteEndElement();
            // The writer must be flushed and closed here, because the branch below reopens the
            // same file for reading.
            w.Flush();
            w.Close();
            
            // With skipEncryption the plain XML stays on disk and success is reported without
            // further checks.
            if (skipEncryption)
            {
                return true;
            }
            else
            {
                //Read the file contents, therafter delete the file and preform QSEE encryption, where a new file is written back in
                StreamReader myStreamReader = File.OpenText(file);
                string content = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                // The content is held in memory before the delete, so SaveTextFile can write its output to
                // the same path.
                File.Delete(file);
                // The plain XML file has already been deleted at this point, so if SaveTextFile fails only
                // its return value reports it and no readable copy is left on disk.
                return Module1.SaveTextFile(content, file, true);
            }
        }

        /// <summary>
        /// Reads back a file writeHDRConfigToFile wrote, encrypted or plain: the fields are set
        /// from it, the tone map and sampling grids filled as far as the caller allocated them,
        /// and the file's XML, the blob SetHDRInfoBlob sends, is returned. Null when the file is
        /// missing or holds no hdr_lib XML.
        /// </summary>
        public string readHDRConfigFromFile(string file)
        {
            string content;
            // The raw text comes back through content alongside the parsed root, and that text,
            // not the re-read fields, is what the method returns.
            XmlElement root = FileUtils.GetXmlRootFromFile(file, "hdr_lib", out content);
            if (root == null)
            {
                return null;
            }

            // Numbers are parsed in the invariant culture, the one the writer formatted them in.
            this.version = System.Convert.ToSingle(root.GetAttribute("version"), CultureInfo.InvariantCulture);
            this.panel_color_mode = TextOf(root, "panel_color_mode");
            this.panel_max_luminance = System.Convert.ToDouble(TextOf(root, "panel_max_luminance"), CultureInfo.InvariantCulture);
            this.panel_min_luminance = System.Convert.ToDouble(TextOf(root, "panel_min_luminance"), CultureInfo.InvariantCulture);
            this.nominal_peak_luminance = System.Convert.ToDouble(TextOf(root, "nominal_peak_luminance"), CultureInfo.InvariantCulture);
            this.SDR_peak_luminance = System.Convert.ToDouble(TextOf(root, "SDR_peak_luminance"), CultureInfo.InvariantCulture);
            this.output_gamma_space = TextOf(root, "output_gamma_space/space");
            this.output_gamma_value = System.Convert.ToDouble(TextOf(root, "output_gamma_space/val"), CultureInfo.InvariantCulture);
            // Each call fills the eleven coefficients of one colour member; a file lacking
            // panel_pcc leaves all of them at 0.
            ReadPCCV(root, "panel_pcc/r", panel_pcc.r);
            ReadPCCV(root, "panel_pcc/g", panel_pcc.g);
            ReadPCCV(root, "panel_pcc/b", panel_pcc.b);

            // The points are x, y pairs in order.
            XmlNodeList xs = root.SelectNodes("tone_map/points/x");
            XmlNodeList ys = root.SelectNodes("tone_map/points/y");
            // The loop stops at the shortest of the three bounds. For example, with a [16, 2] map,
            // 20 x and 18 y elements, 16 points are read; with only 10 pairs, rows 10 to 15 keep
            // their earlier values.
            for (int index = 0; index < tone_map.GetLength(0) && index < xs.Count && index < ys.Count; ++index)
            {
                // These values are plain integers, so no culture is given; anything above 65535 or
                // negative throws an OverflowException.
                tone_map[index, 0] = System.Convert.ToUInt16(xs[index].InnerText);
                tone_map[index, 1] = System.Convert.ToUInt16(ys[index].InnerText);
            }
            ReadGrid(root, "sampling_grid/red/p", sampling_grid_r);
            ReadGrid(root, "sampling_grid/green/p", sampling_grid_g);
            ReadGrid(root, "sampling_grid/blue/p", sampling_grid_b);
            this.dspp_sampling_grid_type = TextOf(root, "dspp_sampling_grid/type");
            // A size that does not fit in 32 bits throws; a missing element yields 0.
            this.dspp_sampling_grid_size = System.Convert.ToUInt32(TextOf(root, "dspp_sampling_grid/size"));
            return content;
        }

        /// <summary>
        /// The path is evaluated relative to the root, and only the first matching node is used
        /// when several share the name.
        /// </summary>
        private static string TextOf(XmlElement root, string path)
        {
            XmlNode node = root.SelectSingleNode(path);
            return (node != null) ? node.InnerText : null;
        }

        /// <summary>
        /// The eleven children are read by name under the given colour path, for example
        /// panel_pcc/r/rg, and a missing or empty-text child becomes 0.
        /// </summary>
        private static void ReadPCCV(XmlElement root, string path, QDCMTYPES.PCCV pccv)
        {
            pccv.c = System.Convert.ToDouble(TextOf(root, path + "/c"), CultureInfo.InvariantCulture);
            pccv.r = System.Convert.ToDouble(TextOf(root, path + "/r"), CultureInfo.InvariantCulture);
            pccv.g = System.Convert.ToDouble(TextOf(root, path + "/g"), CultureInfo.InvariantCulture);
            pccv.b = System.Convert.ToDouble(TextOf(root, path + "/b"), CultureInfo.InvariantCulture);
            pccv.rg = System.Convert.ToDouble(TextOf(root, path + "/rg"), CultureInfo.InvariantCulture);
            pccv.gb = System.Convert.ToDouble(TextOf(root, path + "/gb"), CultureInfo.InvariantCulture);
            pccv.rb = System.Convert.ToDouble(TextOf(root, path + "/rb"), CultureInfo.InvariantCulture);
            pccv.rr = System.Convert.ToDouble(TextOf(root, path + "/rr"), CultureInfo.InvariantCulture);
            pccv.gg = System.Convert.ToDouble(TextOf(root, path + "/gg"), CultureInfo.InvariantCulture);
            pccv.bb = System.Convert.ToDouble(TextOf(root, path + "/bb"), CultureInfo.InvariantCulture);
            pccv.rgb = System.Convert.ToDouble(TextOf(root, path + "/rgb"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copies the first min(grid.Length, points.Count) values by position. For example, a
        /// 17-entry grid and 20 p elements takes the first 17, while 10 p elements leave entries 10
        /// to 16 unchanged.
        /// </summary>
        private static void ReadGrid(XmlElement root, string path, ushort[] grid)
        {
            XmlNodeList points = root.SelectNodes(path);
            for (int index = 0; index < grid.Length && index < points.Count; ++index)
            {
                grid[index] = System.Convert.ToUInt16(points[index].InnerText);
            }
        }
    }
}
