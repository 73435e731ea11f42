namespace LANROREX
{
    /// <summary>
    /// Error messages of the colour-maths helpers (PCCMatrixUtils).
    /// </summary>
    public class MessageBoxUtils2
    {
        public static void ErrorMessageBox(string message)
        {
            DBG.Log(SystemLogLevel.Error, "PCC", message);
            System.Windows.Forms.MessageBox.Show(message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
