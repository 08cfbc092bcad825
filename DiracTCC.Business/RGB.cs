/*
 * Holds one pixel's red, green and blue channel values and their summed intensity.
 */
namespace DiracTCC.Business
{
    public class RGB
    {     

        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }

        public int Value
        {
            get { return Red + Green + Blue; }
        }
    }
}
