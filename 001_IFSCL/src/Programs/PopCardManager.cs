/*
 * Shows one pop-up card for a selected map element and runs its resolve and hide sequence. Call
 * picks the card whose type matches the element, hides the rest, activates the panel with its show
 * animation and stores the card as current. LaunchResolve either calls Anm_OnResolveComplete at
 * once or plays the card's door-resolve animation. Anm_OnResolveComplete unlocks the linked door
 * and hides the card. HideCurrent either plays the panel's hide animation or, if the panel is
 * inactive, goes straight to AnmOnHideComplete, which hides every card and deactivates the panel.
 */
using System.Collections.Generic;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs
{
	public class PopCardManager : MonoBehaviour
	{
		#region Fields and Properties

		public PopCard current;
		public List<PopCard> popCards = new List<PopCard>();
		public GameObject forceFieldInfo;
		public GameObject popCardCross;

		/// <summary>
		/// Set only on LaunchResolve's animated path; cleared by Anm_OnResolveComplete or
		/// AnmOnHideComplete.
		/// </summary>
		public bool unlockInProgress;

		#endregion

        public void AnmOnHideComplete()
        {
            foreach (PopCard c in popCards)
            {
                c.Hide();
            }
            unlockInProgress = false;
            gameObject.SetActive(false);
        }

        public void Init()
        {
            foreach (PopCard p in popCards)
            {
                p.gameObject.SetActive(false);
            }
            forceFieldInfo.SetActive(false);
            popCardCross.SetActive(false);
            gameObject.SetActive(false);
        }

        public void CallShieldedAnim()
        {
            // Turning the cross off and then on re-enables it even if it was already active, so it
            // reappears on repeated calls.
            popCardCross.SetActive(false);
            popCardCross.SetActive(true);
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().PlayOneShot(BanqueSonore.instance.data.webPasswordHide);
            ProgramsF.GetA_SC<PrgReplikaFactoryMap>().AffSentence("destructionUnavailableForceField", MSGcolor.grey);
        }

        public PopCard GetPopCardByType(ElementTypes _pp)
        {
            foreach (PopCard c in popCards)
            {
                if (c.pType == _pp)
                {
                    return c;
                }
            }
            // Reports the missing type and returns null instead of throwing.
            MSG.AffCriticalInfo("cannot find popCard of type " + _pp);
            return null;
        }

        public void DisplayForceFieldInfo(bool onOff)
        {
            forceFieldInfo.SetActive(onOff);
        }

        public void LaunchResolve(bool direct = false)
        {
            if (current != null)
            {
                // The direct path skips the animation and never sets unlockInProgress.
                if (direct)
                {
                    Anm_OnResolveComplete();
                    return;
                }
                unlockInProgress = true;
                current.GetComponentInChildren<Animator>().Play("popCardDoorResolve", -1, 0f);
            }
        }

        public void HideCurrent()
        {
            if ((bool)current)
            {
                current.Hide();
            }
            // An inactive panel cannot play its hide animation, so the cleanup runs immediately
            // instead.
            if (gameObject.activeSelf)
            {
                gameObject.GetComponent<Animator>().Play("popCardHide", -1, 0f);
                return;
            }
            AnmOnHideComplete();
        }

        public void Anm_OnResolveComplete()
        {
            if (current != null)
            {
                // The card's linked element must carry a ReplikaFactoryDoor component.
                current.linkedElement.GetComponent<ReplikaFactoryDoor>().DoUnlock();
            }
            unlockInProgress = false;
            HideCurrent();
        }

        public void Call(ReplikaFactoryElement _e, bool withBtnActions = true)
        {
            PopCard t = GetPopCardByType(_e.elementType);
            foreach (PopCard m in popCards)
            {
                // The selected card is skipped so it is not hidden before Show is called on it.
                if (t != m)
                {
                    m.Hide();
                }
            }
            gameObject.SetActive(true);
            gameObject.GetComponent<Animator>().Play("popCardShow", -1, 0f);
            t.Show(_e);
            current = t;
            // With false, the call-to-action buttons are left as they were.
            if (withBtnActions)
            {
                ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.callToAction.SetBtnActions(_e, true);
            }
        }
	}
}
