/*
 * Serializable holder for a news entry read from JSON with JsonUtility, which fills the fields
 * whose names match the JSON keys.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;

namespace IFSCL
{
    [Serializable]
    public class JsonObject
    {
        public string id;
        public string numVersion;
        public string newsType;
        public string urlEN;
        public string urlFR;

        public static JsonObject CreateFromJSON(string jsonString)
        {
            return JsonUtility.FromJson<JsonObject>(jsonString);
        }
    }
}
