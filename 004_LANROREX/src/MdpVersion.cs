/*
 * Holds a display-processor version as a generation plus major and minor numbers, built from
 * explicit values, from a TargetInformation record or from three strings. Each equality helper
 * compares one field, and HasSameSwInterfaceAs needs all three to match.
 * GetMarketingNameFromMdpVersion runs that check against a fixed chain of MDP5 versions and
 * returns the first matching name. ToString renders the version as dotted text.
 */
namespace LANROREX
{
	using QDCMTYPES;

	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	public class MdpVersion
	{
		public Generation generation;

		public uint majorVersion;

		public uint minorVersion;

		public MdpVersion(Generation gen)
		{
			this.generation = gen;
			this.majorVersion = 0U;
			this.minorVersion = 0U;
		}

		public MdpVersion(Generation gen, uint majorVers, uint minorVers)
		{
			this.generation = gen;
			this.majorVersion = majorVers;
			this.minorVersion = minorVers;
		}

		/// <summary>
		/// Major 1 maps to MDP5, 3 to MDP3 and 4 to MDP4. Any other major, such as 2 or 5, leaves
		/// generation at the default value of Generation, since no case assigns it.
		/// </summary>
		public MdpVersion(TargetInformation targetInfo)
		{
			this.majorVersion = targetInfo.mdpMajorVersion;
			this.minorVersion = targetInfo.mdpMinorVersion;
			switch (this.majorVersion)
			{
				case 1U:
					this.generation = Generation.MDP5;
					break;
				case 3U:
					this.generation = Generation.MDP3;
					break;
				case 4U:
					this.generation = Generation.MDP4;
					break;
			}
		}

		/// <summary>
		/// The generation text must be exactly "MDP3", "MDP4" or "MDP5", case included. Anything
		/// else leaves MDP_INVALID, but the two numbers are still parsed.
		/// </summary>
		public MdpVersion(string strGen, string strMajorVers, string strMinorVers)
		{
			this.generation = Generation.MDP_INVALID;
			if (strGen == "MDP3")
			{
				this.generation = Generation.MDP3;
			}
			else if (strGen == "MDP4")
			{
				this.generation = Generation.MDP4;
			}
			else if (strGen == "MDP5")
			{
				this.generation = Generation.MDP5;
			}
			// Convert.ToUInt32 returns 0 for a null string, throws FormatException for non-numeric
			// text and throws OverflowException for negative or too-large values, so one bad
			// number string fails the whole constructor.
			this.majorVersion = Convert.ToUInt32(strMajorVers);
			this.minorVersion = Convert.ToUInt32(strMinorVers);
		}

		/// <summary>
		/// MarshalAs U1 makes the bool cross into native code as a single byte; the same applies to
		/// the other comparison helpers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasEqualGenerationAs(MdpVersion other)
		{
			return (this.generation == other.generation);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasEqualMajorAs(MdpVersion other)
		{
			return (this.majorVersion == other.majorVersion);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasEqualMinorAs(MdpVersion other)
		{
			return (this.minorVersion == other.minorVersion);
		}

		/// <summary>
		/// True only when generation, major and minor all match. A null other throws
		/// NullReferenceException here, as it does in the three single-field helpers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasSameSwInterfaceAs(MdpVersion other)
		{
			if (((this.generation == other.generation) && (this.majorVersion == other.majorVersion)) && (this.minorVersion == other.minorVersion))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Unpacks the object into the three-value overload; a null mdpVersion throws here.
		/// </summary>
		public static string GetMarketingNameFromMdpVersion(MdpVersion mdpVersion)
		{
			return GetMarketingNameFromMdpVersion(mdpVersion.generation, mdpVersion.majorVersion, mdpVersion.minorVersion);
		}

		/// <summary>
		/// Checks the version against each MDP5 entry in order and keeps the first hit. The chain
		/// tests minors out of numeric order (1.2 before 1.1, 1.16 before 1.15), but every tested
		/// pair is distinct, so the order does not change the result.
		/// </summary>
		public static string GetMarketingNameFromMdpVersion(Generation mdpGeneration, uint mdpMajorVersion, uint mdpMinorVersion)
		{
			// Stays null for any generation other than MDP5 and for any MDP5 pair not in the
			// chain, such as 1.4 or 1.13, so callers must handle null.
			string marketingName = null;
			if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 0)))
			{
				marketingName = "MDP560";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 2)))
			{
				marketingName = "MDP561";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 1)))
			{
				marketingName = "MDP520";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 3)))
			{
				marketingName = "MDP580";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 6)))
			{
				marketingName = "MDP510";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 8)))
			{
				marketingName = "MDP545";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 5)))
			{
				// Two minors share a name here: 1.5 and 1.9 both give "MDP570", and likewise 1.12
				// and 1.14 both give "MDP515".
				marketingName = "MDP570";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 9)))
			{
				marketingName = "MDP570";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 10)))
			{
				marketingName = "MDP565";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 11)))
			{
				marketingName = "MDP550";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 12)))
			{
				marketingName = "MDP515";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 7)))
			{
				marketingName = "MDP590";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 14)))
			{
				marketingName = "MDP515";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 0x10)))
			{
				marketingName = "MDP516";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 1, 15)))
			{
				marketingName = "MDP512";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 3, 0)))
			{
				marketingName = "SDE690";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 3, 2)))
			{
				marketingName = "DPU675";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 3, 3)))
			{
				marketingName = "DPU664";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 4, 0)))
			{
				marketingName = "SDE795";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 4, 1)))
			{
				marketingName = "SDE785";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 5, 0)))
			{
				marketingName = "DPU895";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 5, 2)))
			{
				marketingName = "DPU885";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 5, 3)))
			{
				marketingName = "DPU861";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 5, 4)))
			{
				marketingName = "DPU851";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 6, 0)))
			{
				marketingName = "DPU995";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 6, 1)))
			{
				marketingName = "DPU985";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 6, 2)))
			{
				marketingName = "DPU965";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 6, 3)))
			{
				marketingName = "DPU921";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 6, 4)))
			{
				marketingName = "DPU951";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 6, 5)))
			{
				marketingName = "DPU920";
			}
			else if (new MdpVersion(mdpGeneration, mdpMajorVersion, mdpMinorVersion).HasSameSwInterfaceAs(new MdpVersion(Generation.MDP5, 7, 0)))
			{
				marketingName = "DPU1095";
			}
			return marketingName;
		}

		/// <summary>
		/// For MDP5 major 1 minor 3 this returns "MDP5.1.3". Alignment 0 adds no padding, and the
		/// "s" specifier has no effect on a string argument.
		/// </summary>
		public override string ToString()
		{
			string generationString;
			if (this.generation == Generation.MDP5)
			{
				generationString = "MDP5";
			}
			else if (this.generation == Generation.MDP3)
			{
				generationString = "MDP3";
			}
			else if (this.generation == Generation.MDP4)
			{
				generationString = "MDP4";
			}
			else
			{
				generationString = "Unsupported";
				// An unknown generation, such as MDP_INVALID from the string constructor, triggers
				// DBG.Assert, which prints and calls Module1.Crash. Only if that returns does the
				// text start with "Unsupported".
				DBG.Assert(false);
			}
			return string.Format("{0,0:s}.{1,0:D}.{2,0:D}", generationString, this.majorVersion, this.minorVersion);
		}
	}
}
