/*
 * Holds one RGB color as unsigned 16-bit components, together with the bit depth they are
 * expressed in (8 or 10). The depth-taking constructors assert that depth, and the other two
 * constructors fix it at 8.
 */
namespace QDCMTYPES
{
	public class ColorRGB
    {
        public static ColorRGB BLACK_8BIT() { return new ColorRGB(); }

        public static ColorRGB WHITE_8BIT() { return new ColorRGB((ushort)255, (ushort)255, (ushort)255); }
	    
		public ushort bitDepth; // 8 or 10
		public ushort R;
		public ushort G;
		public ushort B;

		//none-zero
		public ColorRGB(ushort bitDepth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool defaultBlack)
		{
			// Full scale depends on depth: white is 255 per channel at 8 bits and 1023 (2^10 - 1)
			// at 10 bits. Any depth other than 8 takes the 10-bit branch.
			this.bitDepth = bitDepth;

            System.Diagnostics.Debug.Assert(bitDepth == 8 || bitDepth == 10, "Invalid bit depth");

			if (defaultBlack)
			{
				this.B = 0;
				this.G = 0;
				this.R = 0;
			}
			else
			{
				if (bitDepth == 8)
				{
					this.B = 255;
					this.G = 255;
					this.R = 255;
				}
				else //bitDepth is 10
				{
					this.B = 1023;
					this.G = 1023;
					this.R = 1023;
				}
			}
		}

		//none-zero
		public ColorRGB(ushort bitDepth)
		{
			// Always produces black at the given depth.
			this.bitDepth = bitDepth;
			this.R = 0;
			this.G = 0;
			this.B = 0;

            System.Diagnostics.Debug.Assert(bitDepth == 8 || bitDepth == 10, "Invalid bit depth");
        }


        //none-zero
        public ColorRGB(ushort valR, ushort valG, ushort valB, ushort bitDepth //none-zero
		)
		{
			this.bitDepth = bitDepth;
			this.R = valR;
			this.G = valG;
			this.B = valB;
            System.Diagnostics.Debug.Assert(bitDepth == 8 || bitDepth == 10, "Invalid bit depth");
        }

		//for bitDepth=8
		public ColorRGB(ushort valR, ushort valG, ushort valB
    )
		{
			// The depth is fixed at 8 without an assertion, and the component values are stored as
			// given.
			this.bitDepth = 8;
			this.R = valR;
			this.G = valG;
			this.B = valB;
		}

		//for bitDepth=8
		public ColorRGB()
		{
			this.bitDepth = 8;
			this.R = 0;
			this.G = 0;
			this.B = 0;

		}
	}
}
