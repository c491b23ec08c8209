// Stand-in for Unity's WWW download and its networking: it really downloads, http and https through
// HttpClient and file:// from disk, before the constructor returns; error holds the failure.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using StbImageSharp;
using UnityEngine.Networking;

namespace UnityEngine {
	public class WWW {
		public readonly byte[] bytes = new byte[0];
		public readonly string error;

		public WWW (string url) {
			try {
				bytes = Download.Bytes (url);
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public string text => Encoding.UTF8.GetString (bytes);

		/// <summary>Decodes a PNG or JPEG and resizes the texture to the image.</summary>
		public void LoadImageIntoTexture (Texture2D texture) {
			ImageResult image = ImageResult.FromMemory (bytes, ColorComponents.RedGreenBlueAlpha);
			texture.width = image.Width;
			texture.height = image.Height;
		}
	}
}

namespace UnityEngine.Networking {
	public static class Download {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };

		public static byte[] Bytes (string url) {
			Uri uri = new Uri (url);
			return uri.IsFile ? File.ReadAllBytes (uri.LocalPath) : http.GetByteArrayAsync (uri).GetAwaiter ().GetResult ();
		}
	}
}
