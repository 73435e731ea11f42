using System;
using System.IO;

namespace LANROREX
{
    /// <summary>
    /// Line-oriented access to the tool's text files (PCC matrix files and the like). Files are
    /// written the way Module1.SaveTextFile writes every text file of the tool, encrypted, and read back
    /// through FileUtils, which also accepts a plain file.
    /// </summary>
    public class LANROREXFileUtils2
    {
        /// <summary>
        /// The line with the given zero-based number; null when the file or the line is missing.
        /// </summary>
        public static string ReadLineFromFile(string file, int lineNumber, bool withMessages)
        {
            string text = FileUtils.GetStrFromFile(file, Path.GetExtension(file));
            if (text == null)
            {
                if (withMessages)
                {
                    Utils.ShowMessage("Missing file:\n\n" + file);
                }
                return null;
            }
            string[] lines = text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            if (lineNumber < 0 || lineNumber >= lines.Length)
            {
                return null;
            }
            return lines[lineNumber];
        }

        /// <summary>
        /// The whole text of the file; empty when there is no file yet, so callers can append.
        /// </summary>
        public static string ReadLinesInFile(string file, bool withMessages)
        {
            string text = FileUtils.GetStrFromFile(file, Path.GetExtension(file));
            return text == null ? "" : text;
        }

        public static bool WriteToLinesInFile(string text, string file, bool withMessages)
        {
            return Module1.SaveTextFile(text, file, withMessages);
        }

        /// <summary>
        /// Deletes the file as the tool stores it (see Module1.DeleteFile).
        /// </summary>
        public static void DeleteFileIfFound(string file)
        {
            Module1.DeleteFile(file);
        }
    }
}
