/*
 * Collects log lines in one static string, echoes each to the console, and redraws the label every
 * frame.
 */
using UnityEngine;
using TMPro;


public class DirectEditorLoading : MonoBehaviour
{

    public TextMeshProUGUI txt;

    static string content = "";

    public static void Log(string _string)
    {
        content = content + _string + "\n";
        Debug.Log(_string);
    }

    void Update()
    {
        txt.text = content;
    }
}
