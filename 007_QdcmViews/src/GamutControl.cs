using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    /// <summary>
    /// The gamut page: Gamut_Service's presets and gamut map files, the chosen one uploaded as the
    /// display's gamut map (UPDATE_GM_ADJUSTMENT).
    /// </summary>
    public class GamutControl : UserPickControl
    {
        public GamutControl()
            : base("Gamut",
                   "The chosen gamut map is uploaded to the display's 3D LUT.\n\n" +
                   "Add lists a gamut map file (one entry a line: input R G B, output R G B) as a further preset.",
                   "GM", "UPDATE_GM_ADJUSTMENT", "gamut")
        {
        }

        /// <summary>
        /// The service checks and reads gamut map files for the display's 3D LUT sizes, so it is
        /// told them before any file is added.
        /// </summary>
        protected override void HandleNotification(Notification note)
        {
            if (note.ID == "DEVICE_CONNECTED")
            {
                Intent info = new Intent("GET_DEVICE_INFO");
                info.Run();
                Intent intent = new Intent("SET_3DLUT_HW_CONFIG");
                intent.SetData("3dlut_13x13x13", info.GetData<bool>("has_3dlut_5x5x5_13x13x13_17x17x17", false));
                intent.Run();
            }
            base.HandleNotification(note);
        }
    }
}
