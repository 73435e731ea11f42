namespace QDCMTYPES
{
    /// <summary>
    /// A polynomial colour correction matrix: one PCCV row per output channel. A new matrix has
    /// all coefficients at zero.
    /// </summary>
    public class PCCM
    {
        public PCCV r = new PCCV();
        public PCCV g = new PCCV();
        public PCCV b = new PCCV();

        public PCCM()
        {
        }

        /// <summary>
        /// A matrix that only scales each channel: r.r, g.g and b.b take the factors, every other
        /// coefficient stays zero.
        /// </summary>
        public PCCM(RgbScaleFactor scale)
        {
            this.r.r = scale.r;
            this.g.g = scale.g;
            this.b.b = scale.b;
        }

        /// <summary>
        /// Copies the three rows, so changes to the copy do not reach this matrix.
        /// </summary>
        public PCCM Clone()
        {
            PCCM copy = new PCCM();
            copy.r = this.r.Clone();
            copy.g = this.g.Clone();
            copy.b = this.b.Clone();
            return copy;
        }
    }
}
