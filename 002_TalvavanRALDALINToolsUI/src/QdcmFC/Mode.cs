/*
 * Serves display-mode requests by reading fields from each intent and passing them to overridable
 * operations. Save and rename reject empty names or negative IDs with an "error" entry and Error
 * status before any operation runs. The default operations act on the device's selected display
 * through a mode manager built fresh on each call, so no manager state lasts between requests.
 * Deletion instead removes the mode's folder from disk. Save and rename get numeric codes back,
 * which HandleModeError turns into user text.
 */
using System.Collections.Generic;
using System.IO;
using LANROREX;
using QDCMTYPES;

using Talvavan.RALDALIN.Tools.Framework;


namespace Talvavan.RALDALIN.Tools.UI.QdcmFC
{
	/// <summary>
	/// Sub-block that routes display-mode intents (list, save, rename, delete, load, write to
	/// target) to virtual operations on the core's mode manager.
	/// </summary>
	internal class Mode : SubBlock
	{
		public Mode()
		{
			base.Name = "Mode";
		}

		protected override void RegisterHandlers()
		{
			SetIntentHandler("GET_MODE_LIST", HandleModeList);
			SetFCIntentHandler("MODE_SAVE", HandleModeSave);
			SetIntentHandler("MODE_DELETE", HandleModeDelete);
			SetIntentHandler("MODE_RENAME", HandleModeUpdate);
			SetFCIntentHandler("MODE_LOAD", HandleModeLoad);
			SetFCIntentHandler("MODE_SAVE_TO_TARGET", HandleSaveToTarget);
		}

		protected override void RegisterDataTypes()
		{
			// Describes the save fields as alternating name and description strings. render_intent
			// and allow_merge are read in HandleModeSave but are not described here.
			SetDataType("MODE_SAVE", new string[] { "name", "string - name of the mode.",  "id", "integer - ID of the mode."});
		}

		private void HandleModeList(Intent intent)
		{
			if (null == intent)
				return;

			// Stores whatever GetModeList returns under "list", including null when no device is
			// present.
			List<string> data = GetModeList();
			intent.SetData("list", data);
		}

		private void HandleModeSave(Intent intent)
		{
			if (null == intent)
				return;

			string name = intent.GetData<string>("name", string.Empty);
			string render_intent = intent.GetData<string>("render_intent", "Standard");
			bool allow_merge = intent.GetData<bool>("allow_merge", true);
			// A default of -1 makes a missing id fail the check below, so callers must send one.
			int id = intent.GetData<int>("id", -1);

			if (string.Empty == name)
			{
				intent.SetData("error", "Empty Name");
				intent.Status = IntentStatus.Error;
				return;
			}
			if (id < 0)
			{
				intent.SetData("error", "Invalid ID");
				intent.Status = IntentStatus.Error;
				return;
			}

			uint error = SaveMode(name, id, render_intent, allow_merge);

			// Any non-zero manager code counts as a failure. HandleModeError adds only the
			// message, not the status.
			if (0 != error)
			{
				intent.Status = IntentStatus.Error;
				HandleModeError(intent, error);
			}
			else
			{
				intent.Status = IntentStatus.Done;
			}
		}

		private void HandleModeDelete(Intent intent)
		{
			if (null == intent)
				return;

			string name = intent.GetData<string>("name", string.Empty);

			if (string.Empty == name)
			{
				intent.SetData("error", "Empty Name");
				intent.Status = IntentStatus.Error;
				return;
			}

			DeleteMode(name);
		}

		private void HandleModeUpdate(Intent intent)
		{
			if (null == intent)
				return;

			string old_name = intent.GetData<string>("old_name", string.Empty);
			if (string.Empty == old_name)
			{
				intent.SetData("error", "Empty Name");
				intent.Status = IntentStatus.Error;
				return;
			}

			string new_name = intent.GetData<string>("new_name", string.Empty);
			if (string.Empty == new_name)
			{
				intent.SetData("error", "Empty Name");
				intent.Status = IntentStatus.Error;
				return;
			}

			string render_intent = intent.GetData<string>("render_intent", "standard");
			bool allow_merge = intent.GetData<bool>("allow_merge", true);
			int id = intent.GetData<int>("id", -1);
			if (id < 0)
			{
				intent.SetData("error", "Invalid ID");
				intent.Status = IntentStatus.Error;
				return;
			}

			// With no device, RenameMode returns 1, which HandleModeError reports as the generic
			// "Unable to save this mode." text.
			uint error = RenameMode(old_name, new_name, render_intent, id, allow_merge);

			if (0 != error)
			{
				intent.Status = IntentStatus.Error;
				HandleModeError(intent, error);
			}
			else
			{
				intent.Status = IntentStatus.Done;
			}
		}

