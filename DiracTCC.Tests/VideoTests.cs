/*
 * Runs the video side end to end on tiny generated files. Raw YUV frames are written to a
 * temporary folder for each test and converted to RGB and then BMP by YuvToBmpConverter, using the
 * helper programs in HelperApps. The BMPs are then compared with BmpComparer and with
 * GraphHelper's SAD view. One test also runs ffmpeg from the PATH to make a Dirac stream for
 * InstrumentationGenerator. Conversion is asynchronous, so each run waits up to one minute on a
 * ManualResetEventSlim that the last completion event sets. xUnit calls Dispose after each test,
 * which removes the folder.
 */
using DiracTCC.Business;
using DiracTCC.WinForm;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace DiracTCC.Tests
{
    public class VideoTests : IDisposable
    {
        private static readonly string helperAppsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelperApps");
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A 32x16 4:2:0 video (the smallest that ffmpeg's vc2 encoder takes) whose frames each have
        /// one luma value and neutral chroma, so R, G and B equal the luma.
        /// </summary>
        private string WriteYuv(string name, params byte[] lumas)
        {
            var path = Path.Combine(dir, name + ".yuv");
            // Each frame is 32 x 16 = 512 luma bytes, followed by two 16 x 8 chroma planes of 256
            // bytes in total, all set to 128.
            File.WriteAllBytes(path, lumas.SelectMany(l => Enumerable.Repeat(l, 512).Concat(Enumerable.Repeat((byte)128, 256))).ToArray());
            return path;
        }

        /// <summary>
        /// Converts to RGB, then to BMP, as the main window does; returns the BMP path pattern.
        /// </summary>
        private string Convert(string yuvPath, EventHandler newFrame = null)
        {
            // As in the main window, the frame count comes from the file size and not from the
            // number of lumas passed in.
            var frames = new YuvAnalyser(yuvPath, 32, 16, Chroma.YUV420).GetNumberOfFrames();
            var video = new VideoInfo() { Chroma = Chroma.YUV420, VideoSize = new[] { 32, 16 }, NumberOfFrames = (int)frames };
            var converter = new YuvToBmpConverter(video, helperAppsPath);
            var done = new ManualResetEventSlim();
            converter.NewFrameConvertedToRGB += newFrame;
            converter.NewFrameConvertedToBMP += newFrame;
            // ConvertToBMP is given the input path with a .rgb extension. It is started only from
            // ConvertToRGBCompleted, so the RGB step has finished first.
            converter.ConvertToRGBCompleted += (s, e) => converter.ConvertToBMP(YuvToBmpConverter.GetBMPPath(yuvPath), Path.ChangeExtension(yuvPath, ".rgb"));
            converter.ConvertToBMPCompleted += (s, e) => done.Set();
            converter.ConvertToRGB(yuvPath);
            // The test fails instead of hanging when the completion event does not arrive within a
            // minute.
            Assert.True(done.Wait(60000));
            return YuvToBmpConverter.GetBMPPath(yuvPath);
        }

        [Fact]
        public void YuvVideoConvertsToOneBmpPerFrame()
        {
            int events = 0;
            var bmp = Convert(WriteYuv("video", 100, 110), (s, e) => Interlocked.Increment(ref events));
            // Two frames raise one RGB event and one BMP event each, 4 in all. Interlocked is used
            // because the events can arrive on other threads.
            Assert.Equal(4, events);
            // The pattern numbers frames from 1 with six digits, in a bmp_ folder named after the
            // video, so 2 means the second frame.
            Assert.Equal(Path.Combine(dir, "bmp_video", "video000002.bmp"), string.Format(bmp, 2));
            // The two frames differ by 10 in every R, G and B byte, and Difference reports 10.
            Assert.Equal(10, new BmpComparer(string.Format(bmp, 1), string.Format(bmp, 2)).Difference);
        }

        [Fact]
        public void InstrumentedVideoIsMadeFromTheDiracStream()
        {
            var drc = Path.Combine(dir, "source.drc");
            // Encodes three uniform frames into a Dirac stream with ffmpeg's vc2 encoder.
            // WaitForExit keeps the test from using the file before it is written.
            Process.Start(new ProcessStartInfo("ffmpeg", string.Format("-nostdin -loglevel error -f rawvideo -pix_fmt yuv420p -s 32x16 -i \"{0}\" -c:v vc2 -f dirac \"{1}\"",
                WriteYuv("source", 60, 90, 120), drc)) { UseShellExecute = false }).WaitForExit();
            var created = new ManualResetEventSlim();
            var generator = new InstrumentationGenerator();
            generator.VideoCreated += (s, e) => created.Set();

            // The output path is returned at once; for the options -mv 1 it is mv1.yuv in the
            // stream's folder. VideoCreated signals later, when the file is ready.
            var output = generator.CreateYuvVideo(drc, "-mv 1", helperAppsPath);

            Assert.Equal(Path.Combine(dir, "mv1.yuv"), output);
            Assert.True(created.Wait(60000));
            // BMP 3 exists only if all three decoded frames were converted.
            Assert.True(File.Exists(string.Format(Convert(output), 3)));
        }

        [Fact]
        public void SadPerFramePairsFramesInOrderAndIsCached()
        {
            var first = Convert(WriteYuv("first", 100, 100, 100, 100, 100));
            var second = Convert(WriteYuv("second", 100, 110, 120, 130, 140));
            var chart = new Chart();
            var grid = new DataGridView();

            GraphHelper.GenerateSadBetweenVideos(chart, grid, first, second);
            // SAD pairs frame k of one video with frame k of the other: |100 - 110| = 10, and so
            // on up to 40.
            Assert.Equal(new double[] { 0, 10, 20, 30, 40 }, chart.Series["sad"].Points.Select(p => p.YValues[0]));

            // After the copy, a recomputed SAD for frame 2 would be 0. The value stays 10 and the
            // point count stays 5, which shows that the same pair of paths is served from a cache
            // and that the chart is replaced, not appended to.
            File.Copy(string.Format(second, 1), string.Format(second, 2), true);
            GraphHelper.GenerateSadBetweenVideos(chart, grid, first, second);
            Assert.Equal(5, chart.Series["sad"].Points.Count);
            Assert.Equal("10", ((DataTable)grid.DataSource).Rows[1]["sad"]);

            // A new pair of paths is computed afresh: 120 against 100 gives 20 for every frame.
            GraphHelper.GenerateSadBetweenVideos(chart, grid, first, Convert(WriteYuv("third", 120, 120, 120, 120, 120)));
            Assert.Equal(Enumerable.Repeat(20.0, 5), chart.Series["sad"].Points.Select(p => p.YValues[0]));
        }

        private string WriteBmp(string name, int width, int height, byte value)
        {
            var path = Path.Combine(dir, name + ".bmp");
            // BMP rows are padded to a multiple of 4 bytes. Width 5 gives 15 pixel bytes and a
            // stride of 16.
            int stride = (3 * width + 3) / 4 * 4;
            // The 54-byte header has only the width, at offset 18, and the height, at offset 22,
            // filled in.
            var data = new byte[54 + stride * height];
            BitConverter.GetBytes(width).CopyTo(data, 18);
            BitConverter.GetBytes(height).CopyTo(data, 22);
            for (int i = 0; i < stride * height; i++)
            {
                if (i % stride < 3 * width)
                {
                    // Padding bytes stay 0, and each pixel byte is the value plus the row index.
                    data[54 + i] = (byte)(value + i / stride);
                }
            }
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void BmpComparerSkipsRowPaddingAndRefusesOtherSizes()
        {
            var bmp = WriteBmp("a", 5, 2, 10);
            // Every pixel byte differs by 20 while the padding bytes match. Difference stays 20,
            // so padding is left out, and a different width throws.
            Assert.Equal(20, new BmpComparer(bmp, WriteBmp("b", 5, 2, 30)).Difference);
            Assert.Throws<Exception>(() => new BmpComparer(bmp, WriteBmp("c", 4, 2, 10)));
        }

        [Theory]
        [InlineData(Chroma.YUV444, 1)]
        [InlineData(Chroma.YUV422, 2)]
        [InlineData(Chroma.YUV420, 2)]
        [InlineData(Chroma.Unknow, 3)]
        public void YuvFrameCountFollowsChroma(Chroma chroma, long frames)
        {
            var path = Path.Combine(dir, "frames.yuv");
            // The file is 96 bytes and the frame is 8 x 4. A frame takes 96 bytes in 4:4:4, 64 in
            // 4:2:2 and 48 in 4:2:0, and Unknow counts luma only, 32 bytes. The 4:2:2 case is 1.5
            // frames and is expected as 2, so a trailing partial frame counts.
            File.WriteAllBytes(path, new byte[96]);
            Assert.Equal(frames, new YuvAnalyser(path, 8, 4, chroma).GetNumberOfFrames());
        }
    }
}
