using System;
using System.Collections.Generic;
using System.Linq;

namespace DiracTCC.Business
{
    public class GraphDataProcessor
    {
        /// <summary>
        /// Splits the range from 0 to max into equal bins whose x is the upper edge; for example,
        /// max 50 with 10 bins gives edges 5, 10, …, 50.
        /// </summary>
        public static IEnumerable<GraphPoint> GetHistogram(IEnumerable<GraphPoint> points, int numberOfDivisions)
        {
            var box = new List<GraphPoint>(); 

            try
            {
                var max = points.Max(x => x.x);

                for (int i = 1; i <= numberOfDivisions; i++)
                {
                    box.Add(new GraphPoint()
                    {
                        x = (i * max) / numberOfDivisions,
                        y = 0
                    });
                }

                foreach (var point in points)
                {
                    // Takes the floor, so a value of 12 with a width of 5 lands in index 2 (edge
                    // 15); values at or beyond the last index are clamped into the final bin.
                    var indexOfBox = (int)(Math.Floor(point.x / (max / numberOfDivisions)));
                    if (indexOfBox >= numberOfDivisions)
                    {
                        box[numberOfDivisions - 1].y += 1;
                    }
                    else
                    {
                        box[indexOfBox].y += 1;
                    }
                }
            }
            catch (Exception)
            {
                box.Add(new GraphPoint() { x = 1, y = 1 });
            }
            
            return box;
        }
    }
}
