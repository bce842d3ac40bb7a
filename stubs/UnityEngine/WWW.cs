// Stand-in for the Unity engine (no Unity here): WWW reads a local path or file:// address from disk
// (http through HttpClient), and ScreenCapture writes a blank PNG of the screen's size (there is no renderer).
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {

	public class WWW : IDisposable {
		static readonly HttpClient http = new HttpClient();
		readonly Task<byte[]> task;

		public WWW(string url) {
			if (url.StartsWith("http://") || url.StartsWith("https://")) { task = http.GetByteArrayAsync(url); return; }
			string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
			task = File.Exists(path) ? Task.FromResult(File.ReadAllBytes(path)) : Task.FromException<byte[]>(new FileNotFoundException("Couldn't open file " + path));
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return task.IsCompleted && !task.IsCompletedSuccessfully ? task.Exception.InnerException.Message : null; } }
		public byte[] bytes { get { return task.IsCompletedSuccessfully ? task.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public void Dispose() { }
	}

	public static class ScreenCapture {
		public static void CaptureScreenshot(string path) {
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// The file is written before this call returns. Unity captures the screen at the end
			// of the frame, after rendering.
			File.WriteAllBytes(path, BlankPng(Screen.width, Screen.height));
		}

		// 透明なPNG（RGBA、全て0）
		static byte[] BlankPng(int w, int h) {
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, w); BigEndian(ihdr, 4, h);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(new byte[(w * 4 + 1) * h]);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data) {
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type).CopyTo(head, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in new ArraySegment<byte>(head, 4, 4)) crc = Crc(crc, b);
			foreach (byte b in data) crc = Crc(crc, b);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			s.Write(head); s.Write(data); s.Write(tail);
		}

		static uint Crc(uint crc, byte b) {
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			return crc;
		}

		static void BigEndian(byte[] a, int i, int v) { a[i] = (byte)(v >> 24); a[i + 1] = (byte)(v >> 16); a[i + 2] = (byte)(v >> 8); a[i + 3] = (byte)v; }
	}
}
