/*
 * Checks XmlAnalyser, GraphHelper, GraphDataProcessor and DiracReaderHelper against the report.xml
 * in the test output folder, whose video has three frames, with frame 0 intra and frame 2 inter.
 * xUnit builds a new instance for each test, so each test reads the report through a fresh
 * analyser. The asserted numbers are tied to that file's contents and change with it. The last
 * test uses only the file system and text parsing.
 */
using DiracTCC.Business;
using DiracTCC.WinForm;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace DiracTCC.Tests
{
    public class ReportTests
    {
        private readonly XmlAnalyser analyser = new XmlAnalyser(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "report.xml"));

        [Fact]
        public void ReportGivesTheVideoInfo()
        {
            var video = analyser.GetVideoInfo();
            Assert.Equal(new[] { 48, 16 }, video.VideoSize);
            Assert.Equal(Chroma.YUV420, video.Chroma);
            Assert.Equal(new[] { 25, 1 }, video.FrameRate);
            Assert.Equal(new[] { 1, 1 }, video.PixelAspectRatio);
            Assert.Equal("Frames, progressiva ", video.CodingInfo);
            Assert.Equal(new[] { 3, 1, 2 }, new[] { video.NumberOfFrames, video.NumL1, video.L1Sep });
            Assert.Equal(7.5, video.QF);
        }

        [Fact]
        public void ReportGivesTheFrameInfo()
        {
            var frame = analyser.GetFrameInfo(2);
            Assert.Equal("INTER_PICTURE", frame.PictureType);
            Assert.Equal("Ref1: 0, Ref2: 1", frame.References);
            Assert.Equal("8 x 8", frame.BlockSeparation);
            Assert.Equal("4 x 4", frame.MVLenght);
            Assert.Equal("1 x 1", frame.SubBlockLenght);
        }

        [Fact]
        public void IntraAndMissingFramesHaveNoSubBlocks()
        {
            var intra = analyser.GetFrameInfo(0);
            Assert.Equal("INTRA_PICTURE", intra.PictureType);
            Assert.Equal("Nenhuma referência", intra.References);
            Assert.Empty(analyser.GetSubBlockArray(0).subBlocks);
            // A frame with no sub-blocks renders as an empty string, not as an empty grid, even
            // when a size is given.
            Assert.Equal(string.Empty, GraphHelper.GetSubBlockGrid(intra, analyser.GetSubBlockArray(0), 400, 200));

            // Frame 9 lies past the report's three frames. The analyser returns an info object
            // with a null PictureType instead of throwing, and an empty sub-block list.
            Assert.Null(analyser.GetFrameInfo(9).PictureType);
            Assert.Empty(analyser.GetSubBlockArray(9).subBlocks);
        }

        [Fact]
        public void SubBlockMapShowsEachSplitModeAndPrediction()
        {
            var html = GraphHelper.GetSubBlockGrid(analyser.GetFrameInfo(1), analyser.GetSubBlockArray(1), 400, 200);
            // Each block div carries two classes, the split mode and then the prediction. The
            // regex collects them in document order, so the expected lists follow the order in
            // which the grid emits the blocks.
            var blocks = Regex.Matches(html, "<div class='(\\w+) (\\w+)'>").Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value).ToList();
            Assert.Equal(new[] { "oneSubBlock Intra", "fourSubBlock Ref1Only", "fourSubBlock Intra", "fourSubBlock Intra", "fourSubBlock Ref1Only" }, blocks.Take(5));
            // After the five leading blocks come 16 blocks of the sixteen-way split: 15 predicted
            // from Ref2 alone and the last from both references.
            Assert.Equal(Enumerable.Repeat("sixteenSubBlock Ref2Only", 15).Concat(new[] { "sixteenSubBlock Ref1AndRef2" }), blocks.Skip(5));

            var culture = Thread.CurrentThread.CurrentCulture;
            // pt-BR uses a comma as the decimal separator, so reading 10.5 here shows that the
            // cost is parsed without regard to the thread culture. The finally block restores the
            // culture so that later tests on this thread are not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Assert.Equal(10.5, analyser.GetSubBlockArray(1).GetSubBlock(0, 0).Cost);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SubBlockCostsFillGridAndChartOnce()
        {
            var costs = analyser.GetSubBlockCosts(1);
            var grid = new DataGridView();
            var chart = new Chart();
            GraphHelper.FillDataGrid(costs, grid);
            // Clearing and then filling twice, as the main window does on each frame change, must
            // leave one set of points. Series xPos0 ends with 3 points, not 6.
            for (int visit = 0; visit < 2; visit++)
            {
                GraphHelper.Clear3DChart(chart);
                GraphHelper.Fill3DChart(costs, chart);
            }
            // Grid cells hold the cost as text with a dot separator, while the chart's Y values
            // are doubles.
            Assert.Equal(new object[] { "10.5", "20", "30" }, ((DataTable)grid.DataSource).Rows[0].ItemArray);
            Assert.Equal(new[] { 10.5, 20, 30 }, chart.Series["xPos0"].Points.Select(p => p.YValues[0]));
        }

        [Fact]
        public void MotionVectorCostsOfEachReference()
        {
            Assert.Equal(new double[] { 100, 200, 300, 400 }, analyser.GetMVCosts(1, 0).Select(p => p.z));
            var chart = new Chart();
            // The second argument is the reference position, 0 for Ref1 and 1 for Ref2. Frame 2's
            // Ref2 vectors give a single cost point of 9.
            GraphHelper.Fill3DChart(analyser.GetMVCosts(2, 1), chart);
            Assert.Equal(9, chart.Series["xPos0"].Points.Single().YValues[0]);
        }

        [Fact]
        public void VectorCountPerLength()
        {
            var sizes = analyser.GetMVVectorsSize(1, 0);
            // Points come as (length, count), sorted by length: two vectors of length 5, one of 12
            // and one of 50.
            Assert.Equal(new double[] { 5, 12, 50 }, sizes.Select(p => p.x));
            Assert.Equal(new double[] { 2, 1, 1 }, sizes.Select(p => p.y));
            Assert.Equal(2, analyser.GetMVVectorsSize(2, 1).Single().x);
        }

        [Fact]
        public void HistogramPutsEachLengthInTheBinThatHoldsIt()
        {
            // The reference is passed as 1 here, the same value the main window passes as
            // refPosition + 1 for Ref1. The ten bins are labelled by their upper edge, from 5 to
            // 50. The lengths 5, 5, 12 and 50 fall in the bins 5, 5, 15 and 50, so a length equal
            // to an edge counts in that edge's bin.
            var bins = analyser.GetMVSizeHistogram(1, 1).ToList();
            Assert.Equal(Enumerable.Range(1, 10).Select(i => 5.0 * i), bins.Select(b => b.x));
            Assert.Equal(new double[] { 2, 0, 1, 0, 0, 0, 0, 0, 0, 1 }, bins.Select(b => b.y));
            // An empty input gives no bins at all, not ten empty ones.
            Assert.Empty(GraphDataProcessor.GetHistogram(new GraphPoint[0], 10));
        }

        [Fact]
        public void OutputPathAndChromaFromText()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var input = Path.Combine(dir, "video.yuv");
            // The first call creates the project folder beside the input, so the second call finds
            // proj taken and picks proj_1.
            Assert.Equal(Path.Combine(dir, "proj", "video.drc"), DiracReaderHelper.GetOutputPath(input, "proj"));
            Assert.Equal(Path.Combine(dir, "proj_1", "video.drc"), DiracReaderHelper.GetOutputPath(input, "proj"));
            Assert.Equal(Chroma.YUV422, DiracReaderHelper.GetChromaFormat("yuv422p"));
            Assert.Equal(Chroma.Unknow, DiracReaderHelper.GetChromaFormat("rgb"));
            // The folder is deleted recursively because GetOutputPath leaves its folders behind.
            Directory.Delete(dir, true);
        }
    }
}
