// Stand-in for Unity's UnityEngine.Networking.DownloadHandlerAudioClip: makes an AudioClip (named after the file; no samples)
// from the received audio bytes.
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandlerAudioClip : DownloadHandler
    {
        AudioClip m_clip;

        public AudioType audioType { get; }
        public AudioClip audioClip => m_clip;

        public DownloadHandlerAudioClip(string uri, AudioType audioType)
        {
            this.audioType = audioType;
        }

        internal override bool Process()
        {
            base.Process();
            if (data == null || data.Length == 0)
            {
                error = "No audio data";
                return false;
            }
            // The audioType plays no part here: any non-empty bytes give a clip. Unity decodes the
            // bytes according to that type.
            m_clip = new AudioClip { name = Path.GetFileNameWithoutExtension(sourceUrl ?? "") };
            return true;
        }

        public static AudioClip GetContent(UnityWebRequest www)
        {
            return (www.downloadHandler as DownloadHandlerAudioClip)?.audioClip;
        }
    }
}
