/*
 * Loads two 24-bit BMP files and scores how different they are. The constructor parses both files
 * through GetBitmap and then calls GetDifference, so Difference is ready once construction
 * finishes. The score is the mean absolute difference per colour channel, from 0 for identical
 * pixels up to 255.
 */
using System;
using System.Linq;
using System.IO;

namespace DiracTCC.Business
{
    public class BmpComparer
    {
        public BitMap Bitmap1 { get; set; }
        public BitMap Bitmap2 { get; set; }
        public double Difference { get; set; }

        public BmpComparer(string bmpPath1, string bmpPath2)
        {
            Bitmap1 = GetBitmap(bmpPath1);
            Bitmap2 = GetBitmap(bmpPath2);

            GetDifference();
        }

        /// <summary>
        /// Sums per-channel absolute differences over matching pixel indices, then divides by the
        /// channel count. Example: a 2x1 image where one pixel differs by 10 red and 5 blue gives
        /// 15 / (3*2*1) = 2.5. Only pixel counts are compared, and Width and Height come from
        /// Bitmap1.
        /// </summary>
        private void GetDifference()
        {
            if (Bitmap1.Pixels.Count != Bitmap2.Pixels.Count) {
                throw new Exception("Diferent size bmp's can't be compared! Change implementation!!!");
            }

            Difference = 0;
            for (int i = 0; i < Bitmap1.Pixels.Count; i++)
            {
                Difference += Math.Abs(Bitmap1.Pixels[i].Red - Bitmap2.Pixels[i].Red) +
                              Math.Abs(Bitmap1.Pixels[i].Green - Bitmap2.Pixels[i].Green) +
                              Math.Abs(Bitmap1.Pixels[i].Blue - Bitmap2.Pixels[i].Blue);
            }

            Difference = Difference / (3 * Bitmap1.Width * Bitmap1.Height);
        }

        /// <summary>
        /// Reads the whole file into memory, takes file size, width and height from header offsets
        /// 2, 18 and 22, and reads pixels from offset 54, just past the 14-byte file header and
        /// 40-byte info header. Each pixel is three bytes stored blue, green, red.
        /// </summary>
        private BitMap GetBitmap(string path)
        {
            BitMap bmp = new BitMap();
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, buffer.Length);

                bmp.Size = ExtractByteInt(buffer, 2, 4);
                bmp.Width = ExtractByteInt(buffer, 18, 4);
                bmp.Height = ExtractByteInt(buffer, 22, 4);

                int dataStartPos = 54;

                int padding = GetPadding(bmp);

                for (int i = 0; i < bmp.Height; i++)
                {
                    for (int j = 0; j < bmp.Width; j++)
                    {                        
                        var pixel = new RGB()
                            {
                                Blue = ExtractByteInt(buffer, dataStartPos++, 1),
                                Green = ExtractByteInt(buffer, dataStartPos++, 1),
                                Red = ExtractByteInt(buffer, dataStartPos++, 1)
                            };

                        bmp.Pixels.Add(pixel);
                    }

                    // Skips the pad bytes at the end of each row so the next row starts at its
                    // aligned offset.
                    dataStartPos += padding;
                }
            }

            return bmp;
        }

        private int GetPadding(BitMap bmp)
        {
            if((3 * bmp.Width) % 4 != 0) {
                // A row holds 3*Width bytes, padded to a multiple of 4: Width 5 gives 15 + 1 = 16.
                return 4 - ((3 * bmp.Width) % 4);
            }
            return 0;
        }

        /// <summary>
        /// Decodes size bytes as a little-endian value: bytes 16 then 1 give 16 + 1*256 = 272.
        /// </summary>
        private int ExtractByteInt(byte[] data, int initialPosition, int size)
        {
            int result = 0;
            for (int i = 0; i < size; i++)
            {
                result += data[initialPosition + i] * (int)Math.Pow(256, i);
            }
            return result;
        }
    }
}
