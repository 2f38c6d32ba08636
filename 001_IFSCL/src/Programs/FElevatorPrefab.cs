/*
 * Shows a direction arrow while a 3D elevator moves. Starting a move fades the arrow in, enables
 * its animator only after the fade, and rotates the arrow to match the direction. Ending a move
 * fades the arrow out, then deactivates it.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FElevatorPrefab : FContentPrefab
    {
        public TextMeshProUGUI levelNum;
        public GameObject arrow;
        public TextMeshProUGUI doorDamageStatusTXT;
        public GameObject doorDamageStatus;
        public Image pressureFill;
        public TextMeshProUGUI hackStatusTXT;
        public GameObject hackStatus;

		public void OnEndMove_From3DElevator(Elevator3D _ev)
		{
			if(!arrow.activeInHierarchy)
				return;
			// Killing tweens first stops an unfinished fade-in from completing and re-enabling the
			// animator during the fade-out.
			arrow.GetComponent<Image>().DOKill();
			arrow.GetComponent<Animator>().enabled = false;
			arrow.GetComponent<Image>().DOFade(0, 0.5f).OnComplete(HideArrow);
		}
		
		private void HideArrow() {
			arrow.SetActive(false);
		}

		private void EnableArrowAnimator()
		{
			arrow.GetComponent<Animator>().enabled = true;
		}
		
		public void OnStartMove_From3DElevator(Elevator3D _ev)
		{
			if (!arrow.activeSelf)
			{
				arrow.SetActive(true);
				arrow.GetComponent<Image>().DOKill();
				arrow.GetComponent<Animator>().enabled = false;
				arrow.GetComponent<Image>().DOFade(1, 0.5f).OnComplete(EnableArrowAnimator);
			}
			if (_ev.IsGoingDown())
			{
				// With zero duration the rotation applies at once: 0 degrees points down, 180
				// points up.
				arrow.transform.DORotate(new Vector3(0,0,0), 0f);
			}
			else
			{
				arrow.transform.DORotate(new Vector3(0,0,180), 0f);
			}
		}
		
		public void Start()
		{
			arrow.GetComponent<Animator>().enabled = false;
			arrow.SetActive(false);
        }
	}
}
