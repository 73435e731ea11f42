/*
 * Turns named dither requests into hardware-level intents. RegisterHandlers routes each listed
 * action to HandleIntent, and RegisterDataTypes describes the fields each action carries.
 * HandleIntent reads the typed fields from the incoming intent and passes them to one of the
 * private forwarding methods. That method sends them as a new Intent under a different action name
 * and runs it. HandleIntent then writes a "response" string back onto the incoming intent. The
 * default-matrix request is answered locally from a fixed 16-value table, and the class keeps no
 * per-request state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;

namespace QdcmService
{
	public class Dither_Service : Service, IDisposable
	{
		public Dither_Service()
		{
			// The display name lives on the Service base; the "[Dither Service]" tag in response
			// strings is built separately in HandleIntent, so changing one does not change the
			// other.
			base.Name = "Dither Service";
		}

		private void ReleaseManagedResources()
		{
		}

		protected override void RegisterHandlers()
		{
            // Every action goes to the same HandleIntent, which picks its branch by comparing the
            // action name without regard to case.
            SetIntentHandler("SET_PA_DITHER_DEFAULT_ADJUSTMENTS", HandleIntent);
			SetIntentHandler("ENABLE_DITHER_PA_HW", HandleIntent);
			SetIntentHandler("ENABLE_DITHER_HW", HandleIntent);
            SetIntentHandler("UPDATE_PA_DITHER", HandleIntent);
            SetIntentHandler("UPDATE_DITHER", HandleIntent);
            SetIntentHandler("GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS", HandleIntent);
        }

		protected override void RegisterDataTypes()
		{
            // Each call records one field name and its description, so an action with several
            // fields takes one call per field; UPDATE_DITHER has seven. These names are the keys
            // HandleIntent reads with GetData.
            SetDataType("ENABLE_DITHER_PA_HW", new string[]
			{
				"enable",
				"enable dither PA in HW"
			});
            SetDataType("ENABLE_DITHER_HW", new string[]
			{
				"enable",
				"enable dither in HW"
			});
			SetDataType("UPDATE_PA_DITHER", new string[]
			{
				"strength",
				"strength param for update PA dither in HW"
			});
			SetDataType("UPDATE_PA_DITHER", new string[]
			{
				"offset",
				"offset param for update PA dither in HW"
			});
			SetDataType("UPDATE_PA_DITHER", new string[]
			{
				"matrix",
				"array of elements for PA dither"
			});
			SetDataType("UPDATE_DITHER", new string[]
			{
				"enable",
				"enable dither in HW"
			});
			SetDataType("UPDATE_DITHER", new string[]
			{
				"red",
				"red strength dither"
			});
			SetDataType("UPDATE_DITHER", new string[]
			{
				"green",
				"green strength dither"
			});
			SetDataType("UPDATE_DITHER", new string[]
			{
				"blue",
				"blue strength dither"
			});
			SetDataType("UPDATE_DITHER", new string[]
			{
				"temporal_enable",
				"temporal enable (Mode in UI)"
			});
			SetDataType("UPDATE_DITHER", new string[]
			{
				"matrix",
				"array of elements for dither"
			});
			SetDataType("UPDATE_DITHER", new string[]
			{
				"dither_mode",
				"dither mode - color interleave or luma"
			});
			SetDataType("GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS", new string[]
			{
				"elements",
				"List with elements for dither"
			});
		}


		/// <summary>
		/// Holds the values 0 to 15, each exactly once, as the default 4x4 pattern; a new array is
		/// built on every call, so a caller may modify it freely.
		/// </summary>
		private uint[] CreateDefault4x4DITHERMatrixElementsArray()
		{
            uint[] result = null;
            result = new uint[]
			{
                15u,
                7u,
                13u,
                5u,
                3u,
                11u,
                1u,
                9u,
                12u,
                4u,
                14u,
                6u,
                0u,
                8u,
                2u,
                10u
			};
			return result;
		}

		/// <summary>
		/// Wraps the default array in a List&lt;uint&gt;, the form returned under "elements".
		/// </summary>
		private List<uint> CreateDefault4x4DITHERMatrixElements()
		{
			List<uint> result = null;
            result = new List<uint>(CreateDefault4x4DITHERMatrixElementsArray());
			return result;
		}

		private DITHERCONFIG CreateDisabledDITHERCONFIG()
		{
            DITHERCONFIG result = new DITHERCONFIG(false, 8u, 8u, 8u, 0u, DITHER_MODE.DYNAMIC_DITHER_NORMAL);
			return result;
		}

		/// <summary>
		/// On an Error status only "Error" is printed to the console; nothing is thrown or
		/// returned, so HandleIntent still sets its response. The other forwarding methods behave
		/// the same way.
		/// </summary>
		private void EnableDither([MarshalAs(UnmanagedType.U1)] bool enable)
		{
			Intent intent = null;
            intent = new Intent();
			intent.Action = "ENABLE_DITHER";
			intent.SetData("enable", enable);
			intent.Run();
			if (intent.Status == IntentStatus.Error)
			{
				Console.WriteLine("Error");
			}
		}

		private void EnableDitherPA([MarshalAs(UnmanagedType.U1)] bool enable)
		{
			Intent intent = null;
            intent = new Intent();
            intent.Action = "ENABLE_PA_DITHER";
			intent.SetData("enable", enable);
			intent.Run();
			if (intent.Status == IntentStatus.Error)
			{
				Console.WriteLine("Error");
			}
		}


        /// <summary>
        /// The matrix is forwarded as received, which is null when the incoming intent held no
        /// uint[].
        /// </summary>
        private void UpdateDitherPA(uint strength, uint offset, uint[] matrix)
        {
            Intent intent = null;
            intent = new Intent();
            intent.Action = "SET_PA_DITHER";
            intent.SetData("strength", strength);
            intent.SetData("offset", offset);
            intent.SetData("matrix", matrix);
            intent.Run();
            if (intent.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
            }
        }

        /// <summary>
        /// Forwards all seven UPDATE_DITHER fields under the keys they arrived with, but sends them
        /// under the action SET_DITHER.
        /// </summary>
        private void UpdateDither([MarshalAs(UnmanagedType.U1)] bool enable, uint red, uint green, uint blue, uint temporalEnable, uint[] matrix, DITHER_MODE ditherMode)
        {
            Intent intent = null;
            intent = new Intent();
            intent.Action = "SET_DITHER";
            intent.SetData("enable", enable);
            intent.SetData("red", red);
            intent.SetData("green", green);
            intent.SetData("blue", blue);
            intent.SetData("temporal_enable", temporalEnable);
            intent.SetData("matrix", matrix);
            intent.SetData("dither_mode", ditherMode);
            intent.Run();
            if (intent.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
            }
        }


		private void HandleIntent(Intent intent)
		{
			string action = null;
			string response = null;
            uint[] matrix = null;
			List<uint> elements = null;

            // A null intent is ignored, since there is no object to write a response onto.
            if (intent == null)
			{
				return;
			}
			action = intent.Action;
            // Because the comparison ignores case, "update_dither" takes the same branch as
            // "UPDATE_DITHER".
            if (action.Equals("ENABLE_DITHER_PA_HW", StringComparison.InvariantCultureIgnoreCase))
			{
				response = "[Dither Service] RECV:" + action;
				// The (bool) unboxing cast throws if "enable" holds null or a value of any other
				// type.
				bool enable = (bool)intent.GetData("enable");
				EnableDitherPA(enable);
				// The response is set after the forwarded intent has run, whether or not that
				// intent reported an error.
				intent.SetData("response", response);
			}
			else if (action.Equals("ENABLE_DITHER_HW", StringComparison.InvariantCultureIgnoreCase))
			{
				response = "[Dither Service] RECV:" + action;
				bool enable = (bool)intent.GetData("enable");
				EnableDither(enable);
				intent.SetData("response", response);
			}
            else if (action.Equals("UPDATE_PA_DITHER", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[Dither Service] RECV:" + action;
                // Unboxing needs the exact type: a boxed int stored under "strength" throws
                // InvalidCastException rather than being converted.
                uint strength = (uint)intent.GetData("strength");
                uint offset = (uint)intent.GetData("offset");
                // "as" yields null for anything other than a uint[], including the List<uint> that
                // the default-matrix action returns, so that list sent back unchanged arrives here
                // as null.
                matrix = (intent.GetData("matrix") as uint[]);
                UpdateDitherPA(strength, offset, matrix);
                intent.SetData("response", response);
			}
			else if (action.Equals("UPDATE_DITHER", StringComparison.InvariantCultureIgnoreCase))
			{
				response = "[Dither Service] RECV:" + action;
				bool enable = (bool)intent.GetData("enable");
				uint red = (uint)intent.GetData("red");
				uint green = (uint)intent.GetData("green");
				uint blue = (uint)intent.GetData("blue");
				uint temporalEnable = (uint)intent.GetData("temporal_enable");
				matrix = (intent.GetData("matrix") as uint[]);
				// Unboxing to the enum accepts a boxed DITHER_MODE or a boxed value of its
				// underlying type.
				DITHER_MODE ditherMode = (DITHER_MODE)intent.GetData("dither_mode");
				UpdateDither(enable, red, green, blue, temporalEnable, matrix, ditherMode);
				intent.SetData("response", response);
			}
			else if (action.Equals("GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS", StringComparison.InvariantCultureIgnoreCase))
			{
				response = "[Dither Service] RECV:" + action;
				// A fresh list is built for each request, so one caller altering it does not
				// affect the next.
				elements = CreateDefault4x4DITHERMatrixElements();
				intent.SetData("elements", elements);
				intent.SetData("response", response);
			}
		}

		/// <summary>
		/// Dispose() passes true; a call with false skips the managed cleanup.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseManagedResources();
			}
		}

		/// <summary>
		/// Runs managed cleanup through Dispose(true) and then suppresses finalization. Because
		/// this override is sealed, subclasses change disposal by overriding Dispose(bool) instead.
		/// </summary>
		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
