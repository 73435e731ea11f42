/*
 * Builds the red, green and blue gamma-correction (GC) LUTs for a correction. The correction's
 * panel-GC item picks the source. A named assumed panel gamma gives generated tables from GCLUTs.
 * Gamma text from extension files, or from a panel-gamma name resolved through GammaTableReader,
 * is parsed into arrays sized from the MDP version stored for the device folder. When no source
 * fills all three channels the result is null.
 */
using System;

namespace LANROREX
{
    /// <summary>
    /// Static Utility Class
    /// </summary>
    public class FunctionProvider_GetGCLUTForCorrection
    {
        /// <summary>
        /// Pass igcLUTSize 257 to get dithered GC tables at ditherStrength; any other size ignores
        /// ditherStrength.
        /// </summary>
        public static QDCMTYPES.RGBLUT GetGCLUTForCorrection
        (
            QDCMTYPES.Correction correction, 
            QDCMTYPES.GC_ROUNDING gcRounding, 
            string displayFolder, 
            QDCMTYPES.UserPickGamma assumedUserPick, 
            string assumedUserPickExtensionString, 
            uint igcLUTSize, 
            uint ditherStrength
        )
        {
            // The channel arrays are sized by PGC for the device folder's stored MDP version: 1024
            // for a supported version, 0 otherwise. Only the text-parsing paths fill them; the
            // named-gamma path replaces them.
            ushort[] redGCLUTEntries = new ushort[PGC.LUTEntriesCountFor(FolderAssociator.GetMdpHwVerAssociatedWith(PathBldr.DeviceFolderFromDisplayFolder(displayFolder)))];
            ushort[] greenGCLUTEntries = new ushort[PGC.LUTEntriesCountFor(FolderAssociator.GetMdpHwVerAssociatedWith(PathBldr.DeviceFolderFromDisplayFolder(displayFolder)))];
            ushort[] blueGCLUTEntries = new ushort[PGC.LUTEntriesCountFor(FolderAssociator.GetMdpHwVerAssociatedWith(PathBldr.DeviceFolderFromDisplayFolder(displayFolder)))];

            QDCMTYPES.PanelGCDefaultItem textentry = FunctionProvider_GetPanelGCItemUserPickOrStringForCorrection.GetPanelGCItemUserPickOrStringForCorrection(correction, displayFolder, assumedUserPick, assumedUserPickExtensionString);

            // An assumed panel gamma takes precedence; defaultCorrectionsPanelGamma is consulted
            // only when it is null.
            var defaultAssumedGammaUserPick = textentry.defaultAssumedPanelGamma;
            if (defaultAssumedGammaUserPick != null)
            {
                QDCMTYPES.ItemUserPickGamma defaultAssumedGammaItem = (QDCMTYPES.ItemUserPickGamma)defaultAssumedGammaUserPick;
                QDCMTYPES.UserPickGamma assumedPanelGamma = defaultAssumedGammaItem.GetUserPickGamma();
                if (QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN != assumedPanelGamma)
                {
                    // Only a 257-entry IGC LUT selects the GCLUTs overload that takes a dither
                    // strength.
                    if(igcLUTSize == 257)
                    {
                        redGCLUTEntries = new GCLUTs().GetGCLUTEntriesFor(assumedPanelGamma, gcRounding, ditherStrength);
                        greenGCLUTEntries = new GCLUTs().GetGCLUTEntriesFor(assumedPanelGamma, gcRounding, ditherStrength);
                        blueGCLUTEntries = new GCLUTs().GetGCLUTEntriesFor(assumedPanelGamma, gcRounding, ditherStrength);
                    }
                    else
                    {
                        redGCLUTEntries = new GCLUTs().GetGCLUTEntriesFor(assumedPanelGamma, gcRounding);
                        greenGCLUTEntries = new GCLUTs().GetGCLUTEntriesFor(assumedPanelGamma, gcRounding);
                        blueGCLUTEntries = new GCLUTs().GetGCLUTEntriesFor(assumedPanelGamma, gcRounding);
                    }

                    // If any channel table is null, control falls to the final return null instead
                    // of returning a partial LUT.
                    if (
                            null != redGCLUTEntries &&
                            null != greenGCLUTEntries &&
                            null != blueGCLUTEntries
                        )
                    {
                        return new QDCMTYPES.RGBLUT(redGCLUTEntries, greenGCLUTEntries, blueGCLUTEntries);
                    }
                }
                else
                {
                    // USER_PICK_GAMMA_UNKNOWN means the gamma is given as extension-file text rather than
                    // as a named pick.
                    string redStringForCorrection = defaultAssumedGammaItem.GetExtensionFileGamma();
                    string greenStringForCorrection;
                    string blueStringForCorrection;
                    // With separate RGB extension files each channel parses its own text;
                    // otherwise one text fills all three channels.
                    if (defaultAssumedGammaItem.IsSeparateRGBExtensionFile())
                    {
                        greenStringForCorrection = defaultAssumedGammaItem.GetExtensionFileGammaG();
                        blueStringForCorrection = defaultAssumedGammaItem.GetExtensionFileGammaB();
                    }
                    else
                    {
                        greenStringForCorrection = defaultAssumedGammaItem.GetExtensionFileGamma();
                        blueStringForCorrection = defaultAssumedGammaItem.GetExtensionFileGamma();
                    }
                    // Largest allowed entry index, which is the count minus one; for example, a
                    // count of 1024 gives 1023.
                    ushort maxLUTEntryIndex = (ushort)(PGC.LUTEntriesCountFor(FolderAssociator.GetMdpHwVerAssociatedWith(PathBldr.DeviceFolderFromDisplayFolder(displayFolder))) - 1);
                    // The && chain short-circuits, so a failed red parse leaves green and blue
                    // unparsed and the method returns null.
                    if
                    (
                        false != GCLUTExtensions.TryPopulateWith(redGCLUTEntries, redStringForCorrection, maxLUTEntryIndex) &&
                        false != GCLUTExtensions.TryPopulateWith(greenGCLUTEntries, greenStringForCorrection, maxLUTEntryIndex) &&
                        false != GCLUTExtensions.TryPopulateWith(blueGCLUTEntries, blueStringForCorrection, maxLUTEntryIndex)
                    )
                    {
                        return new QDCMTYPES.RGBLUT(redGCLUTEntries, greenGCLUTEntries, blueGCLUTEntries);
                    }
                }
            }
            else if ( textentry.defaultCorrectionsPanelGamma != null)
            {
                // The FileNameBldr gamma prefix is stripped from the stored name before it is used
                // as the key for the per-channel table lookup.
                string gammaStringForCorrection = textentry.defaultCorrectionsPanelGamma.Replace(FileNameBldr.PrefixGamma(),"");
                var redStringForCorrection = GammaTableReader.GetExtensionsFileGammaForCorrection(displayFolder, gammaStringForCorrection, QDCMTYPES.ColorChannel.RED, correction);
                var greenStringForCorrection = GammaTableReader.GetExtensionsFileGammaForCorrection(displayFolder, gammaStringForCorrection, QDCMTYPES.ColorChannel.GREEN, correction);
                var blueStringForCorrection = GammaTableReader.GetExtensionsFileGammaForCorrection(displayFolder, gammaStringForCorrection, QDCMTYPES.ColorChannel.BLUE, correction); 
                ushort maxLUTEntryIndex = (ushort)(PGC.LUTEntriesCountFor(FolderAssociator.GetMdpHwVerAssociatedWith(PathBldr.DeviceFolderFromDisplayFolder(displayFolder))) - 1) ;
                if 
                (
                    false != GCLUTExtensions.TryPopulateWith(redGCLUTEntries, redStringForCorrection, maxLUTEntryIndex) &&
                    false != GCLUTExtensions.TryPopulateWith(greenGCLUTEntries, greenStringForCorrection, maxLUTEntryIndex) &&
                    false != GCLUTExtensions.TryPopulateWith(blueGCLUTEntries, blueStringForCorrection, maxLUTEntryIndex)
                )
                {
                    return new QDCMTYPES.RGBLUT(redGCLUTEntries, greenGCLUTEntries, blueGCLUTEntries);
                }
            }

            // Reached when no source gives all three channels, including when the panel-GC item
            // has neither gamma field set.
            return null;
        }
    }
}
