/*
 * Joins zipPath.1 through zipPath.N in order into zipPath and extracts it into persistentDataPath,
 * overwriting existing files. Nothing happens when N is 0 or less, or when any part is missing.
 */
using System.IO;
using System.IO.Compression;
using UnityEngine;

namespace Bege {

	public static class Zipper {

		// <zipPath>.1〜<zipPath>.<parts> をつなげて persistentDataPath に展開する
		public static void UnZip(string zipPath, int parts) {
			if (parts <= 0) {
				return;
			}
			for (int i = 1; i <= parts; i++) {
				if (!File.Exists(zipPath + "." + i)) {
					Debug.Log("missing " + zipPath + "." + i);
					return;
				}
			}
			using (FileStream zip = File.Create(zipPath)) {
				for (int i = 1; i <= parts; i++) {
					using (FileStream part = File.OpenRead(zipPath + "." + i)) {
						part.CopyTo(zip);
					}
				}
			}
			ZipFile.ExtractToDirectory(zipPath, Application.persistentDataPath, true);
		}
	}
}
