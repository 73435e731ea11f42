/*
 * Bundles the settings shared by the calibration sequences and, on full construction, creates the
 * display pipe for one panel. The two full constructors differ only in where the calibration mode
 * string comes from. Both end by building an ApiMDPsContextPipe, whose constructor disables
 * corrections on the panel as a side effect. The copy constructor copies field values only, so
 * copies share the probe, pipe, observer and bit-depth objects.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    public class CommonCalibrationParams
    {
        public LANROREX.IMeasuringProbe probe;
        public LANROREX.IMDPsContextPipe contextPipe;

        public int backlightLvl, panelRespTime;
        public LANROREX.RgbBitDepth depthPanel, depthLut;
        public CalibMode calibMode;
        public string userStrCalibMode;
        public string userStrPanelPixelFormat;
        public IObserverOfCalibrationRun observer;

        // Produced by PathBldr
        public string displayFolder, SN;    // "D:/X.X.X.X/Saves/PanelN"
        /// <summary>
        /// Shallow copy: reference fields are shared, so a change made through one copy's
        /// contextPipe or depthPanel is seen by every copy.
        /// </summary>
        public CommonCalibrationParams(CommonCalibrationParams other)
        {
            probe = other.probe; contextPipe = other.contextPipe;
            backlightLvl = other.backlightLvl; panelRespTime = other.panelRespTime;
            depthPanel = other.depthPanel; depthLut = other.depthLut;
            calibMode = other.calibMode; userStrCalibMode = other.userStrCalibMode;
            userStrPanelPixelFormat = other.userStrPanelPixelFormat;
            observer = other.observer;
            displayFolder = other.displayFolder;
            SN = other.SN;
        }

        /// <summary>
        /// Derives userStrCalibMode from calibMode through Module1.CalibModeToString.
        /// </summary>
        public CommonCalibrationParams(IMeasuringProbe probe, IApiMDP mdp, ushort panelId, QDCMTYPES.GC_ROUNDING gcRounding,
                                         int backlightLvl, int panelRespTime, RgbBitDepth depthPanel, RgbBitDepth depthLut,
                                         CalibMode calibMode, string userStrPanelPixelFormat, IObserverOfCalibrationRun observer,
                                         string parentFolder, string SN)
        {
            this.probe = probe;

            // contextPipe stays null until the last step, when the pipe is built for this panel.
            contextPipe = null;

            this.backlightLvl = backlightLvl;
            this.panelRespTime = panelRespTime;
            this.depthPanel = depthPanel;
            this.depthLut = depthLut;
            this.calibMode = calibMode;
            this.userStrCalibMode = Module1.CalibModeToString(calibMode);
            this.userStrPanelPixelFormat = userStrPanelPixelFormat;
            this.observer = observer;

            // PathBldr derives the display folder from parentFolder and panelId.
            displayFolder = PathBldr.DisplayFolderFrom(parentFolder, panelId);
            this.SN = SN;

            // The pipe targets a single display: panelId widened to UInt32, so panel 1 gives the
            // list {1}.
            List<UInt32> ids = new List<UInt32>();
            ids.Add((UInt32)panelId);
            contextPipe = new ApiMDPsContextPipe(mdp, ids, gcRounding);
        }

        /// <summary>
        /// Uses the caller's calibration mode string as given instead of deriving it from
        /// calibMode.
        /// </summary>
        public CommonCalibrationParams(IMeasuringProbe probe, IApiMDP mdp, ushort panelId, QDCMTYPES.GC_ROUNDING gcRounding,
                                                 int backlightLvl, int panelRespTime, RgbBitDepth depthPanel, RgbBitDepth depthLut,
                                                 CalibMode calibMode, string userStrCalibMode, string userStrPanelPixelFormat, 
                                                 IObserverOfCalibrationRun observer,
                                                 string parentFolder, string SN)
        {
            this.probe = probe;

            contextPipe = null;

            this.backlightLvl = backlightLvl;
            this.panelRespTime = panelRespTime;
            this.depthPanel = depthPanel;
            this.depthLut = depthLut;
            this.calibMode = calibMode;
            this.userStrCalibMode = userStrCalibMode;
            this.userStrPanelPixelFormat = userStrPanelPixelFormat;
            this.observer = observer;

            displayFolder = PathBldr.DisplayFolderFrom(parentFolder, panelId);
            this.SN = SN;

            List<UInt32> ids = new List<UInt32>();
            // As in the other constructor, the pipe gets a one-element display list built from
            // panelId.
            ids.Add((UInt32)panelId);
            contextPipe = new ApiMDPsContextPipe(mdp, ids, gcRounding);
        }
    }
}
