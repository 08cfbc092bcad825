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

            if (!points.Any())
            {
                return box;
            }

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
                    // Takes the ceiling less one, so a bin holds its upper edge: with a width of 5,
                    // 5 lands in index 0 (edge 5) and 12 in index 2 (edge 15); zero goes into the
                    // first bin and values at or beyond the last index into the final bin.
                    var indexOfBox = point.x > 0 ? (int)(Math.Ceiling(point.x / (max / numberOfDivisions))) - 1 : 0;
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
