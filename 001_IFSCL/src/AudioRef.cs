/*
 * Describes an audio asset by file path, kind and music track, and keeps a static registry that
 * the constructor fills with music references. GetByEnum searches that registry, so a track is
 * found only once an AudioRef for it has been constructed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace IFSCL
{
    public class AudioRef
    {
        public static List<AudioRef> musics = new List<AudioRef>();

        public AudioRef(string _assetFilePath, AudioRefType _refType, MusicTrack _Track,bool _useResourceFolder = false)
        {
            assetFilePath = _assetFilePath;
            refType = _refType;
            trackId = _Track;
            useResourceFolder = _useResourceFolder;

            // Only music references join the registry; musics.Contains compares by reference, so
            // it never filters two objects sharing a trackId.
            if (refType == AudioRefType.music && !musics.Contains(this))
            {
                musics.Add(this);
            }
        }

        public AudioRefType refType;
        public MusicTrack trackId;
        public bool useResourceFolder = false;

        public string assetFilePath = "";

        public static AudioRef GetByEnum(MusicTrack _trackEnum)
        {
            // The scan returns the first match, so the earliest-constructed entry wins when
            // trackIds repeat; it returns null when none matches.
            foreach (var item in musics)
            {
                if (item.trackId == _trackEnum)
                {
                    return item;
                }
            }

            return null;
        }
    }

}
