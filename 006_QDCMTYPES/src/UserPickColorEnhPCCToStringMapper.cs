namespace QDCMTYPES
{
    /// <summary>
    /// The text the GUI shows for a colour enhancement preset: its name without the
    /// USER_PICK_COLOR_ENH_PCC_ prefix, for example "BW2".
    /// </summary>
    public class UserPickColorEnhPCCToStringMapper
    {
        private const string __prefix = "USER_PICK_COLOR_ENH_PCC_";

        public static string MapToUserString(UserPickColorEnhPCC eUserPickColorEnhPCC)
        {
            string name = eUserPickColorEnhPCC.ToString();
            return name.StartsWith(__prefix) ? name.Substring(__prefix.Length) : name;
        }
    }
}
