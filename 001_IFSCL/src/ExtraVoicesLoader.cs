/*
 * Plays a voice clip from streamingAssets/extravoices/<folder>. PlayExtraVoice starts a coroutine
 * that looks for the clip as .wav, .mp3 or .ogg, loads it with a UnityWebRequest of the matching
 * AudioType, and plays it on the serialized AudioSource. latest holds the last path accepted, so
 * asking again for the same file does nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;
namespace IFSCL
{
    public class ExtraVoicesLoader : MonoBehaviour
    {
        public string latest;
        [SerializeField] AudioSource audioSource;
        public void Awake()
        {
            latest = "";
        }

        public void PlayExtraVoice(string folderName, string clipName)
        {
            StartCoroutine(LoadAndPlay(folderName, clipName));
        }
        private string FindAudioFile(string folderName, string clipName)
        {
            string[] extensions = { ".wav", ".mp3", ".ogg" };

            string folderPath = Path.Combine(Application.streamingAssetsPath, "extravoices", folderName);

            // Extensions are tried in array order, so a .wav file wins over an .mp3 or .ogg file
            // of the same name.
            foreach (string ext in extensions)
            {
                string fullPath = Path.Combine(folderPath, clipName + ext);

                if (File.Exists(fullPath))
                {
                    return fullPath;
                }
            }

            Debug.LogError($"[ExtraVoiceLoader] Fichier introuvable : {clipName}");
            return null;
        }
        private AudioType GetAudioType(string path)
        {
            // The suffix checks are case-sensitive, and any path not ending in .mp3 or .ogg is
            // loaded as WAV.
            if (path.EndsWith(".mp3")) return AudioType.MPEG;
            if (path.EndsWith(".ogg")) return AudioType.OGGVORBIS;
            return AudioType.WAV;
        }
        private IEnumerator LoadAndPlay(string folder, string clipName)
        {
            string path = FindAudioFile(folder, clipName);
            if (latest == path)
            {
                yield break;
            }
            if (path == null)
                yield break;
            // latest is set before the load, so if this load fails, a later request for the same
            // file is still skipped until a different path is accepted.
            latest = path;
            using (UnityWebRequest req = UnityWebRequestMultimedia.GetAudioClip("file://" + path, GetAudioType(path)))
            {
                yield return req.SendWebRequest();

                if (req.result != UnityWebRequest.Result.Success)
                {
                    Debug.LogError($"Erreur chargement {clipName} : {req.error}");
                    yield break;
                }

                audioSource.clip = DownloadHandlerAudioClip.GetContent(req);
                audioSource.Play();
            }
        }
    }
}
