/*
 * Refills the text with fifty random digit runs every 0.05 seconds, for as long as the component
 * stays enabled.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

public class RandomText : MonoBehaviour
{
    public TextMeshPro txt;
    void Start()
    {
        StartCoroutine(LoopText());
    }

    public IEnumerator LoopText()
    {
        while (enabled)
        {
            txt.text = "";

            for (int i = 0; i < 50; i++)
            {
                // The cast is to long because values reach ten billion, which is beyond int range.
                txt.text += ((long)Mathf.Floor(UnityEngine.Random.Range(1111111111f, 10000000000f))).ToString();
            }

            yield return new WaitForSeconds(0.05f);
        }
    }
}
