/*
 * Declares ten feature switches. Each pairs an Enable member, which takes a display list and a
 * bool, with an IsEnabled member that answers for a single display id. Because the setter fans out
 * over a list while the query is per display, checking a change made to several displays takes one
 * IsEnabled call per id. IApiDevice and IApiMDP both inherit this contract.
 */
using System.Collections.Generic;

namespace LANROREX
{
	public interface IEnablerOfGlobalOPMODE
	{
		void EnableGlobalDITHER(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalDITHER(uint displayId);

		void EnableGlobalPA_DITHER(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalPA_DITHER(uint displayId);

		void EnableGlobalGCLUT(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalGCLUT(uint displayId);

		void EnableGlobalPCC(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalPCC(uint displayId);

		void EnableGlobalIGC(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalIGC(uint displayId);

		void EnableGlobalGAMUTMAP(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalGAMUTMAP(uint displayId);

		void EnableGlobalPA_MEM_PROTECT(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalPA_MEM_PROTECT(uint displayId);

		void EnableGlobalPA_MEM_COL(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalPA_MEM_COL(uint displayId);

		void EnableGlobalPA_SIX_ZONE(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalPA_SIX_ZONE(uint displayId);

		void EnableGlobalPA(List<uint> displayIds, bool enable);

		bool IsEnabledGlobalPA(uint displayId);
	}
}
