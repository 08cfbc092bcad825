/*
 * Runs helper programs from helperAppsPath to turn a YUV video into a raw .rgb file and to write
 * numbered BMP frames. Both Convert methods start a process and return at once; progress arrives
 * as lines on the helper's redirected standard output. Each line raises the matching per-frame
 * event, and the end of output raises the completed event and disposes the process, on the thread
 * that reads the output rather than the caller's.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace DiracTCC.Business
{
    public class YuvToBmpConverter
    {
        private string helperAppsPath;
        private VideoInfo video;
        /// <summary>
        /// Keep the latest started processes so the output handlers can dispose them; each Convert
        /// call replaces its field.
        /// </summary>
        private Process pbmp;
        private Process prgb;

        public event EventHandler NewFrameConvertedToRGB;
        public event EventHandler ConvertToRGBCompleted;

        public event EventHandler NewFrameConvertedToBMP;
        public event EventHandler ConvertToBMPCompleted;

        public YuvToBmpConverter(VideoInfo video, string helperAppsPath)
        {
            this.video = video;
            this.helperAppsPath = helperAppsPath;
        }

        /// <summary>
        /// Picks the helper matching the video's chroma subsampling and writes beside the input
        /// with an .rgb extension, so dir\clip.yuv becomes dir\clip.rgb. An unsupported chroma
        /// returns without starting anything, so no events are raised.
        /// </summary>
        public void ConvertToRGB(string originalPath)
        {
            this.prgb = new Process();
            string rgbPath;
            switch (this.video.Chroma)
            {
                case Chroma.YUV444:
                    this.prgb.StartInfo.FileName = Path.Combine(helperAppsPath, "YUV444toRGB.exe");
                    break;

                case Chroma.YUV422:
                    this.prgb.StartInfo.FileName = Path.Combine(helperAppsPath, "YUV422toRGB.exe");
                    break;

                case Chroma.YUV420:
                    this.prgb.StartInfo.FileName = Path.Combine(helperAppsPath, "YUV420toRGB.exe");
                    break;

                default:
                    return;
            }
            rgbPath = Path.ChangeExtension(originalPath, ".rgb");

            this.prgb.StartInfo.CreateNoWindow = true;
            // Passes the quoted input and output paths, then both VideoSize values and the frame
            // count.
            this.prgb.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" {2} {3} {4}",
                originalPath,
                rgbPath,
                this.video.VideoSize[0],
                this.video.VideoSize[1],
                this.video.NumberOfFrames
            );
            // Attached before BeginOutputReadLine so every output line reaches the handler.
            this.prgb.OutputDataReceived += new DataReceivedEventHandler(InformRGBAdvanceHandler);
            
            this.prgb.StartInfo.RedirectStandardOutput = true;
            // Redirection requires UseShellExecute false, and BeginOutputReadLine needs the
            // redirection.
            this.prgb.StartInfo.UseShellExecute = false;
            this.prgb.Start();
            this.prgb.BeginOutputReadLine();
        }

        public void ConvertToBMP(string bmpPath, string videoPath)
        {
            // bmpPath must contain a '{' format placeholder and a directory separator before it,
            // otherwise Substring throws on index -1.
            string bmpPathWithoutFormatOption = bmpPath.Substring(0, bmpPath.LastIndexOf('{'));
            // Expects the pattern from GetBMPPath: dir\bmp_clip\clip{0:D6}.bmp gives the prefix
            // dir\bmp_clip\clip and the folder dir\bmp_clip, created if absent.
            string bmpDir = bmpPathWithoutFormatOption.Substring(0, bmpPathWithoutFormatOption.LastIndexOf(Path.DirectorySeparatorChar));

            if (!Directory.Exists(bmpDir))
            {
                Directory.CreateDirectory(bmpDir);
            }

            pbmp = new Process();
            pbmp.StartInfo.FileName = Path.Combine(helperAppsPath, "RGBtoBMP.exe");
            // The helper receives the video path, the file name prefix, the extension, two literal
            // values, the frame count plus one and both VideoSize values.
            pbmp.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" \"{2}\" {3} {4} {5} {6} {7}",
                videoPath,
                bmpPathWithoutFormatOption,
                ".bmp",
                "6",
                "1",
                this.video.NumberOfFrames + 1,
                this.video.VideoSize[0],
                this.video.VideoSize[1]
            );

            pbmp.OutputDataReceived += new DataReceivedEventHandler(InformBMPAdvanceHandler);

            pbmp.StartInfo.RedirectStandardOutput = true;
			pbmp.StartInfo.UseShellExecute = false;
            pbmp.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            pbmp.Start();
            pbmp.BeginOutputReadLine();
        }

        /// <summary>
        /// Builds a frame path pattern in a bmp_ folder next to the video, ending in a six-digit
        /// zero-padded slot: dir\clip.yuv gives dir\bmp_clip\clip{0:D6}.bmp, so frame 7 formats as
        /// clip000007.bmp.
        /// </summary>
        public static string GetBMPPath(string videoPath)
        {
            var directory = Path.Combine(Path.GetDirectoryName(videoPath), "bmp_" + Path.GetFileNameWithoutExtension(videoPath));
            string path = Path.Combine(directory, Path.GetFileNameWithoutExtension(videoPath));

            return path + "{0:D6}.bmp";
        }

        /// <summary>
        /// Null Data marks the end of the output stream, so completion is raised and the process
        /// released; each non-null line counts as one converted frame.
        /// </summary>
        private void InformBMPAdvanceHandler(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null) {
                if(ConvertToBMPCompleted != null)
                    ConvertToBMPCompleted(this, new EventArgs());
                pbmp.Dispose();
            }
            else {
                if(NewFrameConvertedToBMP != null)
                    NewFrameConvertedToBMP(this, new EventArgs());
            }
        }

        /// <summary>
        /// Same pattern as the BMP handler, for the RGB conversion.
        /// </summary>
        private void InformRGBAdvanceHandler(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                if (ConvertToRGBCompleted != null)
                    ConvertToRGBCompleted(this, new EventArgs());
                prgb.Dispose();
            }
            else
            {
                if (NewFrameConvertedToRGB != null)
                    NewFrameConvertedToRGB(this, new EventArgs());
            }
        }
    }
}
