/*
 * Describes a two-color fill: a foreground color drawn over a background color with a foreground
 * coverage ratio, plus an on-pixel ratio that is marked by maintainOnPixelRatio and otherwise
 * holds OPR_OFF. Each constructor fills in a color the caller leaves out, using a white foreground
 * or a black background at the bit depth of the color that was given. Supplied ColorRGB objects
 * are stored by reference, so setForeColor changes an object the caller may still hold.
 */
namespace QDCMTYPES
{
    public class ColorPattern
    {
        public double coverageRatio;

        public bool maintainOnPixelRatio;

        public double onPixelRatio;
        public ColorRGB foreColor;

		public ColorRGB backColor;
        /// <summary>
        /// Both colors are 8-bit black at coverage 1, because the single-color constructor adds a
        /// black background at the foreground's depth.
        /// </summary>
        public static ColorPattern SOLID_BLACK_8BIT() { return new ColorPattern(new ColorRGB()); }

        /// <summary>
        /// Gives an 8-bit white foreground at full coverage over an 8-bit black background.
        /// </summary>
        public static ColorPattern SOLID_WHITE_8BIT()
        {
            return new ColorPattern(new ColorRGB((ushort)255, (ushort)255, (ushort)255));
        }
        /// <summary>
        /// Overwrites the components in place and leaves bitDepth unchanged. Because foreColor can
        /// be the caller's own ColorRGB, that object changes too.
        /// </summary>
        public void setForeColor(ushort r, ushort g, ushort b)
        {
            System.Diagnostics.Debug.Assert(this.foreColor != null, "Empty foreColor ptr");
            this.foreColor.R = r;
            this.foreColor.G = g;
            this.foreColor.B = b;
        }

		public static double OPR_OFF = -1; //this -1 value indicates OPR is invalid

		/// <summary>
		/// The foreground is always created here as full-scale white at the background's depth (255
		/// per channel for 8-bit, 1023 for 10-bit). It keeps those values until setForeColor or a
		/// direct field write changes them.
		/// </summary>
		public ColorPattern(double foreColorCoverageRatio,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool maintainOnPixelRatio,
            double onPixelRatio, ColorRGB backgroundColor)
        {
            this.coverageRatio = foreColorCoverageRatio;
            this.maintainOnPixelRatio = maintainOnPixelRatio;
            this.onPixelRatio = onPixelRatio;
            this.backColor = backgroundColor;
            System.Diagnostics.Debug.Assert(backgroundColor != null, "No color data");
            this.foreColor = new ColorRGB(backgroundColor.bitDepth, /*defaultBlack*/false);
        }

        /// <summary>
        /// Either color may be null, but not both. The missing one is built from the other's depth.
        /// For example, a null foreground with a 10-bit background gives a 1023,1023,1023
        /// foreground.
        /// </summary>
        public ColorPattern(ColorRGB foregroundColor, double foreColorCoverageRatio, ColorRGB backgroundColor)
        {
            this.coverageRatio = foreColorCoverageRatio;
            this.maintainOnPixelRatio = false;
            this.onPixelRatio = OPR_OFF; //this -1 value indicates OPR is invalid

			this.foreColor = foregroundColor;
            this.backColor = backgroundColor;
            System.Diagnostics.Debug.Assert(foregroundColor != null || backgroundColor !=null, "No color data");

            // Depths are compared only when both colors are supplied, because a generated color
            // copies the other color's depth and so cannot differ from it.
            if (foregroundColor != null && backgroundColor!=null)
            {
                System.Diagnostics.Debug.Assert(foregroundColor.bitDepth== backgroundColor.bitDepth, "Mismatched bitDepth between foreground color and background color");
            }

            if (this.foreColor == null)
            {
                this.foreColor = new ColorRGB(backgroundColor.bitDepth, /*defaultBlack*/false);
            }

            if (backgroundColor == null)
            {
                this.backColor = new ColorRGB(foregroundColor.bitDepth, /*defaultBlack*/true);
            }
        }

		/// <summary>
		/// maintainOnPixelRatio is forced to true so the given onPixelRatio is kept as active. The
		/// background is black at the foreground's depth.
		/// </summary>
		public ColorPattern(ColorRGB foregroundColor, double foreColorCoverageRatio,
            double onPixelRatio)
        {
            this.coverageRatio = foreColorCoverageRatio;
            this.maintainOnPixelRatio = true;
            this.onPixelRatio = onPixelRatio;
            this.foreColor = foregroundColor;

            System.Diagnostics.Debug.Assert(foregroundColor != null, "No color data");

            this.backColor = new ColorRGB(foregroundColor.bitDepth);
		}

		/// <summary>
		/// Works like the single-color constructor below, except that the coverage ratio is
		/// explicit. The on-pixel ratio stays at OPR_OFF.
		/// </summary>
		public ColorPattern(ColorRGB foregroundColor, double foreColorCoverageRatio)
        {
            this.coverageRatio = foreColorCoverageRatio;
            this.maintainOnPixelRatio = false;
            this.onPixelRatio = OPR_OFF; //this -1 value indicates OPR is invalid


			this.foreColor = foregroundColor;

            System.Diagnostics.Debug.Assert(foregroundColor != null, "No color data");

            this.backColor = new ColorRGB(foregroundColor.bitDepth);
		}

		//defaults to 100% coverage ratio
		public ColorPattern(ColorRGB foregroundColor)
        {
            this.coverageRatio = 1;
            this.maintainOnPixelRatio = false;
            this.onPixelRatio = OPR_OFF; //this -1 value indicates OPR is invalid


			this.foreColor = foregroundColor;
            System.Diagnostics.Debug.Assert(foregroundColor != null, "No color data");

            this.backColor = new ColorRGB(foregroundColor.bitDepth);
        }

		//default constructor
		public ColorPattern()
        {
            this.coverageRatio = 1;
            this.maintainOnPixelRatio = false;
			this.onPixelRatio = OPR_OFF; //this -1 value indicates OPR is invalid


			this.foreColor = new ColorRGB(8, false);
            this.backColor = new ColorRGB(8, true);
        }

        /// <summary>
        /// Here the caller sets both ratio fields directly, so an onPixelRatio passed with
        /// maintainOnPixelRatio false is still stored. Null colors are filled in the same way as in
        /// the two-color constructor.
        /// </summary>
        public ColorPattern(ColorRGB foregroundColor, double foreColorCoverageRatio, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool maintainOnPixelRatio, 
            double onPixelRatio, ColorRGB backgroundColor)		
		{
            this.coverageRatio = foreColorCoverageRatio;
            this.maintainOnPixelRatio = maintainOnPixelRatio;
			this.onPixelRatio = onPixelRatio;
			
			this.foreColor = foregroundColor;
			this.backColor = backgroundColor;
            System.Diagnostics.Debug.Assert(foregroundColor != null || backgroundColor != null, "No color data");

			if (foregroundColor != null && backgroundColor != null)
			{
				System.Diagnostics.Debug.Assert(foregroundColor.bitDepth == backgroundColor.bitDepth, "Mismatched bitDepth between foreground color and background color");
			}

            if (this.foreColor == null)
            {
                this.foreColor = new ColorRGB(backgroundColor.bitDepth, /*defaultBlack*/false);
			}
														
			if (backgroundColor == null)
			{
				this.backColor = new ColorRGB(foregroundColor.bitDepth, /*defaultBlack*/true);
			}	
		}
	}
}
