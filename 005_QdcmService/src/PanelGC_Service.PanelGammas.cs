/*
 * Keeps the list of panel gammas the user picks from and sends the chosen one to the hardware. In
 * the assumed category the list holds twelve preset ItemUserPickGamma entries followed by
 * extension files from the extensions folder. In the corrections category it holds the names of
 * gamma sets found for the current correction under the device folder. SetUserPickedPanelGamma
 * stores an index and item for whichever category is current, and UpdatePanelGammaAdjustment
 * uploads a preset table, an extension's files or a correction's three channel files. Folders, the
 * correction and device details come from other services through intents.
 */
#define DEBUG

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms.DataVisualization.Charting;
using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;
using LANROREX;

namespace QdcmService
{
	public partial class PanelGC_Service : Talvavan.RALDALIN.Tools.Framework.Service
	{
		/// <summary>
		/// Sets the default picks, rounding and category, builds the assumed list and then creates
		/// the freedraw state. A correction index of -1 means no correction is picked.
		/// </summary>
		private void Initialize()
		{
			__panelGammas = new System.Collections.Generic.List<object>();
			__userPickAssumedPanelGamma = 1;
			__userPickAssumedPanelGammaItem = new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7);
			__userPickCorrectionPanelGamma = -1;
			__userPickCorrectionPanelGammaItem = "";
			__gcRounding = QDCMTYPES.GC_ROUNDING.ROUND_10_BITS_TO_8_BITS;
			__correctionsModeCategory = QDCMTYPES.CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled;
			RefreshListWithAssumedPanelGammas();
			// Replaces the 1 set above with the preset's position in the new list. IndexOf returns
			// -1 when no element equals the UserPickGamma value.
			__userPickAssumedPanelGamma = __panelGammas.IndexOf(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7);
			InitializeFreedraw();
		}

		private void SetUserPickedPanelGamma(int index, object item)
		{
			// Any category other than AnyTypeModulatorsDisabled stores the pick as the correction
			// gamma.
			if (__correctionsModeCategory == QDCMTYPES.CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled)
			{
				__userPickAssumedPanelGamma = index;
				__userPickAssumedPanelGammaItem = item;
			}
			else
			{
				__userPickCorrectionPanelGamma = index;
				__userPickCorrectionPanelGammaItem = item;
			}
		}

		private object GetUserPickedAssumedPanelGammaItem()
		{
			object item = __userPickAssumedPanelGammaItem;
			return item;
		}

		private int GetUserPickedCorrectionPanelGamma()
		{
			int correction = __userPickCorrectionPanelGamma;
			return correction;
		}

		private object GetUserPickedCorrectionPanelGammaItem()
		{
			object item = __userPickCorrectionPanelGammaItem;
			return item;
		}

		private int GetUserPickedAssumedPanelGamma()
		{
			int assumed = __userPickAssumedPanelGamma;
			return assumed;
		}

