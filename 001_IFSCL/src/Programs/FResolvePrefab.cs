/*
 * Shows a panel whose background sprite and icon follow a color name, and can close the owning
 * window after a delay. Start adds each instance to the shared static list, which stays filled
 * until RazALL empties it. startTimer runs AutoClose, which waits two seconds and then closes ac's
 * window if it is open. razTimer cancels a pending close.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace IFSCL.Programs
{
    public class FResolvePrefab : FContentPrefab
    {
        public Coroutine myTimer;
        public AudioSource anomalieBoucle;

        public Image bg;

        public Sprite resolveBgColor_green;
        public Sprite resolveBgColor_yellow;
        public Sprite resolveBgColor_blue;
        public Sprite resolveBgColor_purple;
        public GameObject icon_green;
        public GameObject icon_yellow;
        public GameObject icon_blue;
        public GameObject icon_purple;

        public PrgResolve ac;

        public static List<FResolvePrefab> liste = new List<FResolvePrefab>();

        /// <summary>
        /// A name outside the four cases changes nothing. A match only turns its own icon on, so a
        /// second call with another color leaves both icons visible.
        /// </summary>
        public void SetColor(string _color)
        {
            switch (_color)
            {
                case "purple":
                    icon_purple.SetActive(true);
                    bg.sprite = resolveBgColor_purple;
                    break;

                case "yellow":
                    icon_yellow.SetActive(true);
                    bg.sprite = resolveBgColor_yellow;
                    break;

                case "blue":
                    icon_blue.SetActive(true);
                    bg.sprite = resolveBgColor_blue;
                    break;

                case "green":
                    icon_green.SetActive(true);
                    bg.sprite = resolveBgColor_green;
                    break;
            }
        }

        public void Start()
        {
            liste.Add(this);
        }

        public static void RazALL()
        {
            liste.Clear();
        }

        public IEnumerator AutoClose()
        {
            yield return new WaitForSeconds(2);
            if (ac.IsOpen(false)) ac.CloseWin(false);
            if (myTimer != null) StopCoroutine(myTimer);
        }

        public void startTimer()
        {
            // Each call overwrites myTimer, so razTimer stops only the latest timer while earlier
            // ones keep running.
            myTimer = StartCoroutine(AutoClose());
        }

        public void razTimer()
        {
            if (myTimer != null) StopCoroutine(myTimer);
        }
    }
}
