/*
 * Shows one category of Zeller entries as a selectable text list and drives the cursor, opening
 * and going back from the keyboard. DisplayAndFeed picks the entry array for a category and writes
 * one "> " line per entry, greying the ones that are access-denied or updating. Each frame, Update
 * moves the zellerLine highlight to the row at zellerLineIndex. OnKeyboardShortcuts reads the
 * arrow and enter keys and returns true only when it used a key. isDisplaying blocks key handling
 * while the list text is being built.
 */
using TMPro;
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL.Programs.Zeller
{
    public class ZellerLinesArray : MonoBehaviour
    {
        public TextMeshProUGUI TXT;

        /// <summary>
        /// Cursor row within entries, kept between 0 and the category's count minus one by the up
        /// and down wrap-around.
        /// </summary>
        public int zellerLineIndex = 0;

        public ZellerLine zellerLine;

        private bool isDisplaying = false;

        public ZellerElement arrayType;

        /// <summary>
        /// Filled by DisplayAndFeed, and Enter indexes it with zellerLineIndex, so a list must be
        /// fed before Enter is pressed.
        /// </summary>
        private ZellerElement[] entries;

        public void Update()
        {
            zellerLine.UpdatePos(this.TXT, zellerLineIndex);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
            this.isDisplaying = false;
        }

        public bool OnKeyboardShortcuts()
        {
            // Ignores keys while the panel is hidden or still being filled, and returns false so
            // the caller can pass the key elsewhere.
            if (!this.gameObject.activeInHierarchy || isDisplaying) return false;

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_back, OSTarget.CA);
                // From the project's own entries, going back leads to the project list; from any
                // other category it leads back inside the project.
                if (arrayType == ZellerElement.insideProject)
                {
                    PupitreCa.instance.Call_ProjectsList();
                }
                else
                {
                    PupitreCa.instance.BackTo_InsideProject();
                }
                return true;
            }

            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_enter, OSTarget.CA);
                // The access check runs first, so an entry that is both denied and updating shows
                // the access-rights warning, not the update one.
                if (ZellerData.IsAccessDenied(entries[zellerLineIndex]))
                {
                    PupitreCa.instance.DisplayWarning(MSG.GetSentence("accessDenied").ToUpper() + "\n<color=red>" + MSG.GetSentence("accessRightsRequired").ToUpper() + "</color>", false);
                    return true;
                }
                if (ZellerData.IsUpdating(entries[zellerLineIndex]))
                {
                    PupitreCa.instance.DisplayWarning(MSG.GetSentence("accessDenied").ToUpper() + "\n<color=yellow>" + MSG.GetSentence("updateInProgress").ToUpper() + "</color>", false);
                    return true;
                }
                PupitreCa.instance.DisplayColumnOrArray(entries[zellerLineIndex], 1f);
                return true;
            }

            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_cursorUpDown, OSTarget.CA);
                // Wraps past the end; with 5 entries, pressing down at row 4 returns to row 0.
                if (zellerLineIndex < ZellerData.GetCountList(arrayType) - 1)
                {
                    zellerLineIndex++;
                }
                else
                {
                    zellerLineIndex = 0;
                }
                return true;
            }

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_cursorUpDown, OSTarget.CA);
                if (zellerLineIndex > 0)
                {
                    zellerLineIndex--;
                }
                else
                {
                    // Wraps to the last row; with 5 entries, pressing up at row 0 goes to row 4.
                    zellerLineIndex = ZellerData.GetCountList(arrayType) - 1;
                }
                return true;
            }

            return false;
        }

        public void DisplayAndFeed(ZellerElement _arrayType)
        {
            isDisplaying = true;
            // Loads ZellerData on first use, before any entries array is read.
            if (!ZellerData.init) { ZellerData.InitData(); }

            this.gameObject.SetActive(true);
            // Clears the old list so the new category's lines aren't appended to it.
            this.TXT.text = "";

            arrayType = _arrayType;

            switch (arrayType)
            {
                case ZellerElement.insideProject:
                    entries = ZellerData.entries_InsideProject;
                    break;
                case ZellerElement.scStatus:
                    entries = ZellerData.entries_ScStatus;
                    break;
                case ZellerElement.security:
                    entries = ZellerData.entries_Security;
                    break;
                case ZellerElement.legal:
                    entries = ZellerData.entries_Legal;
                    break;
                case ZellerElement.execution:
                    entries = ZellerData.entries_Execution;
                    break;
                default:
                    return;
            }

            int cycle = 0;
            foreach (ZellerElement entry in entries)
            {
                if (ZellerData.IsAccessDenied(entry))
                {
                    this.TXT.text += "<color=grey>> " + MSG.GetWord(entry.ToString()).ToUpper() + "</color>";
                }
                else if (ZellerData.IsUpdating(entry))
                {
                    this.TXT.text += "<color=grey>> " + MSG.GetWord(entry.ToString()).ToUpper() + "</color>";
                }
                else
                {
                    this.TXT.text += "> " + MSG.GetWord(entry.ToString()).ToUpper();
                }
                // Adds a line break only between entries, so 3 entries give 2 breaks and no empty
                // trailing line that the highlight could land on.
                if (cycle < entries.Length - 1) { this.TXT.text += "\n"; }
                cycle++;
            }

            isDisplaying = false;
        }
    }
}
