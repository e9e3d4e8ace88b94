// Stand-in of the Unity engine, written from the callers in src/.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        // Nothing is rendered: the file is a black PNG of the screen's size times superSize.
        public static void CaptureScreenshot(string filename, int superSize)
        {
            // The file is written at once, while Unity writes it at the end of the frame.
            int w = System.Math.Max(1, Screen.width * superSize), h = System.Math.Max(1, Screen.height * superSize);
            var idat = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + w * 3]; // filter byte, then RGB
                for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
            }
            using (var f = File.Create(filename))
            {
                f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                Chunk(f, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w,
                    (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 2, 0, 0, 0 });
                Chunk(f, "IDAT", idat.ToArray());
                Chunk(f, "IEND", new byte[0]);
            }
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
            Int(s, (uint)data.Length);
            s.Write(t, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte[] part in new[] { t, data })
                foreach (byte b in part)
                {
                    crc ^= b;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            Int(s, ~crc);
        }

        static void Int(Stream s, uint v)
        {
            s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
        }
    }
}
