/*
 * Shows a contract panel by loading a localized contract text, filling its two placeholders with
 * name lists of employed staff on and off site, and appending a localized article text. A console
 * prompt asking for a signature appears only while the persistent signed flag is false. While the
 * panel is active, the keyboard handler goes back to the legal view, signs the contract by setting
 * that same flag, or scrolls. Hide deactivates the panel and clears the prompt.
 */
using System;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using Cinemachine;

namespace IFSCL.Programs.Zeller
{
    public class ZellerTextFileDisplay : MonoBehaviour
    {
        ///affiche des textes pré-ecris ou semi automatise
        private bool isDisplaying;

        public TextMeshProUGUI textField;
        public UnityEngine.UI.ScrollRect scrollRect;

        public void Hide()
        {
            // Acts only while active, so a repeated call does nothing, including not clearing the
            // console's action-required prompt.
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(value: false);
                isDisplaying = false;
                PupitreCa.instance.HideActionRequired();
            }
        }

        /// <summary>
        /// Joins the names of employed staff marked on site, skipping two fixed surnames. Each name
        /// is followed by a space, so two matches give "A B " with a trailing space, and no match
        /// gives an empty string.
        /// </summary>
        internal static string GetEmployeesOnSite()
        {
            string text = "";
            foreach (ZellerDataEmployee item in ZellerDataEmployee.liste)
            {
                if (item.onSite == EmployeeOnSite.yes && item.nom != "BEAUGRAND" && item.nom != "SILVERMAN" && item.status == EmployeeStatus.employed)
                {
                    text = text + item.nom + " ";
                }
            }

            return text;
        }

        //onSite: qui est sur le terrain ? (car hors de XANA)
        //status: employed or not (=found or not)
        public void DisplayAndFeed(ZellerElement _element)
        {
            /// <summary>
            /// determiner la liste des employes sur le terrain
            /// </summary>
            string GetEmployeesOut()
            {
                // Same filter as GetEmployeesOnSite, but for staff marked as not on site.
                string text = "";
                foreach (ZellerDataEmployee item in ZellerDataEmployee.liste)
                {
                    if (item.onSite == EmployeeOnSite.no && item.nom != "BEAUGRAND" && item.nom != "SILVERMAN" && item.status == EmployeeStatus.employed)
                    {
                        text = text + item.nom + " ";
                    }
                }

                return text;
            }
            isDisplaying = true;
            this.gameObject.SetActive(value: true);
            isDisplaying = false;
            TextAsset textAsset = null;
            try
            {
                // The path ends with the current language code; for "en" it is
                // TextFiles/contractCarthage_en.
                textAsset= Resources.Load<TextAsset>("TextFiles/contractCarthage_" + VarG.langage);
            }
            catch
            {
                Debug.LogWarning("couldn't find contractCarthage file for langage " + VarG.langage);
                textAsset= Resources.Load<TextAsset>("TextFiles/contractCarthage_en");
            }

            // Resources.Load returns null for a missing asset, so this check is what falls back to
            // the English file.
            if (!textAsset)
            {
                textAsset= Resources.Load<TextAsset>("TextFiles/contractCarthage_en");
            }

            if (!textAsset)
            {
                Debug.LogError("couldn't find contractCarthage file");
            }

            // Both lists are rebuilt on every call, so the text reflects the employee data at the
            // moment of display.
            textField.text = textAsset.text.Replace("$EMPLOYEES_ONSITE", GetEmployeesOnSite()).Replace("$EMPLOYEES_OUTSITE", GetEmployeesOut());
            TextAsset textAsset2 = null;
            try
            {
                textAsset2= Resources.Load<TextAsset>("TextFiles/article8_" + VarG.langage);
            }
            catch
            {
                MSG.AffDebugInfo("couldn't find article8 file for langage " + VarG.langage + " fallback to EN");
                textAsset2= Resources.Load<TextAsset>("TextFiles/article8_en");
            }

            if (textAsset2 == null)
            {
                textAsset2= Resources.Load<TextAsset>("TextFiles/article8_en");
            }

            if (textAsset2 == null)
            {
                MSG.AffCriticalInfo("couldn't find article8 file");
            }

            // The article follows the contract after a newline, so the field holds the contract
            // first and the article second.
            textField.text += "\n" + textAsset2.text;
            // Once the contract is signed the prompt is cleared instead of shown, so it appears
            // only while unsigned.
            if (VarG.persistant.is1978ContractSigned)
            {
                PupitreCa.instance.HideActionRequired();
                return;
            }

            // The localized sentence is uppercased and wrapped in a yellow rich-text colour tag.
            PupitreCa.instance.ShowActionRequired("<color=yellow>" + MSG.GetSentence("signatureRequired").ToUpper() + "</color>");
        }

        /// <summary>
        /// Returns true when a key press was consumed. Returns false when the panel is inactive, is
        /// mid-display, or no handled key was pressed. Keys are tested in order, so only the first
        /// match in a frame is handled.
        /// </summary>
        public bool OnKeyboardShortcuts()
        {
            if (!gameObject.activeInHierarchy || isDisplaying)
            {
                return false;
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_back, OSTarget.CA);
                PupitreCa.instance.DisplayColumnOrArray(ZellerElement.legal, 1f);
                return true;
            }
            if(Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_enter, OSTarget.CA);
                // A second Enter only warns. Setting the persistent flag also makes later
                // DisplayAndFeed calls skip the prompt.
                if (VarG.persistant.is1978ContractSigned)
                {
                    PupitreCa.instance.DisplayWarning(MSG.GetSentence("contractAlreadySigned"), false);
                }
                else
                {
                    PupitreCa.instance.DisplayWarning(MSG.GetSentence("contractSignatureComplete"), true);
                    VarG.persistant.is1978ContractSigned = true;
                    PupitreCa.instance.HideActionRequired();
                }
                return true;
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_cursorUpDown, OSTarget.CA);
                // Moves by a quarter of the normalized range. In a ScrollRect 1 is the top and 0
                // the bottom, so Down subtracts and Up adds.
                scrollRect.verticalNormalizedPosition -= 0.25f;
                return true;
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_cursorUpDown, OSTarget.CA);
                scrollRect.verticalNormalizedPosition += 0.25f;
                return true;
            }
            return false;
        }
    }
}
