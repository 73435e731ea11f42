using System;
using System.Collections.Generic;
using QDCMTYPES;
using LANROREX;namespace LANROREX
{
    public class TextContentRetriever
    {
        public static Dictionary<string, string> GetForPathsFrom(string deviceFolder, UInt16 displayId, UInt32 maxCount)
        {
            string displayFolder = PathBldr.DisplayFolderFrom(deviceFolder, displayId);
            string contents;
            Dictionary<string, string> result = new Dictionary<string, string>();
            // Searches every subfolder of the display folder.
            foreach (string path in System.IO.Directory.EnumerateFiles(displayFolder, "*", System.IO.SearchOption.AllDirectories))
            {
                // Skips files under the tuning folder. Its name must appear as a whole path
                // segment between backslashes.
                if (System.IO.Path.GetDirectoryName(path).Contains(@"\" + PathFileBldr.ENLIGHTENMENT_TUNING_FOLDER_NAME() + @"\"))
                    continue;
                contents = LANROREX.FileUtils.GetStringFromFile(path, false);
                // Files that are empty or give null are left out.
                if (contents != null && 0 < contents.Length)
                {
                    // Only this exact maxCount keeps the file text as the value. Any other value
                    // stores the path itself.
                    if (maxCount != 0xFEDCCDEFu)
                    {
                        contents = path;
                    }
                    // Paths are unique from the enumeration, so Add never meets a duplicate key.
                    result.Add(path, contents);
                }
            }
            return result;
        }
        public static Dictionary<string, string> GetForPathsFromExtensionFolder(string folder, UInt32 maxCount)
        {
            string contents;
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string path in System.IO.Directory.EnumerateFiles(folder, "*", System.IO.SearchOption.AllDirectories))
            {
                contents = LANROREX.FileUtils.GetStringFromFile(path, false);
                if (contents != null && 0 < contents.Length)
                {
                    if (maxCount != 0xFEDCCDEFu)
                    {
                        contents = path;
                    }
                    result.Add(path, contents);
                }
            }
            return result;
        }
    }
} //ns LANROREX