		protected virtual void HandleModeError(Intent intent, uint error)
		{
			string message = string.Empty;

			// Codes 4 and 5 get specific prompts and 0 leaves an empty message. Any other code,
			// such as 1, falls to the generic text. The "error" entry is written in every case.
			switch (error)
			{
				case 4:	// QMODE_STATUS_FAIL_NAME_EXISTS
					message = "Mode exists. Please enter a new mode name";
					break;
				case 5: // QMODE_STATUS_FAIL_ID_EXISTS
					message = "ID is in use. Please enter a new ID";
					break;
				case 0:	// QMODE_STATUS_SUCCESS
					break;
				default:
					message = "Unable to save this mode.";
					break;
			}
			intent.SetData("error", message);
		}

		private void HandleModeLoad(Intent intent)
		{
			if (null == intent)
				return;

			string name = intent.GetData<string>("name", string.Empty);

			if (string.Empty == name)
			{
				intent.SetData("error", "Empty Name");
				intent.Status = IntentStatus.Error;
				return;
			}

			LoadMode(name);
		}

		private void HandleSaveToTarget(Intent intent)
		{
			if (null == intent)
				return;

			// The value must be a List<string>. Any other type yields null here and gets the same
			// "No Data" error as a missing list.
			List<string> list = intent.GetData("list") as List<string>;
			int _default = intent.GetData<int>("default", 0);

			if (null == list)
			{
				intent.SetData("error", "No Data");
				intent.Status = IntentStatus.Error;
				return;
			}

			SaveToTarget(list, _default);
		}

		/// <summary>
		/// The modes of the selected display in the workspace, through the core's mode manager:
		/// "name,intent,isMerge" each; null while no device is connected.
		/// </summary>
		protected virtual List<string> GetModeList()
		{
			if (mDevice == null)
				return null;
			return Manager().GetModeList(mDevice.SelectedDisplayID);
		}

		/// <summary>
		/// Saves what the display holds now as a mode, described by the applied correction. The
		/// core keeps no mode ID, so only the name names it.
		/// </summary>
		protected virtual uint SaveMode(string name, int id, string render_intent, bool allow_merge)
		{
			// The applied correction is read from the app context as text, defaulting to "None".
			// Text that maps to unknown falls back to Correction.DEFAULT.
			Correction correction = StringToCorrectionMapper.MapToCorrection(AppContext.Get().GetItem("correction", "None"));
			if (correction == Correction.unknown)
				correction = Correction.DEFAULT;
			return Manager().SaveMode(mDevice.SelectedDisplayID, name, new DisplayModeDescr(correction, render_intent, allow_merge));
		}

		protected virtual void LoadMode(string name)
		{
			Manager().LoadMode(mDevice.SelectedDisplayID, name);
		}

		protected virtual uint RenameMode(string old_name, string new_name, string render_intent, int id, bool allow_merge)
		{
			if (mDevice == null)
				return 1;
			return Manager().RenameMode(mDevice.SelectedDisplayID, old_name, new_name, render_intent, allow_merge);
		}

		/// <summary>
		/// Removes the mode's folder (the core keeps a mode in "Modes\&lt;name&gt;" of the display
		/// folder).
		/// </summary>
		protected virtual void DeleteMode(string name)
		{
			if (mDevice == null)
				return;
			// The display ID is narrowed to ushort for the path builder, and the name is appended
			// as given. The recursive delete removes the folder with all its contents, and a
			// missing folder is skipped.
			string folder = PathBldr.DisplayFolderFrom(AppContext.GetWorkSpace(), (ushort)mDevice.SelectedDisplayID) + "\\Modes\\" + name;
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		/// <summary>
		/// Writes the listed modes to the device, the one at index first (the device's default).
		/// </summary>
		protected virtual void SaveToTarget(List<string> list, int index)
		{
			// Works on a copy, so the caller's list is unchanged. Example: [A, B, C] with index 2
			// inserts C at the front, giving [C, A, B, C], then removes index 3, giving [C, A, B].
			// An index of 0 or out of range keeps the order.
			List<string> modes = new List<string>(list);
			if (index > 0 && index < modes.Count)
			{
				modes.Insert(0, modes[index]);
				modes.RemoveAt(index + 1);
			}
			Manager().SaveModesToDevice(mDevice.SelectedDisplayID, modes);
		}

		private ApiModeManager Manager()
		{
			// A new manager per call means each operation sees the current device and workspace.
			// It also needs mDevice to be non-null.
			return new ApiModeManager(mDevice.MDP, AppContext.GetWorkSpace());
		}
	}
}
