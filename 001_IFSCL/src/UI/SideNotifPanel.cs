/*
 * Shows side notification panels and keeps them in a pool, `SideNotifManager.instance.panels`.
 * There are three kinds: readme-category hints, plain text messages and character phone messages.
 * Each static Create overload reuses a recyclable panel of the matching kind (phone or not phone).
 * If none is free, it instantiates the matching prefab and adds it to the pool. A private Setup
 * then fills the panel, reparents it into the tuto or phone group and calls Show. Hiding runs
 * DoHide, then the animator's hide animation, then Anm_OnHideComplete, then ForceHide, which
 * deactivates the panel and marks it recyclable again.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace IFSCL.UI
{
    public class SideNotifPanel : MonoBehaviour
    {
        [SerializeField]
        public Animator animator;

        public TextMeshProUGUI tutoTXT;

        /// <summary>
        /// True only while the panel sits free in the pool. ForceHide sets it and Show clears it.
        /// </summary>
        public bool recyclable = false;

        /// <summary>
        /// ReadmeCat.none means the panel has no readme page to open on click.
        /// </summary>
        public ReadmeCat tutoCategory;

        /// <summary>
        /// Set by DoHide and cleared by Show or ForceHide, so clicks and repeat hides during the
        /// hide animation are ignored.
        /// </summary>
        public bool isHiding = false;

        public Image iconFace, iconPhone;
        /// <summary>
        /// Not set by any Setup. It decides which pool slot and which group a panel belongs to.
        /// </summary>
        public bool isPhoneNotif = false;


        public void DoHide()
        {
            if (isHiding)
                return;
            isHiding = true;
            // The panel stays active until the hide animation calls Anm_OnHideComplete.
            animator.SetBool("visible", false);
        }

        private void Setup(ReadmeCat _cat)
        {
            tutoCategory = _cat;
            tutoTXT.text = ReadmeConfigList.GetREF(_cat).GetTranslatedName();
            transform.SetParent(SideNotifManager.instance.tutoNotifGroup.transform);
            Show();
        }
        public void Anm_OnHideComplete()
        {
            // Puts the "visible" bool back to true before ForceHide deactivates the panel. Show
            // also sets it true on reuse.
            animator.SetBool("visible", true);
            ForceHide();
        }
        public void OnHideClick()
        {
            DoHide();
        }
        /// <summary>
        /// Like the other overloads this one reparents the panel into its group.
        /// </summary>
        private void Setup(string _msg)
        {
            tutoCategory = ReadmeCat.none;
            tutoTXT.text = _msg;
            transform.SetParent(SideNotifManager.instance.tutoNotifGroup.transform);
            Show();
        }




        public void OnReadClick()
        {
            if (isHiding)
                return;

            if (tutoCategory != ReadmeCat.none)
            {
                // Only tuto_04y_clear opens the readme with the CMD origin. Every other category
                // uses the help origin.
                if (tutoCategory == ReadmeCat.tuto_04y_clear)
                    ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.sideNotif_toCMD, false);
                else
                    ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.sideNotif_toHelp, false);


                ReadmeOverlay.Instance.SelectCategory(tutoCategory);
            }

            DoHide();
        }


        private void Setup(CharacterBase _nm, bool _withPhone, string _txt)
        {
            tutoCategory = ReadmeCat.none;
            tutoTXT.text = _txt;
            iconFace.sprite = SpriteSheet.GetHintPortrait(_nm, CostumeType.EarthS3);
            iconPhone.enabled = _withPhone;
            transform.SetParent(SideNotifManager.instance.phoneNotifGroup.transform);
            Show();
        }

        private void Show()
        {
            isHiding = false;
            recyclable = false;

            // Setup has just reparented the panel, so this checks the target group. If it is
            // inactive, the notif zone and the group chosen by isPhoneNotif are switched on first.
            if (!this.gameObject.transform.parent.gameObject.activeInHierarchy)
            {
                Debug.LogWarning("parent not active (yet awake) for notif panel!");

                RealWorldCanvas.instance.notifZone.UpdateVisibility(true);

                if (isPhoneNotif)
                    SideNotifManager.instance.phoneNotifGroup.gameObject.SetActive(true);
                else
                    SideNotifManager.instance.tutoNotifGroup.gameObject.SetActive(true);
            }


            this.gameObject.SetActive(true);
            animator.SetBool("visible", true);

            if (isPhoneNotif)
            {
                SideNotifManager.instance.CheckPhoneGroup_Visibility();

                // The SMS sound plays only if the visibility check left the phone group active.
                if (SideNotifManager.instance.phoneNotifGroup.gameObject.activeSelf)
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.phoneSmsNotif);
            }

            else
                SideNotifManager.instance.CheckTutoGroup_Visibility();
        }

        public void Awake()
        {
            Debug.Log("notifPanelAwake");
            // A new panel starts hidden. Create and Show activate it again when it is used.
            this.gameObject.SetActive(false);
        }


        /// <summary>
        /// This must be started as a coroutine. After 5 seconds DoHide does nothing if the panel is
        /// already hiding.
        /// </summary>
        public IEnumerator DelayedHide()
        {
            yield return new WaitForSeconds(5f);
            DoHide();
        }

        public void ForceHide()
        {
            this.gameObject.SetActive(false);

            isHiding = false;
            recyclable = true;
            // Clears the link so a recycled panel cannot open a stale readme category.
            tutoCategory = ReadmeCat.none;

            if (isPhoneNotif)
                SideNotifManager.instance.CheckPhoneGroup_Visibility();
            else
                SideNotifManager.instance.CheckTutoGroup_Visibility();
        }

        public static void Create(string _msg)
        {
            // Only this overload drops duplicates. If any panel in use, phone panels included,
            // already shows the same text, nothing is created.
            foreach (SideNotifPanel panel in SideNotifManager.instance.panels)
            {
                if (!panel.recyclable && panel.tutoTXT.text == _msg)
                    return;
            }

            foreach (SideNotifPanel panel in SideNotifManager.instance.panels)
            {
                // Reuses the first free non-phone panel, so text panels and category panels share
                // one pool.
                if (panel.recyclable && !panel.isPhoneNotif)
                {
                    panel.gameObject.SetActive(true);
                    panel.Setup(_msg);
                    return;
                }
            }

            // The panel is created under the manager with worldPositionStays false, then Setup
            // moves it into its group.
            GameObject go = Instantiate(SideNotifManager.instance.notifPanel_Text_Prefab, SideNotifManager.instance.gameObject.transform, false);
            SideNotifManager.instance.panels.Add(go.GetComponent<SideNotifPanel>());
            go.SetActive(true);
            go.GetComponent<SideNotifPanel>().Setup(_msg);
        }

        public static void Create(CharacterBase _nm, bool _withPhone, string _txt)
        {
            foreach (SideNotifPanel panel in SideNotifManager.instance.panels)
            {
                // Phone messages reuse only phone panels and never drop duplicates.
                if (panel.recyclable && panel.isPhoneNotif)
                {
                    panel.gameObject.SetActive(true);
                    panel.Setup(_nm, _withPhone, _txt);
                    return;
                }
            }

            GameObject go = Instantiate(SideNotifManager.instance.notifPanel_Phone_Prefab, SideNotifManager.instance.gameObject.transform, false);
            SideNotifManager.instance.panels.Add(go.GetComponent<SideNotifPanel>());
            go.SetActive(true);
            go.GetComponent<SideNotifPanel>().Setup(_nm, _withPhone, _txt);
        }

        public static void Create(ReadmeCat _cat)
        {
            foreach (SideNotifPanel panel in SideNotifManager.instance.panels)
            {
                if (panel.recyclable && !panel.isPhoneNotif)
                {
                    panel.gameObject.SetActive(true);
                    panel.Setup(_cat);
                    return;
                }
            }

            GameObject go = Instantiate(SideNotifManager.instance.notifPanel_Text_Prefab, SideNotifManager.instance.gameObject.transform, false);
            SideNotifManager.instance.panels.Add(go.GetComponent<SideNotifPanel>());
            go.SetActive(true);
            go.GetComponent<SideNotifPanel>().Setup(_cat);
        }
    }
}
