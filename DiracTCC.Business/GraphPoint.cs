/*
 * Chart point; some callers put a cost or vector length in z.
 */
namespace DiracTCC.Business
{
    public class GraphPoint
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
}
