/*
 * Shows an anomaly panel: on open the large icon is visible and the info panel hidden, and
 * StartTimer swaps them after one second, resizes the linked program and shows the auto-close
 * gauge. Closing stops that pending swap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class FAnomalyPrefab : FContentPrefab
	{
		public AudioSource anomalieBoucle;

		public PrgAnomaly actionLinked;

		public Text descriptionTXT;

		public GameObject infoPanel;

		public Image anomalyBigIcon;

		public Coroutine displayCC;

		/// <summary>
		/// Shared by all instances; Start adds each instance once, and RazALL empties it.
		/// </summary>
		public static List<FAnomalyPrefab> liste = new List<FAnomalyPrefab>();

		public static void RazALL()
		{
			liste.Clear();
		}

		public void Init(PrgAnomaly _ac)
		{
			actionLinked = _ac;
		}

		public void OnOpenCall()
		{
			infoPanel.SetActive(value: false);
			autoCloseGauge.Hide();
			anomalyBigIcon.enabled = true;
		}

		public void OnCloseStarted()
		{
			if (displayCC != null)
			{
				// Without this, the delayed swap could still run after closing began.
				StopCoroutine(displayCC);
			}
		}

		public IEnumerator DisplayInfo()
		{
			yield return new WaitForSeconds(1f);
			anomalyBigIcon.enabled = false;
			infoPanel.SetActive(value: true);
			// Keeps the base width and sets the height to 122.
			actionLinked.ChangerTailleOriginelle(actionLinked.baseSize.x, 122f, false, false);
			autoCloseGauge.Display();
		}

		public void StartTimer()
		{
			displayCC = StartCoroutine(DisplayInfo());
		}

		public void Start()
		{
			if (!liste.Contains(this))
			{
				liste.Add(this);
			}
		}
	}
}
