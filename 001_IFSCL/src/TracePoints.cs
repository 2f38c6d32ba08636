using System;
using UnityEngine;
using System.Collections.Generic;

namespace IFSCL
{
    public class TracePoints : MonoBehaviour
    {
        public List<GameObject> listePoints = new List<GameObject>();

        /// <summary>
        /// Hidden on start until something else activates it.
        /// </summary>
        private void Start()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Points at index convertTotal or beyond end white; zero or a negative count leaves every
        /// point white, and a count above listePoints.Count highlights all of them.
        /// </summary>
        public void UpdateColors(int convertTotal)
        {
            // Every point is reset first, so points highlighted by an earlier, larger call turn
            // white again.
            foreach (GameObject a in listePoints)
            {
                a.GetComponent<UnityEngine.UI.Image>().color = Color.white;
            }
            for (var i = 0; i < convertTotal; i++)
            {
                if (i >= listePoints.Count)
                {
                    break;
                }
                listePoints[i].GetComponent<UnityEngine.UI.Image>().color = global::ColorParameterList.instance.meteorColorPoint;
            }
        }

        /// <summary>
        /// Returns null for an index outside the list, so callers must check before using the
        /// transform.
        /// </summary>
        public Transform getPoint(int a)
        {
            if (a < listePoints.Count && a >= 0)
            {
                return listePoints[a].transform;
            }
            return null;
        }

        public void SetAllWhite()
        {
            foreach (GameObject a in listePoints)
            {
                a.GetComponent<UnityEngine.UI.Image>().color = Color.white;
            }
        }

        public void SetAllRed()
        {
            foreach (GameObject a in listePoints)
            {
                a.GetComponent<UnityEngine.UI.Image>().color = global::ColorParameterList.instance.meteorColorPoint;
            }
        }

        // Trace display used by MonitorMeteor.UpdateDecompteAnim, written from its calls (helper progA):
        // "display until n" shows the first n points and hides the rest, "highlight until n" colours
        // the first n points with the meteor colour and the rest white (as UpdateColors), "all X"
        // colours every point. An n past the list covers every point.

        /// <summary>
        /// Point n, clamped to the list, where the meteor marker goes; null for an empty trace.
        /// </summary>
        public Transform GetTraceEnd(int n)
        {
            if (listePoints.Count == 0)
            {
                return null;
            }
            return listePoints[Mathf.Clamp(n, 0, listePoints.Count - 1)].transform;
        }

        public void SetDisplayUntilPoint(int n)
        {
            for (int i = 0; i < listePoints.Count; i++)
            {
                listePoints[i].SetActive(i < n);
            }
        }

        public void UpdateDisplayUntilPoint(int n)
        {
            SetDisplayUntilPoint(n);
        }

        public void SetAllHighlightUntilPoint(int n)
        {
            UpdateColors(n);
        }

        public void SetDisplayUntilAndAllHighlightUntilPoint(int n)
        {
            SetDisplayUntilPoint(n);
            UpdateColors(n);
        }

        public void UpdateDisplayUntilAndAllHighlightUntilPoint(int n)
        {
            SetDisplayUntilAndAllHighlightUntilPoint(n);
        }

        public void SetAllBlue()
        {
            SetAllColor(Color.blue);
        }

        public void SetAllGreen()
        {
            SetAllColor(Color.green);
        }

        void SetAllColor(Color c)
        {
            foreach (GameObject a in listePoints)
            {
                a.SetActive(true);
                a.GetComponent<UnityEngine.UI.Image>().color = c;
            }
        }
    }
}
