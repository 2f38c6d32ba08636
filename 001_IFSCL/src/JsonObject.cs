/*
 * Serializable record of five news fields, filled from a JSON string through Unity's JsonUtility.
 */
using System;
using UnityEngine;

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
        // Fields missing from the JSON keep their default, null for these strings.
        return JsonUtility.FromJson<JsonObject>(jsonString);
    }

    public JsonObject() { }
}
