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
    }
}
