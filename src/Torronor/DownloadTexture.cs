using UnityEngine;
using System;
using System.Collections;
namespace Torronor {
    public class DownloadTexture {
        // Calls back with the texture, or with null when the download failed.
        public static IEnumerator Download(string url, Action<Texture2D> callback) {
            WWW www = new WWW(url);
            yield return www;
            callback(www.error == null ? www.texture : null);
        }
    }
}
