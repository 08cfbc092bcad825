/*
 * Holds the per-frame details read from the trace for display. It adds text summaries of the
 * reference frames and a parsed form of the sub-block size.
 */
using System;
using System.Linq;

namespace DiracTCC.Business
{
    public class FrameInfo
    {
        public string PictureType { get; set; }
        public int FrameNumber { get; set; }
        public int? Ref1 { get; set; }
        public int? Ref2 { get; set; }
        public string SubBlockLenght { get; set; }
        public string MVLenght { get; set; }
        public string BlockSeparation { get; set; }

        /// <summary>
        /// Rebuilt from Ref1 and Ref2 on every read, so it always reflects their current values.
        /// </summary>
        public string References
        {
            get 
            {
                return GetReferences();
            }
        }

        /// <summary>
        /// Builds ", Ref1: n, Ref2: m" and drops the leading comma and space with Substring(2).
        /// With only Ref2 = 7 set it returns "Ref2: 7"; with neither set it returns a fixed
        /// fallback text.
        /// </summary>
        private string GetReferences()
        {
            var reference = string.Empty;
            if (Ref1 != null)
            {
                reference += ", Ref1: " + Ref1.Value.ToString();
            }

            if (Ref2 != null)
            {
                reference += ", Ref2: " + Ref2.Value.ToString();
            }

            if (!string.IsNullOrEmpty(reference))
            {
                return reference.Substring(2);
            }
            else
            {
                return "Nenhuma referência";
            }
        }

        /// <summary>
        /// Parses the "W x H" text that XmlAnalyser.GetFrameInfo writes, so "16 x 8" gives {16, 8}.
        /// Missing text, or text with no 'x', gives {0, 0}, while a non-numeric part makes
        /// int.Parse throw.
        /// </summary>
        public int[] GetSubBlockLenghtArray()
        {
            var sizes = new int[2];
            if (string.IsNullOrEmpty(SubBlockLenght) || !SubBlockLenght.Contains("x"))
            {
                return new int[2];
            }
            var aux = SubBlockLenght.Split('x');
            sizes[0] = int.Parse(aux[0].Trim());
            sizes[1] = int.Parse(aux[1].Trim());

            return sizes;
        }
    }
}
