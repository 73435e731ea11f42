using System.Collections.Generic;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Keeps the parts of the window whose text follows the language.
    /// </summary>
    internal static class LanguageManager
    {
        private static readonly List<IMultiLanguage> sItems = new List<IMultiLanguage>();

        public static void Manage(IMultiLanguage item)
        {
            if (!sItems.Contains(item))
            {
                sItems.Add(item);
            }
        }
    }
}
