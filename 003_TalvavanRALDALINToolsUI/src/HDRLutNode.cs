/*
 * Holds one node of a luminance mapping: an input code with its luminance, a target luminance and
 * an achieved luminance. Each setter stores the luminance together with its log10, which HDRPlot
 * uses as plot coordinates. A zero luminance gives a log of negative infinity, and a negative one
 * gives NaN.
 */
using System;
namespace Talvavan.RALDALIN.Tools.UI
{
    public class HDRLutNode
    {
        public int Index = 0;
        public int InCode = 0;
        public double InY = 0;

        public double InLog = 0;

        public int TargetCode = 0;
        public double TargetY = 0;

        public double TargetLog = 0;

        public double TargetError = 0;

        public int OutCode = 0;
        public double OutY = 0;
        public double OutLog = 0;

        public double OutError = 0;

        CIE.HDR h = new CIE.HDR();

        public HDRLutNode(int index, int incode)
        {
            Index = index;
            SetInCode(incode);
        }

        public void SetInCode(int code, double y = -1)
        {
            InCode = code;

            // A positive y overrides the value from Code2Nits. Zero or the default -1 falls back
            // to the code lookup.
            if (y > 0)
            {
                // in case of 686 or 14416
                InY = y;
            }
            else
            {
                InY = h.Code2Nits(code);
            }
            InLog = System.Math.Log(InY, 10);
        }

        public void SetTarget(double y, double error = -1)
        {
            TargetY = y;
            TargetLog = System.Math.Log(TargetY, 10);
            // The default -1 leaves the previous TargetError in place, so SetTarget(y) alone
            // changes only the luminance.
            if (error >= 0)
            {
                TargetError = error;
            }
        }

        public void SetAchieved(double y, double error, int code = -1)
        {
            OutY = y;
            OutLog = System.Math.Log(y, 10);
            OutError = error;
            // OutCode changes only for a positive code, so a call with code 0 or the default keeps
            // the earlier OutCode.
            if (code > 0)
            {
                OutCode = code;
            }
        }
    }
}
