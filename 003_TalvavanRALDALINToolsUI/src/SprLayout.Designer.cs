namespace Talvavan.RALDALIN.Tools.UI
{
    partial class SprLayout
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SprLayout
            // 
            this.Name = "SprLayout";
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
