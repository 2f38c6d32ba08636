/*
 * Shows a 0–100 progress value as a fill bar and a two-digit percentage, and sets every letter
 * label to a random entry of alphabet on each update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class FMaterCodeGeneratorPrefab : Programs.FContentPrefab
    {
        public Image fillBar;
        public Text fillText;
        public Text[] letters;

        public AudioSource loopAudioSource;
        
        public string[] alphabet = {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "X",
            "Y",
            "Z",
        };

        public void UpdateValues(float value)
        {
            fillBar.fillAmount = value / 100f;
            // The 00 format rounds and pads, so 7.6 shows as "08%".
            fillText.text = string.Format("{0:00}%", value);
            Text[] array = letters;
            foreach (Text text in array)
            {
                text.text = alphabet[UnityEngine.Random.Range(0, alphabet.Length)];
            }
        }

	}
}
