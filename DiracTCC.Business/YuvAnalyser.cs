using System;
using System.IO;

namespace DiracTCC.Business
{
    public class YuvAnalyser
    {
        #region Class attributes
        string path;
        int width;
        int height;
        Chroma chroma;
        #endregion

        #region Constructors
        public YuvAnalyser(string path, int width, int height, Chroma chroma)
        {
            this.path = path;
            this.width = width;
            this.height = height;
            this.chroma = chroma;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Get the number of frames in the source.
        /// </summary>
        public long GetNumberOfFrames()
        {
            long length = 0;
            // FileMode.Open throws if the file does not exist.
            using (FileStream stream = new FileStream(this.path, FileMode.Open))
            {
                length = stream.Length;
            }
            double[] formatFactor = this.GetFormatFactor();
            // Bytes per frame assume one byte per sample: luma plus two chroma planes scaled by
            // both factors. For 352x288 4:2:0 that is 101376 * 1.5 = 152064. Division is floating
            // point, and Ceiling counts a trailing partial frame as a whole frame.
            return (long)Math.Ceiling(length / (this.width * this.height * (1 + 2 * formatFactor[0] * formatFactor[1])));
        }

        /// <summary>
        /// Returns the horizontal and vertical subsampling factors for the Chroma used in the source.
        /// </summary>
        /// <returns> Double[0] => Horizontal Factor , Double[1] => Vertical Factor</returns>
        public double[] GetFormatFactor()
        {
            switch (chroma)
            {
                case Chroma.YUV444:
                    return new double[] { 1, 1 };
                case Chroma.YUV422:
                    return new double[] { .5 ,1};
                case Chroma.YUV420:
                    return new double[] { .5,.5 };
                default:
                    // Unknow yields {0, 0}, so frame counts then cover the luma plane only.
                    return new double[2];
            };
        }
        #endregion
    }
}
