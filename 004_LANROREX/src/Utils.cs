using System;
using System.IO;
using System.Windows.Forms;

namespace LANROREX
{
    /// <summary>
    /// Small services of the mode manager and the LUT uploaders: messages to the user, the tool's
    /// text files, and LUT files.
    /// </summary>
    public class Utils
    {
        public static void ShowMessage(string message)
        {
            DBG.Log(message);
            MessageBox.Show(message);
        }

        /// <summary>
        /// Saves the text the way Module1.SaveTextFile saves every text file of the tool (encrypted).
        /// </summary>
        public static bool SaveStringAsFile(string text, string pathFile, bool withMessages)
        {
            return Module1.SaveTextFile(text, pathFile, withMessages);
        }

        /// <summary>
        /// Reads back a text file saved by SaveStringAsFile; null when there is none.
        /// </summary>
        public static string GetTextFromFile(string pathFile, bool withMessages)
        {
            return FileUtils.GetStrFromFile(pathFile, Path.GetExtension(pathFile));
        }

        /// <summary>
        /// Reads a LUT file into vals[0..lastIndex]: whitespace-separated integers, one entry each,
        /// in index order. False when the file is missing, holds fewer values or a value that is
        /// not a 16-bit number.
        /// </summary>
        public static bool GCLUTFile2Array(ushort[] vals, string file, int lastIndex)
        {
            string text = FileUtils.GetStrFromFile(file, Path.GetExtension(file));
            if (text == null || vals == null || vals.Length <= lastIndex)
            {
                return false;
            }
            string[] tokens = text.Split(new char[] { ' ', '\t', '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length <= lastIndex)
            {
                return false;
            }
            for (int i = 0; i <= lastIndex; i++)
            {
                ushort val;
                if (!ushort.TryParse(tokens[i], out val))
                {
                    return false;
                }
                vals[i] = val;
            }
            return true;
        }

        public static void ShowWarning(string message)
        {
            DBG.Log(message);
            MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// A name the file system takes as a folder name: not empty, no leading or trailing dot and
        /// none of the platform's invalid file name characters.
        /// </summary>
        public static bool IsNameValid(string name)
        {
            if (string.IsNullOrEmpty(name) || name.StartsWith(".") || name.EndsWith("."))
            {
                return false;
            }
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Moves the folder to its new name; false, with a message, when that fails.
        /// </summary>
        public static bool RenameFolder(string oldFolder, string newFolder)
        {
            try
            {
                Directory.Move(oldFolder, newFolder);
                return true;
            }
            catch (Exception e)
            {
                ShowMessage("Can't rename " + oldFolder + " to " + newFolder + ":\n" + e.Message);
                return false;
            }
        }
    }
}
