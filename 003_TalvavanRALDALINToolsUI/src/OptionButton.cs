using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// One choice of a group: checking it unchecks the other option buttons of the same parent.
    /// </summary>
    public class OptionButton : RadioButton
    {
    }
}
