/*
 * Tries every serial port name in turn and keeps a MeasuringProbe_PR655 for each port where
 * Module1.czy returns true. If none is kept, it reports a connection error but still returns the
 * empty list.
 */
using System.Collections.Generic;
using System.IO.Ports;


namespace LANROREX
{
    public class MeasuringProbesExplorer_PR655 : IMeasuringProbesExplorer
    {
        public virtual List<IMeasuringProbe> FindConnectedMeasuringProbes()
        {
            int num = 0;
            List<IMeasuringProbe> list = new List<IMeasuringProbe>();
            string[] portNames = SerialPort.GetPortNames();
            int num2 = portNames.GetLength(0);

            // The guard keeps the do-while from indexing an empty port array. The index is
            // advanced before the continue, so rejected ports do not stall the loop.
            if (0 < num2)
            {
                do
                {
                    string text = portNames[num];
                    bool flag = Module1.czy(text);
                    num++;

                    if (!flag)
                    {
                        continue;
                    }

                    MeasuringProbe_PR655 item = new MeasuringProbe_PR655(text);
                    list.Add((IMeasuringProbe)item);
                }
                while (num < num2);
            }

            // Reached both when no ports exist and when every port was rejected.
            if (list.Count == 0)
            {
                Module1.ReportError("Could not connect to PR-655/670/740\n\nEnsure that it is connected and in MANUAL MODE.\nIf it is in REMOTE MODE, try to connect again.\nIf it still fails, then power it OFF and then ON.\n");
            }

            return list;
        }
    }
}
