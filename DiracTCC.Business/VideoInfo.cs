/*
 * Describes a video source: chroma format, frame size, frame rate, aspect ratio, sampling and
 * coding modes, plus frame count and a few numeric settings, with the enums those fields use.
 * CodingInfo is not stored; each read rebuilds the text through GetCodingString, so it always
 * reflects the current property values.
 */
namespace DiracTCC.Business
{
    public enum SourceSampling
    {
        Progressivo, Entrelacado
    }

    public enum Chroma
    {
        YUV444,
        YUV422,
        YUV420,
        Unknow   
    }

    public enum TopFieldFirst
    {
        BottonFieldFirst, TopFieldFirst
    }

    public enum PictureCodingMode
    {
        Frames, Fields
    }

    public class VideoInfo
    {
        #region Constructors
        /// <summary>
        /// Starts each array with two zeroed elements so callers can set or read indexes 0 and 1 at
        /// once; the setters may later replace them with arrays of any length or null.
        /// </summary>
        public VideoInfo()
        {
            this.VideoSize = new int[2];
            this.FrameRate = new int[2];
            this.PixelAspectRatio = new int[2];
        }
        #endregion

        #region Properties

        /// <summary>
        /// Pixel Chroma
        /// </summary>
        public Chroma Chroma { get; set; }

        /// <summary>
        /// Video frame size in pixels
        /// </summary>
        public int[] VideoSize { get; set; }

        /// <summary>
        /// Frame rate in frames per second
        /// </summary>
        public int[] FrameRate { get; set; }

        public int[] PixelAspectRatio { get; set; }

        /// <summary>
        /// Source sampling. Progressive or Interlaced.
        /// </summary>
        public SourceSampling SourceSampling { get; set; }

        /// <summary>
        /// Field type when interlaced
        /// </summary>
        public TopFieldFirst TopFieldFirst { get; set; }

        /// <summary>
        /// Picture coding mode (frame or field)
        /// </summary>
        public PictureCodingMode PictureCodingMode { get; set; }

        public int NumberOfFrames { get; set; }
        public int NumL1 { get; set; }
        public int L1Sep { get; set; }
        public double QF { get; set; }

        public string CodingInfo
        {
            get
            {
                return GetCodingString();
            }
        }
        
        #endregion

        #region Private methods

        private string GetCodingString()
        {
            string fieldRate = string.Empty;
            string originalType = string.Empty;

            if (this.SourceSampling == SourceSampling.Progressivo)
            {
                originalType = "progressiva";
            }
            else
            {
                originalType = "entrelaçada";
                // The field order is read only for interlaced sources; for progressive sources
                // TopFieldFirst is ignored.
                if (this.TopFieldFirst == TopFieldFirst.BottonFieldFirst)
                {
                    fieldRate = "(Botton field first)";
                }
                else
                {
                    fieldRate = "(Top field first)";
                }

            }
            // For example, Fields, interlaced and top field first gives "Fields, entrelaçada (Top
            // field first)"; a progressive source leaves fieldRate empty, so "Frames, progressiva
            // " ends with a trailing space.
            return string.Format("{0}, {1} {2}", this.PictureCodingMode.ToString(), originalType, fieldRate);
        }
        #endregion


    }
    
}
