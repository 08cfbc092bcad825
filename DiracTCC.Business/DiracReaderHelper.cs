/*
 * Converts raw values from an encoder trace into display values, and picks a fresh output folder.
 * The chroma and picture-type mappers turn codes or text into Chroma values or label strings.
 * Anything they do not recognise falls back to Chroma.Unknow or a fixed label. GetOutputPath
 * creates the first unused folder next to the input and returns a .drc path inside it.
 */
using System;
using System.Linq;
using System.IO;

namespace DiracTCC.Business
{
    public class DiracReaderHelper
    {
        /// <summary>
        /// Codes 0, 1 and 2 map to YUV444, YUV422 and YUV420 in that order. Any other code,
        /// negative ones included, gives Chroma.Unknow.
        /// </summary>
        public static Chroma GetChromaFormat(int chroma)
        {
            switch (chroma)
            {
                case 0: return Chroma.YUV444;
                case 1: return Chroma.YUV422;
                case 2: return Chroma.YUV420;
                default: return Chroma.Unknow;
            }
        }

        /// <summary>
        /// Tests for the substrings 444, 422 and 420 in that order, so text such as "yuv420p" gives
        /// YUV420. A null argument throws instead of falling through to Chroma.Unknow.
        /// </summary>
        public static Chroma GetChromaFormat(string chroma)
        {
            if (chroma.Contains("444"))
            {
                return Chroma.YUV444;
            }
            else if (chroma.Contains("422"))
            {
                return Chroma.YUV422;
            }
            else if (chroma.Contains("420"))
            {
                return Chroma.YUV420;
            }

            return Chroma.Unknow;
        }

        /// <summary>
        /// Only the exact, case-sensitive strings "intra" and "mo_comp" are recognised.
        /// XmlAnalyser.GetFrameInfo compares against the INTER_PICTURE result, so the two labels
        /// must stay in step.
        /// </summary>
        public static string GetPictureType(string ptype)
        {
            switch (ptype)
            {
                case "intra": return "INTRA_PICTURE";
                case "mo_comp": return "INTER_PICTURE";
            }
            return "Tipo Desconhecido";
        }

        /// <summary>
        /// Tries the folder named projectName beside the input, then projectName_1, projectName_2
        /// and so on, and creates the first one that does not exist. For example, with input
        /// C:\v\a.yuv and folder C:\v\P already present, it creates C:\v\P_1 and returns
        /// C:\v\P_1\a.drc.
        /// </summary>
        public static string GetOutputPath(string input, string projectName)
        {
            var outputPath = string.Empty;
            var found = false;
            var iterator = 0;
            var basePath = Path.Combine(Path.GetDirectoryName(input), projectName);
            while (!found)
            {
                if (iterator == 0)
                {

                    if (!Directory.Exists(basePath))
                    {
                        Directory.CreateDirectory(basePath);
                        found = true;
                        outputPath = Path.Combine(basePath, Path.GetFileNameWithoutExtension(input) + ".drc");
                    }
                    else
                    {
                        iterator++;
                    }
                }
                else
                {
                    // The numeric suffix starts at 1 because iterator 0 stands for the bare base
                    // name.
                    var currentPath = basePath + "_" + iterator.ToString();

                    if (!Directory.Exists(currentPath))
                    {
                        Directory.CreateDirectory(currentPath);
                        found = true;
                        outputPath = Path.Combine(currentPath, Path.GetFileNameWithoutExtension(input) + ".drc");
                    }
                    else
                    {
                        iterator++;
                    }
                }
            }
            return outputPath;
        }
    }
}
