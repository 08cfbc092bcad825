/*
 * Holds a decoded image: header size, width, height, and its pixels in the order the reader
 * appends them.
 */
using System.Collections.Generic;

namespace DiracTCC.Business
{
    public class BitMap
    {
        public int Size { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public List<RGB> Pixels { get; set; }

        public BitMap()
        {
            Pixels = new List<RGB>();
        }
    }
}
