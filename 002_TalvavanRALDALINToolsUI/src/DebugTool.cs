/*
 * A pop-up form whose buttons each request one kind of display data for the current workspace.
 * Every button goes through one click handler, which picks a method by comparing the sender. Each
 * method builds an Intent with a fixed action string, adds the workspace path as "folder" and runs
 * it. The workspace is read at click time, so a workspace change after the form was created is
 * picked up.
 */
using System;
using System.Windows.Forms;
using StartForm;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    public partial class DebugTool : PopForm
    {
        public DebugTool()
        {
            InitializeComponent();
            // One instance is registered as a tool: closing only hides it, so it can be shown again.
            this.HideOnClosing = true;
        }

        // Button Click
        private void HandleButtonClick(object sender, EventArgs e)
        {
            // Dispatch compares control references. A sender that matches none of the five buttons
            // does nothing.
            if (sender == btnGet3DLut)
            {
                Get3DLut();
            }
            else if (sender == btnGetHDRBlob)
            {
                GetHDRBlob();
            }
            else if (sender == btnGetGameBlob)
            {
                GetGameBlob();
            }
            else if (sender == btnGetPCCM)
            {
                GetPCCM();
            }
            else if (sender == btnGetPGLut)
            {
                GetPGLut();
            }
        }

        // Get 3D LUT
        private void Get3DLut()
        {
            // The workspace is fetched on each click rather than stored, so the current value is
            // always used.
            AppContext context = AppContext.Get();
            Intent intent = new Intent();

            // The action string is the only thing that differs between the five Get methods. The
            // "folder" key and its value are the same in each.
            intent.Action = "GET_GAMUT_MAP";
            intent.SetData("folder", context.WorkSpace);
            intent.Run();
        }

        // Get HDR Blob
        private void GetHDRBlob()
        {
            AppContext context = AppContext.Get();
            Intent intent = new Intent();

            intent.Action = "GET_HDR_BLOB";
            intent.SetData("folder", context.WorkSpace);
            intent.Run();
        }

        // Get Game Blob
        private void GetGameBlob()
        {
            AppContext context = AppContext.Get();
            Intent intent = new Intent();

            intent.Action = "GET_GAME_BLOB";
            intent.SetData("folder", context.WorkSpace);
            intent.Run();
        }

        // Get PCC Matrix
        private void GetPCCM()
        {
            AppContext context = AppContext.Get();
            Intent intent = new Intent();

            intent.Action = "GET_PCC";
            intent.SetData("folder", context.WorkSpace);
            intent.Run();
        }

        // Get Panel Gamma Table
        private void GetPGLut()
        {
            AppContext context = AppContext.Get();
            Intent intent = new Intent();

            intent.Action = "GET_PANEL_GAMMA";
            intent.SetData("folder", context.WorkSpace);
            intent.Run();
        }
    }
}
