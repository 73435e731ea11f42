/*
 * Holds the pipe configuration state behind the UI as one shared PipeConfigVM, plus plain
 * serializable settings classes for dither, gamma and test patterns. Building the instance fetches
 * the framework and app contexts, sets the gamma defaults, and asks for the source gamma, panel
 * gamma and pixel format lists through named intents. The setters then pass choices on in three
 * ways: as intents, through the framework context, or into the app context. Apply hands only the
 * source and destination pipe settings to the device service.
 */
using System;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;

namespace Talvavan.RALDALIN.Tools.UI
{
	class PipeConfigVM: ViewModel
	{
		private FCContext mContext = null;
		private AppContext mCtx = null;

		public TestPatternConfig TestPattern { get; set; } = new TestPatternConfig();
		public DitherConfig Dither { get; set; } = new DitherConfig();
		public SourcePipeConfig SourcePipe { get; set; } = new SourcePipeConfig();
		public DestPipeConfig DestPipe { get; set; } = new DestPipeConfig();

		private string[] mSourceGammaList = null;
		private string[] mPanelGammaList = null;
		private string[] mPanelPixelFormat = null;

		private static PipeConfigVM sInstance = null;

		/// <summary>
		/// The base constructor runs first, so the InitPropertyList override registers panel_id and
		/// tp_coverage before Initialize fetches the contexts and lists.
		/// </summary>
		private PipeConfigVM()
		{
			Initialize();
		}

		/// <summary>
		/// Creates the instance on the first call and returns the same one afterwards, so every
		/// caller shares one set of lists and settings.
		/// </summary>
		public static PipeConfigVM Get()
		{
			if (sInstance == null)
			{
				sInstance = new PipeConfigVM();
			}
			return sInstance;
		}

		protected override void InitPropertyList()
		{
			InitProperty("panel_id", 1);
			InitProperty("tp_coverage", 100);
		}

		private void Initialize()
		{
			mContext = FCContext.Get();
			mCtx = AppContext.Get();

			TestPatternCoverageHDR = 10;

			// Raises the dither strength from the class default of 0 to 4. The other two values
			// match GammaConfig's own defaults.
			Gamma = new GammaConfig()
			{
				EnableIgcDither = true,
				IgcDitherStrength = 4,
				PreservePGC = false
			};

			InitializeList();
		}

		/// <summary>
		/// Each intent is run and its result is then read from the list key. A result that is
		/// missing or not a string array leaves the field null and logs a warning. The change is
		/// raised either way, so bound controls refresh.
		/// </summary>
		private void InitializeList()
		{
			Intent intent = new Intent("GET_SOURCE_GAMMA_LIST");
			intent.Run();
			mSourceGammaList = intent.GetData("list") as string[];
			if (mSourceGammaList == null)
			{
				LOG.Warning("Loader", "Unable to initialize source gamma list");
			}
			OnPropertyChanged("SourceGammaList");

			intent = new Intent("GET_PANEL_GAMMA_LIST");
			intent.Run();
			mPanelGammaList = intent.GetData("list") as string[];
			if (mPanelGammaList == null)
			{
				LOG.Warning("Loader", "Unable to initialize panel gamma list");
			}
			OnPropertyChanged("PanelGammaList");

			intent = new Intent("GET_PANEL_PIXEL_FORMAT_LIST");
			intent.Run();
			mPanelPixelFormat = intent.GetData("list") as string[];
			if (mPanelPixelFormat == null)
			{
				LOG.Warning("Loader", "Unable to initialize color patch set");
			}
			OnPropertyChanged("PanelPixelFormatList");
		}

		public int TestPatternCoverageHDR { get; set; }

		public GammaConfig Gamma { get; set; }

		/// <summary>
		/// The index is one into the source gamma list, whose name is sent. Dither settings are
		/// read from Gamma at call time, and by default nothing is written to hardware.
		/// </summary>
		public void SetSourceGamma(int index, bool apply_to_hw = false)
		{
			Intent intent = new Intent("SET_CONTENT_GAMMA");
			intent.Sender = this;
			// The index must be a valid position in SourceGammaList, and that list must have
			// loaded.
			intent.SetData("gamma", mSourceGammaList[index]);
			intent.SetData("enable_igc_dither", Gamma.EnableIgcDither);
			intent.SetData("igc_dither_strength", Gamma.IgcDitherStrength);
			intent.SetData("apply_to_hw", apply_to_hw);
			intent.Run();
		}

		public void SetPanelGamma(string name)
		{
			// Stores the name in Gamma before passing it to the framework context, so Gamma holds
			// the last requested panel gamma.
			Gamma.PanelGamma = name;
			mContext.SetPanelGamma(name);
		}

		public void SetDither(bool enable, int mode, int r, int g, int b)
		{
			// Type keeps its current value; only the enable flag, mode and per-channel strengths
			// are replaced.
			Dither.Set(enable, mode, r, g, b);
		}

		public void SetCalibPanelGamma(string tag, string gamma)
		{
			mContext.SetCalibPanelGamma(tag, gamma);
		}

		public void SetPixelFormat(int index)
		{
			// Bad input is ignored without notice. With three formats loaded, an index of 3 or -1
			// returns without touching pixel_format.
			if (mPanelPixelFormat == null) return;
			if (index < 0 || index >= mPanelPixelFormat.Length) return;

			mCtx.SetItem("pixel_format", mPanelPixelFormat[index]);
		}

		public void Apply()
		{
			// Only SourcePipe and DestPipe reach the device here; TestPattern, Dither and Gamma
			// are not part of this call.
			DeviceService svc = DeviceService.Get();
			svc.ConfigPipe(SourcePipe, DestPipe);
		}

		public string[] SourceGammaList { get { return mSourceGammaList; } }

		public string[] PanelGammaList { get { return mPanelGammaList; } }

		public string[] PanelPixelFormatList { get { return mPanelPixelFormat; } }
	}

	[Serializable]
	class DitherConfig
	{
		public bool Enable { get; set; } = false;
		public DitherType Type { get; set; } = DitherType.Interleave;
		public int Mode { get; set; } = 0;
		public int StrengthR { get; set; } = 0;
		public int StrengthG { get; set; } = 0;
		public int StrengthB { get; set; } = 0;

		public void Set(bool enable, int mode, int r, int g, int b)
		{
			Enable = enable;
			Mode = mode;
			StrengthR = r;
			StrengthG = g;
			StrengthB = b;
		}
	}

	[Serializable]
	class GammaConfig
	{
		public bool EnableIgcDither { get; set; } = true;
		public float CustomGamma { get; set; } = 2.2f;
		public string SourceGamma { get; set; }
		public int IgcDitherStrength { get; set; }
		public string PanelGamma { get; set; }
		public bool PreservePGC { get; set; } = false;
		public bool GenerateLut { get; set; } = true;
	}

	[Serializable]
	class TestPatternConfig
	{
		public int BitDepth { get; set; } = 8;
		public bool EnableCoverage { get; set; } = true;
		public int Coverage { get; set; } = 100;
		public int GrayLevels { get; set; } = 256;
		public int BackgroundR { get; set; } = 0;
		public int BackgroundG { get; set; } = 0;
		public int BackgroundB { get; set; } = 0;

		public bool EnableOPR { get; set; } = false;
		public float OPR { get; set; } = 0.5f;
	}

}
