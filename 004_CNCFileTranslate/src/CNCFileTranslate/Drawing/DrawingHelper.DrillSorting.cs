/*
 * Sorts a drill list in place by X or Y coordinate and rounds a float to a set number of decimals,
 * returning its absolute value.
 */
using System;
using System.Collections.Generic;
using CNCFileTranslate.DataModel;
using BomExcelDLL.DataModel;

namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {

        /// <summary>
        /// Exchange sort: each position i is swapped with every later smaller element, giving
        /// ascending order by XA when dir is 1 or by YA when dir is 2. Any other dir leaves the
        /// list unchanged.
        /// </summary>
        public static void sortDrills(List<CDrill> Drills, int dir)
        {
            if (Drills.Count < 1) return;
            for (int i = 0; i < Drills.Count - 1; i++)
            {
                for (int j = i + 1; j < Drills.Count; j++)
                {
                    if (dir == 1)
                    {
                        //X
                        if (Drills[i].XA > Drills[j].XA)
                        {
                            CDrill Temp = Drills[i];
                            Drills[i] = Drills[j];
                            Drills[j] = Temp;
                        }
                    }
                    else if (dir == 2)
                    {
                        //Y
                        if (Drills[i].YA > Drills[j].YA)
                        {
                            CDrill Temp = Drills[i];
                            Drills[i] = Drills[j];
                            Drills[j] = Temp;
                        }
                    }
                }
            }
        }

        public static float RoundBit(float x, int bit)
        {
            float t1, t2, t3;
            // Example: x = -1.236, bit = 2 gives -123.6, which rounds to -124. Midpoints round to
            // even.
            t1 = (float)Math.Round(x * Math.Pow(10, bit));
            t2 = t1 / (float)Math.Pow(10, bit);

            // The sign is dropped, so -1.24 comes back as 1.24.
            t3 = Math.Abs(t2);

            return t3;

        }

    }
}
