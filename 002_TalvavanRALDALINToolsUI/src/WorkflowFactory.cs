using System;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Builds the program's workflows and keeps the workflow items that activities register.
    /// A view joins a workflow with one AddItem line in BuildWorkflows.
    /// </summary>
    internal sealed class WorkflowFactory
    {
        private static WorkflowFactory sInstance = null;
        private readonly List<Workflow> mList = new List<Workflow>();
        private readonly List<WorkflowItem> mExtensions = new List<WorkflowItem>();

        private WorkflowFactory()
        {
            BuildWorkflows();
        }

        public static WorkflowFactory Get()
        {
            if (sInstance == null)
            {
                sInstance = new WorkflowFactory();
            }

            return sInstance;
        }

        /// <summary>
        /// The workflow the main tab runs; null while it shows a page of no workflow.
        /// </summary>
        public Workflow CurrentWorkflow { get; set; }

        public List<Workflow> GetWorkflowList()
        {
            return mList;
        }

        public Workflow GetWorkflow(string id)
        {
            return mList.Find(x => x.ID == id);
        }

        /// <summary>
        /// A view registered in Group "WorkflowItem" joins the workflows of its category.
        /// </summary>
        public void AddExtension(WorkflowItem item)
        {
            mExtensions.Add(item);
            WorkflowCategory category = ToCategory(item.Category);
            foreach (Workflow flow in mList.FindAll(x => x.Category == category))
            {
                flow.AddItem(item);
            }
        }

        public List<WorkflowItem> GetExtensions(WorkflowCategory category)
        {
            return mExtensions.FindAll(x => ToCategory(x.Category) == category);
        }

        /// <summary>
        /// Activities name the tuning category "Tune"; a name that is no category is filed under
        /// Calibration, as the workflow list does.
        /// </summary>
        private static WorkflowCategory ToCategory(string name)
        {
            WorkflowCategory category;
            if (name == "Tune")
            {
                return WorkflowCategory.Tuning;
            }
            return Enum.TryParse(name, out category) ? category : WorkflowCategory.Calibration;
        }

        private Workflow Add(string id, string name, WorkflowCategory category)
        {
            Workflow flow = new Workflow(id, name, category);
            mList.Add(flow);
            return flow;
        }

        private void BuildWorkflows()
        {
            Workflow flow = null;

            // Probe, target white point, calibration, report.
            flow = Add("WORKFLOW_WHITE_POINT", "White Point", WorkflowCategory.Calibration);
            flow.AddItem(typeof(ProbeView), "Probe");
            flow.AddItem(typeof(WhitePointCaliView), "White Point");
            flow.AddItem(typeof(WPReportView), "Report");

            // Probe, panel configuration, target white point, calibration, gamut report.
            flow = Add("WORKFLOW_SRGB_GAMUT_MAPPING_3DLUT", "sRGB Gamut Mapping (3D LUT)", WorkflowCategory.Calibration);
            flow.AddItem(typeof(ProbeView), "Probe");
            flow.AddItem(typeof(GMPanelConfigView), "Panel");
            flow.AddItem(typeof(ColorErrorView), "Calibration");
            flow.AddItem(typeof(GamutReportView), "Report");
            flow = Add("WORKFLOW_P3_GAMUT_MAPPING", "P3 Gamut Mapping", WorkflowCategory.Calibration);
            flow.AddItem(typeof(ProbeView), "Probe");
            flow.AddItem(typeof(GMPanelConfigView), "Panel");
            flow.AddItem(typeof(ColorErrorView), "Calibration");
            flow.AddItem(typeof(GamutReportView), "Report");
            flow = Add("WORKFLOW_GAMUT_MAPPING_CUSTOM", "Custom Gamut Mapping", WorkflowCategory.Calibration);
            flow.AddItem(typeof(ProbeView), "Probe");
            flow.AddItem(typeof(GMPanelConfigView), "Panel");
            flow.AddItem(typeof(ColorErrorView), "Calibration");
            flow.AddItem(typeof(GamutReportView), "Report");

            // Probe, panel configuration, HDR calibration with its tone map and validation, report.
            flow = Add("WORKFLOW_HDR", "HDR", WorkflowCategory.Calibration);
            flow.AddItem(typeof(ProbeView), "Probe");
            flow.AddItem(typeof(GMPanelConfigView), "Panel");
            flow.AddItem(typeof(HdrView), "HDR");
            flow.AddItem(typeof(HdrReportView), "Report");

            // The correction to tune, the tuning options, then the views the plug-ins register in
            // category "Tune".
            flow = Add("WORKFLOW_TUNING", "Tuning", WorkflowCategory.Tuning);
            flow.AddItem(typeof(CorrectionListView), "Correction");
            flow.AddItem(typeof(TuneOptionsView), "Tuning");
            // Named apart from the views plug-in's "Sharpness": the tab finds its pages by name.
            AddExtension(new WorkflowItem(typeof(SharpnessView), "Tune", "QSEED3 Sharpness", "Sharpness"));
            AddExtension(new WorkflowItem(typeof(GlobalPAView), "Tune", "Global PA", "Hue, saturation, intensity and contrast"));
            AddExtension(new WorkflowItem(typeof(MemoryColorPAView), "Tune", "Memory Color PA", "Skin, sky and foliage"));
            AddExtension(new WorkflowItem(typeof(SubPixelView), "Tune", "Sub-Pixel Rendering", "SPR configuration"));
            AddExtension(new WorkflowItem(typeof(TuneSessionView), "Tune", "Tune Sessions", "Tune sessions"));

            // Probe, panel configuration, measurement, colour error, report.
            flow = Add("WORKFLOW_COLOR_ERROR_ESTIMATION", "Color Error Estimation", WorkflowCategory.Validation);
            flow.AddItem(typeof(ProbeView), "Probe");
            flow.AddItem(typeof(GMPanelConfigView), "Panel");
            flow.AddItem(typeof(ColorErrorView), "Color Error");
            flow.AddItem(typeof(GamutReportView), "Report");

            // Probe, patch set measurement.
            flow = Add("WORKFLOW_PANEL_VALIDATION", "Panel Validation", WorkflowCategory.Validation);
            flow.AddItem(typeof(ProbeView), "Probe");
            flow.AddItem(typeof(ValidationView), "Validation");
        }
    }
}