		private void RefreshListWithAssumedPanelGammas()
		{
			if (__panelGammas == null
			) {
				return;
			}
			// The presets are always added first and in this order, so a preset keeps the same
			// index across rebuilds; extensions follow them.
			__panelGammas.Clear();
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P8));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P9));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P0));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P1));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P3));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P4));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P5));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P6));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P7));
			__panelGammas.Add(new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P8));
			AddNewExtensionsForAssumedPanelGammasList();
		}

		/// <summary>
		/// Lists every extension file in the extensions folder; AddUserPickPanelGammaExtension
		/// skips those already listed and turns three channel files into one set.
		/// </summary>
		private void AddNewExtensionsForAssumedPanelGammasList()
		{
			string folder = GetExtensionsFolder();
			if (string.IsNullOrEmpty(folder) || !System.IO.Directory.Exists(folder))
			{
				return;
			}
			// Sorted so that extensions join the list in file name order.
			string[] files = System.IO.Directory.GetFiles(folder, "*.txt");
			System.Array.Sort(files);
			foreach (string file in files)
			{
				AddUserPickPanelGammaExtension(file);
			}
		}

		/// <summary>
		/// The panel GC extensions folder of the connected device, as the program's
		/// GET_EXTENSION_FOLDER answers it; null while nothing answers.
		/// </summary>
		private string GetExtensionsFolder()
		{
			Intent intent = new Intent();
			intent.Action = "GET_EXTENSION_FOLDER";
			intent.SetData("type", "PanelGC");
			intent.Run();
			string folder = intent.GetData("folder") as string;
			return folder;
		}

		private void RefreshListWithCorrectionsPanelGammas()
		{
			if (__panelGammas != null)
			{
				string basename = null;
				string fname = null;
				System.Collections.Generic.SortedSet<string> names = null;
				// The list is cleared even when the device folder is missing, which leaves it
				// empty in that case.
				__panelGammas.Clear();
				basename = GetDeviceFolder();
				if (System.IO.Directory.Exists(basename))
				{
					QDCMTYPES.Correction corr = GetCorrection();
					string subpath = LANROREX.PathBldr.GammaSubfolderPath(corr);
					// In this category the list holds plain name strings, not ItemUserPickGamma
					// items.
					names = System.IO.Directory.Exists(basename + subpath) ? FindGammasIn(basename + subpath) : new System.Collections.Generic.SortedSet<string>();
					System.Collections.Generic.SortedSet<string>.Enumerator enumerator = names.GetEnumerator();
					while (enumerator.MoveNext())
					{
						fname = enumerator.Current;
						__panelGammas.Add(fname);
					}
				}
			}
		}

		/// <summary>
		/// Returns the core names of the gamma sets in folder. A file matching the red wildcard
		/// counts only when its green and blue files, named by swapping the red postfix, also
		/// exist. The name is the red file path with the version prefix, the red postfix and the
		/// folder path removed, and the SortedSet keeps each name once, in sorted order.
		/// </summary>
		private System.Collections.Generic.SortedSet<string> FindGammasIn(string folder)
		{
			System.Collections.Generic.SortedSet<string> rVal;
			System.Collections.Generic.IEnumerable<string> fnames = null;
			System.Collections.Generic.SortedSet<string> names = null;
			System.Collections.Generic.IEnumerator<string> enumerator = null;
			string attach = null;
			string cName = null;
			string unsupportedGDir = null;
			string unsupportedGBDir = null;
			string removeBase = null;
			removeBase = null;
			unsupportedGBDir = null;
			unsupportedGDir = null;
			cName = null;
			attach = null;
			fnames = System.IO.Directory.EnumerateFiles(folder, LANROREX.FileNameBldr.WildcardRedGamma());
			names = new System.Collections.Generic.SortedSet<string>();
			enumerator = fnames.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					cName = enumerator.Current;
					unsupportedGDir = cName.Replace(LANROREX.FileNameBldr.PostfixRedGamma(), LANROREX.FileNameBldr.PostfixGreenGamma());
					unsupportedGBDir = cName.Replace(LANROREX.FileNameBldr.PostfixRedGamma(), LANROREX.FileNameBldr.PostfixBlueGamma());
					if (System.IO.File.Exists(unsupportedGDir) && System.IO.File.Exists(unsupportedGBDir)) {
						attach = cName.Replace(LANROREX.FileNameBldr.StringVersionPrefix(), "");
						attach = attach.Replace(LANROREX.FileNameBldr.PostfixRedGamma(), "");
						removeBase = folder + "\\";
						attach = attach.Replace(removeBase, "");
						names.Add(attach);
					}
				}
			}
			finally
			{
				// The enumerator is disposed in finally, so the directory enumeration is released
				// even if a check throws.
				var disposable = enumerator;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			rVal = names;
			return rVal;
		}

		private System.Collections.Generic.List<object> GetUserPickPanelGammasList()
		{
			// Returns the field itself, not a copy.
			System.Collections.Generic.List<object> pgammas = __panelGammas;
			return pgammas;
		}

		/// <summary>
		/// Wraps file in a new ItemUserPickGamma and removes listed items for which
		/// IsComponentOfSeparateRGBExtension holds. The new item is appended only when no listed
		/// item compares equal with == and GCLUTUtils.CanUploadGlobalGCLUTfrom accepts its three
		/// files. The item is returned whether or not it was added.
		/// </summary>
		private object AddUserPickPanelGammaExtension(string file)
		{
			QDCMTYPES.ItemUserPickGamma itemExtension = null;
			QDCMTYPES.ItemUserPickGamma existItemUserPickGamma = null;
			itemExtension = new QDCMTYPES.ItemUserPickGamma(file);
			System.Collections.Generic.List<object>.Enumerator enumerator;
			bool canAdd = true;
			// The loop walks a copy, so removing from __panelGammas inside it does not break the
			// enumeration. The cast expects every element to be an ItemUserPickGamma, as in the
			// assumed list; the corrections list holds strings.
			enumerator = new System.Collections.Generic.List<object>(__panelGammas).GetEnumerator();
			while (enumerator.MoveNext())
			{
				existItemUserPickGamma = (QDCMTYPES.ItemUserPickGamma)enumerator.Current;
				if (itemExtension == existItemUserPickGamma)
				{
					canAdd = false;
					break;
				}
				else if (itemExtension.IsComponentOfSeparateRGBExtension(existItemUserPickGamma))
				{
					if (__userPickAssumedPanelGammaItem as QDCMTYPES.ItemUserPickGamma == existItemUserPickGamma)
					{
						// Only the index is reset when the assumed pick is removed; the item field
						// keeps the removed item.
						__userPickAssumedPanelGamma = 0;
					}
					__panelGammas.Remove(existItemUserPickGamma);
				}
			}
			if (canAdd == true && LANROREX.GCLUTUtils.CanUploadGlobalGCLUTfrom(itemExtension.GetExtensionFileGamma(), itemExtension.GetExtensionFileGammaG(), itemExtension.GetExtensionFileGammaB())) {
				itemExtension.LockExtensionFile();
				__panelGammas.Add(itemExtension);
			}
			return itemExtension;
		}

		private void SetPanelGammaRounding(QDCMTYPES.GC_ROUNDING rounding)
		{
			__gcRounding = rounding;
		}

		/// <summary>
		/// Uploads the assumed pick, or the USER_PICK_GAMMA_1P7 preset when the pick is null. The
		/// pick's gamma value chooses between its extension files, the correction upload and a
		/// built-in LUTs table.
		/// </summary>
		private void UpdateRegistersWithAssumedPanelGamma()
		{
			QDCMTYPES.ItemUserPickGamma item = null;
			QDCMTYPES.UserPickGamma gamma;
			string aDrivePath;
			uint ditherStrength;
			string szGDrivePath;
			string szBDrivePath;
			ushort[] valsR;
			ushort[] valsG;
			ushort[] valsB;
			szBDrivePath = null;
			szGDrivePath = null;
			aDrivePath = null;
			valsB = null;
			valsG = null;
			valsR = null;
			item = ((QDCMTYPES.ItemUserPickGamma)(((this.__userPickAssumedPanelGammaItem != null)) ? (this.__userPickAssumedPanelGammaItem) : (new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7))));
			gamma = item.GetUserPickGamma();
			aDrivePath = item.GetExtensionFileGamma();
			szGDrivePath = item.GetExtensionFileGammaG();
			szBDrivePath = item.GetExtensionFileGammaB();
			switch (gamma)
			{
				// USER_PICK_GAMMA_UNKNOWN marks an extension loaded from files; its three paths are uploaded as
				// they are.
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN:
				{
					if (aDrivePath != null)
					{
						UploadGlobalGCLUTFromFile(aDrivePath, szGDrivePath, szBDrivePath, __gcRounding);
					}
					else
					{
						// Debug.Assert is active because DEBUG is defined at the top of the file;
						// the error is logged in either case.
						Debug.Assert(false);
						LOG.Error("Panel GC Service", "Unknown Panel Gamma");
					}
					break;
				}
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_CORRECTION:
				{
					UpdateRegistersWithCorrectionPanelGamma();
					break;
				}
				default:
				{
					valsR = null;
					valsG = null;
					valsB = null;
					ditherStrength = 8;
					// A 257-entry IGC LUT uses the overload that takes the dither strength. In
					// both cases one table array is shared by all three channels.
					if (GetIGCLUTSize() == LANROREX.IGCLUTs.IGCLUT_SIZE_257)
					{
						valsB = new LANROREX.GCLUTs().GetGCLUTEntriesFor(gamma, __gcRounding, ditherStrength);
						valsG = valsB;
						valsR = valsB;
					}
					else
					{
						valsB = new LANROREX.GCLUTs().GetGCLUTEntriesFor(gamma, __gcRounding);
						valsG = valsB;
						valsR = valsB;
					}
					UploadGlobalGCLUTFromArray(valsR, valsG, valsB, __gcRounding, ditherStrength);
					break;
				}
			}
		}

		private void UpdateRegistersWithCorrectionPanelGamma()
		{
			string blueGamma = null;
			string greenGamma = null;
			string pathFileRed = null;
			string displayFolder = null;
			string subpath = null;
			string gammaName = null;
			string coreName = null;
			gammaName = null;
			subpath = null;
			displayFolder = null;
			pathFileRed = null;
			greenGamma = null;
			blueGamma = null;
			// -1, the start value, means nothing is picked, so nothing is uploaded.
			if (__userPickCorrectionPanelGamma >= 0)
			{
				gammaName = __userPickCorrectionPanelGammaItem.ToString();
				// Stripping PrefixGamma undoes the name FreedrawSaveAsCorrection builds, giving
				// back the core its channel files were written under.
				coreName = gammaName.Replace(LANROREX.FileNameBldr.PrefixGamma(), "");
				subpath = LANROREX.PathBldr.GammaSubfolderPath(GetCorrection());
				displayFolder = GetDeviceFolder();
				pathFileRed = LANROREX.PathFileBldr.GammaPathFileFromCore(displayFolder + subpath, coreName, QDCMTYPES.ColorChannel.RED);
				greenGamma = LANROREX.PathFileBldr.GammaPathFileFromCore(displayFolder + subpath, coreName, QDCMTYPES.ColorChannel.GREEN);
				blueGamma = LANROREX.PathFileBldr.GammaPathFileFromCore(displayFolder + subpath, coreName, QDCMTYPES.ColorChannel.BLUE);
				// All three channel files must exist; otherwise the paths are logged and the
				// registers are left unchanged.
				if (!System.IO.File.Exists(pathFileRed) || !System.IO.File.Exists(greenGamma) || !System.IO.File.Exists(blueGamma)) {
					LOG.Error("Panel GC Service", "Can't use " + gammaName + "\n\nOne or more of the following files is missing:\n\n" + pathFileRed + "\n\n" + greenGamma + "\n\n" + blueGamma);
				}
				else {
					UploadGlobalGCLUTFromFile(pathFileRed, greenGamma, blueGamma, __gcRounding);
				}
			}
		}

		private void UpdatePanelGammaAdjustment()
		{
			// Categories other than these two upload nothing.
			if (QDCMTYPES.CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == __correctionsModeCategory)
			{
				UpdateRegistersWithAssumedPanelGamma();
			}
			else if (QDCMTYPES.CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled == __correctionsModeCategory)
			{
				UpdateRegistersWithCorrectionPanelGamma();
			}
		}

		private void SetPanelGammaCorrectionsModeCategory(QDCMTYPES.CorrectionsModeCategoryForPanelGamma correctionsModeCategory)
		{
			switch (correctionsModeCategory)
			{
				case QDCMTYPES.CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled:
				case QDCMTYPES.CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled:
				{
					// Switching category rebuilds the list but leaves the stored picks and indexes
					// as they were.
					__correctionsModeCategory = correctionsModeCategory;
					if (__correctionsModeCategory == QDCMTYPES.CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled)
					{
						RefreshListWithAssumedPanelGammas();
					}
					else
					{
						RefreshListWithCorrectionsPanelGammas();
					}
					break;
				}
				default:
				{
					Debug.Assert(false, "SetPanelGammaCorrectionsModeCategory: Coding Error, unknown/unexpected corrections mode category");
					break;
				}
			}
		}

		private string GetDeviceFolder()
		{
			string workingFolder;
			Intent deviceIntent = null;
			workingFolder = null;
			deviceIntent = new Intent();
			deviceIntent.Action = "GET_WORKSPACE";
			deviceIntent.Run();
			workingFolder = deviceIntent.GetData("workspace") as string;
			// A missing workspace becomes an empty string before
			// LANROREX.PathBldr.DisplayFolderFrom builds the display folder from it.
			if (workingFolder == null
			) {
				workingFolder = "";
			}
			string df = LANROREX.PathBldr.DisplayFolderFrom(workingFolder, 0);
			return df;
		}

		private QDCMTYPES.Correction GetCorrection()
		{
			Intent getCorr = null;
			getCorr = new Intent();
			getCorr.Action = ("GET_CURRENT_CORRECTION");
			getCorr.Run();
			// The unboxing cast needs the GET_CURRENT_CORRECTION handler to set correction_enum to
			// a Correction value; a missing value throws.
			QDCMTYPES.Correction corr = (QDCMTYPES.Correction)getCorr.GetData("correction_enum");
			QDCMTYPES.Correction crawBits = corr;
			return crawBits;
		}

		private uint GetIGCLUTSize()
		{
			Intent deviceIntent = null;
			uint corr;
			string type = null;
			// IGCLUT_SIZE_256 is kept unless the device reports the type API. In that case its
			// igc_lut_size, stored as an int, is used instead.
			corr = LANROREX.IGCLUTs.IGCLUT_SIZE_256;
			deviceIntent = new Intent("GET_DEVICE_INFO");
			deviceIntent.Run();
			type = deviceIntent.GetData("type") as string;
			if (type == "API"
			) {
				corr = (uint)(int)deviceIntent.GetData("igc_lut_size");
			}
			uint igcLUTSize = corr;
			return igcLUTSize;
		}

		/// <summary>
		/// Sends the three channel arrays, with rounding and dither strength, to the SET_GC_LUT
		/// handler. Callers may pass the same array for all three channels.
		/// </summary>
		private void UploadGlobalGCLUTFromArray(ushort[] valsR, ushort[] valsG, ushort[] valsB, QDCMTYPES.GC_ROUNDING rounding, uint ditherStrength)
		{
			Intent intent = null;
			intent = new Intent();
			intent.Action = ("SET_GC_LUT");
			intent.SetData("valsR", valsR);
			intent.SetData("valsG", valsG);
			intent.SetData("valsB", valsB);
			intent.SetData("rounding", rounding);
			intent.SetData("ditherStrength", ditherStrength);
			intent.Run();
		}

		/// <summary>
		/// The file variant of the upload: SET_GC_LUT_FILE receives three paths and the rounding,
		/// but no dither strength.
		/// </summary>
		private void UploadGlobalGCLUTFromFile(string fileR, string fileG, string fileB, QDCMTYPES.GC_ROUNDING rounding)
		{
			Intent intent = null;
			intent = new Intent();
			intent.Action = ("SET_GC_LUT_FILE");
			intent.SetData("fileR", fileR);
			intent.SetData("fileG", fileG);
			intent.SetData("fileB", fileB);
			intent.SetData("rounding", rounding);
			intent.Run();
		}
	}
}
