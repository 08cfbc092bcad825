/*
 * Loads an encoder trace XML file into memory once and answers chart and detail queries about its
 * header and frames. Each frame query finds frames/frame by its pnum attribute, then walks child
 * elements such as mvs, sbs and references. Numbers are parsed with the en-US culture, so '.' is
 * the decimal separator whatever the machine locale. Results come back as VideoInfo, FrameInfo,
 * SubBlockArray or GraphPoint lists, some reduced to histograms through GraphDataProcessor. Apart
 * from the explicit frame-not-found checks, a missing element or attribute that the code
 * dereferences throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace DiracTCC.Business
{
    public class XmlAnalyser
    {
        /// <summary>
        /// Root element loaded by the constructor; every query reads it and none changes it.
        /// </summary>
        private XElement xelement;

        /// <summary>
        /// XElement.Load reads the whole file here, so a missing or malformed file fails at
        /// construction, not at a later query.
        /// </summary>
        public XmlAnalyser(string path)
        {
            xelement = XElement.Load(path);
        }

        /// <summary>
        /// Counts frame elements under all frames children, whatever their pnum values.
        /// </summary>
        public int GetNumberOfFrames()
        {
            return xelement
                .Elements("frames")
                .Elements("frame").Count();
        }

        /// <summary>
        /// Unlike the other frame queries, this one uses First, so it throws when no frame has the
        /// given pnum or no ref has the given num. Each vector's length is sqrt(mv_x² + mv_y²), so
        /// (3, -4) gives 5. The lengths are then binned into 10 histogram bars.
        /// </summary>
        public IEnumerable<GraphPoint> GetMVSizeHistogram(int frameNumber, int referenceNum)
        {
            var vectors = xelement
                .Elements("frames")
                .Elements("frame")
                .First(x => x.Attribute("pnum").Value.Equals(frameNumber.ToString()))
                .Element("mvs")
                .Element("vector")
                .Elements("ref")
                .Where(x => x.Attribute("num").Value.Equals(referenceNum.ToString()));

            // The en-US culture makes '.' the decimal separator regardless of the current thread
            // culture.
            var culture = new CultureInfo("en-US");
            var points = vectors.First().Elements("vector").Select(p => new GraphPoint()
            {
                x = Math.Sqrt(Math.Pow(double.Parse(p.Attribute("mv_x").Value, culture), 2) + Math.Pow(double.Parse(p.Attribute("mv_y").Value, culture), 2)),
                y = 1
            });

            return GraphDataProcessor.GetHistogram(points, 10);
        }

        /// <summary>
        /// Reads every field from the attributes of header/info. Chroma goes through the numeric
        /// GetChromaFormat overload. For picture_coding_mode, source_sampling and topfieldfirst,
        /// exactly "0" selects one value and anything else the other. NumberOfFrames is counted
        /// from the frame elements, not read from the header.
        /// </summary>
        public VideoInfo GetVideoInfo()
        {
            var info = xelement
                .Element("header")
                .Element("info");

            var videoInfo = new VideoInfo()
            {
                Chroma = DiracReaderHelper.GetChromaFormat(int.Parse(info.Attribute("chroma").Value)),
                FrameRate = new int[] {int.Parse(info.Attribute("frame_rate_numerator").Value.Trim()), int.Parse(info.Attribute("frame_rate_denominator").Value.Trim())}, 
                PictureCodingMode = info.Attribute("picture_coding_mode").Value == "0" ? PictureCodingMode.Frames : PictureCodingMode.Fields,
                PixelAspectRatio = new int[]{int.Parse(info.Attribute("pix_asr_numerator").Value.Trim()), int.Parse(info.Attribute("pix_asr_denominator").Value.Trim())},
                SourceSampling = info.Attribute("source_sampling").Value == "0" ? SourceSampling.Progressivo : SourceSampling.Entrelacado,
                TopFieldFirst = info.Attribute("topfieldfirst").Value == "0" ? TopFieldFirst.BottonFieldFirst : TopFieldFirst.TopFieldFirst,
                VideoSize = new int[] {int.Parse(info.Attribute("src_width").Value.Trim()), int.Parse(info.Attribute("src_height").Value.Trim())},
                NumberOfFrames = GetNumberOfFrames(),
                NumL1 = int.Parse(info.Attribute("num_l1").Value.Trim()),
                L1Sep = int.Parse(info.Attribute("l1_sep").Value.Trim()),
                QF = double.Parse(info.Attribute("qf").Value.Trim(), new CultureInfo("en-US"))
            };
            return videoInfo;
        }

        public FrameInfo GetFrameInfo(int frameNumber)
        {
            var info = new FrameInfo();
            info.FrameNumber = frameNumber;
            // Where is deferred, so frame.Count() and each later frame.First() run the search over
            // all frames again.
            var frame = xelement
                .Elements("frames")
                .Elements("frame").Where(x => x.Attribute("pnum").Value == frameNumber.ToString());

            // An absent frame gives a FrameInfo with only FrameNumber set.
            if (frame.Count() == 0)
            {
                return info;
            }

            var currentFrame = frame.First();

            info.PictureType = DiracReaderHelper.GetPictureType(currentFrame.Attribute("ptype").Value);

            // Only INTER_PICTURE frames get sizes and references, so an intra or unrecognised
            // frame returns with just FrameNumber and PictureType. The sizes are stored as "X x Y"
            // text, which GetSubBlockLenghtArray later splits on 'x'.
            if (info.PictureType == "INTER_PICTURE")
            {
                info.BlockSeparation = string.Format("{0} x {1}", 
                    currentFrame.Attribute("xbsep").Value,
                    currentFrame.Attribute("ybsep").Value);

                info.MVLenght = string.Format("{0} x {1}", 
                    currentFrame.Attribute("mv_xlen").Value,
                    currentFrame.Attribute("mv_ylen").Value);

                info.SubBlockLenght = string.Format("{0} x {1}", 
                    currentFrame.Attribute("sb_xlen").Value,
                    currentFrame.Attribute("sb_ylen").Value);
            }
            else
            {
                return info;
            }
            // num_refs decides how many ref children are read: 1 fills Ref1, 2 or more fill both,
            // and refs beyond the second are ignored.
            var currentReferences = frame.First().Element("references");
            var numberOfReferences = int.Parse(currentReferences.Attribute("num_refs").Value);

            if(numberOfReferences > 0){
                info.Ref1 = int.Parse(currentReferences.Elements("ref").ElementAt(0).Attribute("pnum").Value);
            }

            if(numberOfReferences > 1){
                info.Ref2 = int.Parse(currentReferences.Elements("ref").ElementAt(1).Attribute("pnum").Value);
            }

            return info;
        }

        /// <summary>
        /// Builds the sub-block map for an inter frame from its sbs/sb elements. An absent frame,
        /// or one whose raw ptype is "intra", gives an empty map. The prediction modes for each
        /// entry come from the frame's mvs/data grid through GetPredictionMode.
        /// </summary>
        public SubBlockArray GetSubBlockArray(int frameNumber)
        {
            var subBlocks = new SubBlockArray();
            
            var frames = xelement.Elements("frames").Elements("frame").Where(x => x.Attribute("pnum").Value == frameNumber.ToString());

            if (frames.Count() == 0 || frames.First().Attribute("ptype").Value == "intra")
            {
                return subBlocks;
            }

            var xmlPoints = frames.First().Element("sbs").Elements("sb");

            foreach (var xmlPoint in xmlPoints)
            {
                var x = int.Parse(xmlPoint.Attribute("x").Value); 
                var y = int.Parse(xmlPoint.Attribute("y").Value); 
                // Enum.ToObject accepts any integer. A split code matching none of None, Sub2x2
                // and Sub4x4 leaves the entry's prediction modes null.
                var splitMode = (SubBlockSplitMode)System.Enum.ToObject(typeof(SubBlockSplitMode), int.Parse(xmlPoint.Attribute("sb_split_mode").Value));
                var predictionModes = GetPredictionMode(x, y, splitMode, frames);

                subBlocks.AddSubBlockInfo(x, y, double.Parse(xmlPoint.Attribute("sb_costs").Value, new CultureInfo("en-US")), splitMode, predictionModes);
            }

            return subBlocks;
        }

        /// <summary>
        /// The mv entries for sub-block (x, y) are looked up from position (x*4, y*4). None reads
        /// the single entry there, Sub2x2 reads four entries stepping by 2 in row order, and Sub4x4
        /// reads sixteen entries stepping by 1. For example, sub-block (1, 2) with Sub2x2 reads
        /// (4,8), (6,8), (4,10) and (6,10). Only the first element of the passed sequence is
        /// searched, and a missing entry makes First throw.
        /// </summary>
        private SubBlockPredictionMode[] GetPredictionMode(int x, int y, SubBlockSplitMode splitMode, IEnumerable<XElement> xmlPoints)
        {
            SubBlockPredictionMode[] array;
            
            switch (splitMode)
            {
                case SubBlockSplitMode.None:
                    array = new SubBlockPredictionMode[1];
                    array[0] = (SubBlockPredictionMode)System.Enum.ToObject(typeof(SubBlockPredictionMode), int.Parse(xmlPoints.First().Element("mvs").Element("data").Elements("mv").First(a => a.Attribute("x").Value == (x * 4).ToString() && a.Attribute("y").Value == (y * 4).ToString()).Attribute("pred_mode").Value));
                    return array;
                case SubBlockSplitMode.Sub2x2:
                    array = new SubBlockPredictionMode[4];
                    // k is the column offset index and l the row offset index. k wraps at 2 and
                    // then l advances, giving row-major order.
                    int k = 0, l = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        array[i] = (SubBlockPredictionMode)System.Enum.ToObject(typeof(SubBlockPredictionMode), int.Parse(xmlPoints.First().Element("mvs").Element("data").Elements("mv").First(a => a.Attribute("x").Value == ((x * 4) + (k * 2)).ToString()
                            && a.Attribute("y").Value == ((y * 4) + (l * 2)).ToString()).Attribute("pred_mode").Value));
                        k++;
                        if (k == 2)
                        {
                            k = 0;
                            l++;
                        }
                    }
                    return array;
                case SubBlockSplitMode.Sub4x4:
                    array = new SubBlockPredictionMode[16];
                    // The same walk with step 1 and a wrap at 4, covering offsets 0 to 3 on both
                    // axes.
                    k = 0;
                    l = 0;
                    for (int i = 0; i < 16; i++)
                    {
                        array[i] = (SubBlockPredictionMode)System.Enum.ToObject(typeof(SubBlockPredictionMode), int.Parse(xmlPoints.First().Element("mvs").Element("data").Elements("mv").First(a =>
                            a.Attribute("x").Value == ((x * 4) + k).ToString()
                            && a.Attribute("y").Value == ((y * 4) + l).ToString()).Attribute("pred_mode").Value));
                        k++;
                        if (k == 4)
                        {
                            k = 0;
                            l++;
                        }
                    }
                    return array;
            }
            // Any other split mode gives null, which the caller stores as it is.
            return null;
        }

        /// <summary>
        /// Returns one point per sb element, with its grid position in x and y and sb_costs in z.
        /// An absent or intra frame gives an empty list. Only the first sbs element is read, and if
        /// there is none, First throws.
        /// </summary>
        public List<GraphPoint> GetSubBlockCosts(int frameNumber)
        {
            var points = new List<GraphPoint>();
            
            var frames = xelement.Elements("frames").Elements("frame").Where(x => x.Attribute("pnum").Value == frameNumber.ToString());

            if (frames.Count() == 0 || frames.First().Attribute("ptype").Value == "intra")
            {
                return points;
            }

            var xmlPoints = frames.First().Elements("sbs").First().Elements("sb");

            var culture = new CultureInfo("en-US");

            foreach (var point in xmlPoints)
            {
                points.Add(new GraphPoint()
                {
                    x = int.Parse(point.Attribute("x").Value, culture.NumberFormat),
                    y = int.Parse(point.Attribute("y").Value, culture.NumberFormat),
                    z = double.Parse(point.Attribute("sb_costs").Value, culture.NumberFormat)
                });
            }

            return points;

        }

        /// <summary>
        /// Reads the vectors of the first ref when refPosition is 0, or of the last ref for any
        /// other value, under the first mvs/vector element. With a single reference, both choices
        /// read the same ref. Each vector's length goes into z, then equal lengths are counted:
        /// lengths 5, 5 and 2 give the points (5, 2) and (2, 1), in order of first appearance.
        /// </summary>
        public List<GraphPoint> GetMVVectorsSize(int frameNumber, int refPosition)
        {
            var points = new List<GraphPoint>();

            var frames = xelement.Elements("frames").Elements("frame").Where(x => x.Attribute("pnum").Value == frameNumber.ToString());

            if (frames.Count() == 0)
            {
                return points;
            }

            List<XElement> xmlPoints = null;

            if (refPosition == 0)
            {
                 xmlPoints = frames.First().Elements("mvs").First().Elements("vector").First().Elements("ref").First().Elements("vector").ToList(); 
            }

            else
            {
                xmlPoints = frames.First().Elements("mvs").First().Elements("vector").First().Elements("ref").Last().Elements("vector").ToList();
            }


            var culture = new CultureInfo("en-US");

            foreach (var point in xmlPoints)
            {
                points.Add(new GraphPoint()
                {
                    x = int.Parse(point.Attribute("i").Value, culture.NumberFormat),
                    y = int.Parse(point.Attribute("j").Value, culture.NumberFormat),
                    z = Math.Sqrt(Math.Pow(double.Parse(point.Attribute("mv_x").Value, culture.NumberFormat), 2) + Math.Pow(double.Parse(point.Attribute("mv_y").Value, culture.NumberFormat), 2))
                });
            }

            var sizeCounts = new List<GraphPoint>();

            // Count is run once per distinct value, so time grows with the number of vectors times
            // the number of distinct lengths.
            foreach (var value in points.Select(a => a.z).Distinct())
            {
                sizeCounts.Add(new GraphPoint()
                {
                    x = value,
                    y = points.Count(a => a.z == value)
                });
            }

            return sizeCounts;
        }

        /// <summary>
        /// Uses the same ref selection as GetMVVectorsSize, but returns each vector's block
        /// position (i, j) with its sad value in z, ungrouped. An absent frame gives an empty list.
        /// </summary>
        public List<GraphPoint> GetMVCosts(int frameNumber, int refPosition)
        {
            var points = new List<GraphPoint>();

            var frames = xelement.Elements("frames").Elements("frame").Where(x => x.Attribute("pnum").Value == frameNumber.ToString());

            if (frames.Count() == 0)
            {
                return points;
            }

            List<XElement> xmlPoints = null;

            if (refPosition == 0)
            {
                xmlPoints = frames.First().Elements("mvs").First().Elements("vector").First().Elements("ref").First().Elements("vector").ToList();
            }

            else
            {
                xmlPoints = frames.First().Elements("mvs").First().Elements("vector").First().Elements("ref").Last().Elements("vector").ToList();
            }


            var culture = new CultureInfo("en-US");

            foreach (var point in xmlPoints)
            {
                points.Add(new GraphPoint()
                {
                    x = int.Parse(point.Attribute("i").Value, culture.NumberFormat),
                    y = int.Parse(point.Attribute("j").Value, culture.NumberFormat),
                    z = double.Parse(point.Attribute("sad").Value, culture.NumberFormat)
                });
            }

            return points;
        }

      
    }
}
