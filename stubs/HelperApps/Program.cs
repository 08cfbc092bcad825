// Replacement for the external helper tools that YuvToBmpConverter and InstrumentationGenerator
// start. One program does the work of the tool whose name its file carries: YUV444toRGB,
// YUV422toRGB and YUV420toRGB (planar 8-bit YUV to interleaved 8-bit RGB), RGBtoBMP (RGB to
// 24-bit BMP files) and InstrumentDirac, a stand-in that only decodes the Dirac stream with ffmpeg
// and draws no instrumentation.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace DiracTCC.HelperApps
{
    static class Program
    {
        static int Main(string[] args)
        {
            var name = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
            switch (name)
            {
                case "YUV444toRGB": return YuvToRgb(args, 1, 1);
                case "YUV422toRGB": return YuvToRgb(args, 2, 1);
                case "YUV420toRGB": return YuvToRgb(args, 2, 2);
                case "RGBtoBMP": return RgbToBmp(args);
                case "InstrumentDirac": return InstrumentDirac(args);
            }
            Console.Error.WriteLine("Ferramenta desconhecida: " + name);
            return 1;
        }

        /// <summary>
        /// "in.yuv" "out.rgb" width height frames; chroma planes are divided by xDiv and yDiv, and
        /// each frame is converted with the full-range BT.601 equations.
        /// </summary>
        static int YuvToRgb(string[] args, int xDiv, int yDiv)
        {
            int width = int.Parse(args[2]), height = int.Parse(args[3]), frames = int.Parse(args[4]);
            int chromaWidth = (width + xDiv - 1) / xDiv, chromaSize = chromaWidth * ((height + yDiv - 1) / yDiv);
            var yuv = new byte[width * height + 2 * chromaSize];
            var rgb = new byte[3 * width * height];
            using (var input = File.OpenRead(args[0]))
            using (var output = File.Create(args[1]))
            {
                for (int frame = 1; frame <= frames && input.Read(yuv, 0, yuv.Length) == yuv.Length; frame++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int c = width * height + (y / yDiv) * chromaWidth + x / xDiv, i = 3 * (y * width + x);
                            double luma = yuv[y * width + x], u = yuv[c] - 128, v = yuv[c + chromaSize] - 128;
                            rgb[i] = Clamp(luma + 1.402 * v);
                            rgb[i + 1] = Clamp(luma - 0.344136 * u - 0.714136 * v);
                            rgb[i + 2] = Clamp(luma + 1.772 * u);
                        }
                    }
                    output.Write(rgb, 0, rgb.Length);
                    Console.WriteLine("Frame {0}", frame);
                }
            }
            return 0;
        }

        static byte Clamp(double value)
        {
            return (byte)Math.Max(0, Math.Min(255, Math.Round(value)));
        }

        /// <summary>
        /// "in.rgb" "folder/prefix" ".suffix" digits first last width height: one bottom-up 24-bit
        /// BMP a frame, numbered from first up to but not including last.
        /// </summary>
        static int RgbToBmp(string[] args)
        {
            int digits = int.Parse(args[3]), first = int.Parse(args[4]), last = int.Parse(args[5]);
            int width = int.Parse(args[6]), height = int.Parse(args[7]), stride = (3 * width + 3) / 4 * 4;
            var rgb = new byte[3 * width * height];
            var bmp = new byte[54 + stride * height];
            bmp[0] = (byte)'B';
            bmp[1] = (byte)'M';
            foreach (var field in new[] { new[] { 2, bmp.Length }, new[] { 10, 54 }, new[] { 14, 40 }, new[] { 18, width },
                new[] { 22, height }, new[] { 26, 1 + (24 << 16) }, new[] { 34, stride * height } })
            {
                BitConverter.GetBytes(field[1]).CopyTo(bmp, field[0]);
            }
            using (var input = File.OpenRead(args[0]))
            {
                for (int frame = first; frame < last && input.Read(rgb, 0, rgb.Length) == rgb.Length; frame++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int from = 3 * (y * width + x), to = 54 + (height - 1 - y) * stride + 3 * x;
                            bmp[to] = rgb[from + 2];
                            bmp[to + 1] = rgb[from + 1];
                            bmp[to + 2] = rgb[from];
                        }
                    }
                    File.WriteAllBytes(args[1] + frame.ToString("D" + digits) + args[2], bmp);
                    Console.WriteLine("Frame {0}", frame);
                }
            }
            return 0;
        }

        /// <summary>
        /// options "in.drc" "out.yuv": decodes the stream to raw YUV, then prints "Done sequence.".
        /// </summary>
        static int InstrumentDirac(string[] args)
        {
            var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", string.Format("-nostdin -loglevel error -y -i \"{0}\" -f rawvideo \"{1}\"",
                args[args.Length - 2], args[args.Length - 1])) { UseShellExecute = false });
            ffmpeg.WaitForExit();
            if (ffmpeg.ExitCode == 0)
            {
                Console.WriteLine("Done sequence.");
            }
            return ffmpeg.ExitCode;
        }
    }
}
