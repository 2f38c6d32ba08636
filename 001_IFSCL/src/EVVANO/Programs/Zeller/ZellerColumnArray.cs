/*
 * Builds a text table of either projects or organization employees inside a set of text columns,
 * tracks a highlighted row, and handles keyboard navigation over it. DisplayAndFeed fills the
 * columns from the static data lists and reveals them with a mask fill tween. Until that reveal
 * finishes, isDisplaying makes OnKeyboardShortcuts ignore input, and Hide cancels the tween. Each
 * frame, Update passes the first column and the current row index to zellerLine to position the
 * highlight. OnKeyboardShortcuts returns true only when it handled a key.
 */
using TMPro;
using UnityEngine;
using IFSCL;
using DG.Tweening;
using UnityEngine.UI;
using EVVANO.RealWorld;

using IFSCL.RealWorld;
using IFSCL.Programs.Zeller;
namespace EVVANO.Programs.Zeller
{
    public class ZellerColumnArray : MonoBehaviour
    {
        /// <summary>
        /// Each text element holds one whole column: a header, then one row per newline.
        /// </summary>
        public TextMeshProUGUI[] columns;
        /// <summary>
        /// Row cursor into the list for arrayType; the arrow keys wrap it at both ends.
        /// </summary>
        public int zellerLineIndex = 0;
        public ZellerLine zellerLine;
        public Image mask;
        public ZellerElement arrayType;
        /// <summary>
        /// Set by DisplayAndFeed and cleared when the reveal tween completes, or by Hide.
        /// </summary>
        bool isDisplaying = false;

        public void Update()
        {
            // Guard so an empty columns array never indexes element 0.
            if (columns.Length != 0) zellerLine.UpdatePos(columns[0], zellerLineIndex);
        }

        public bool OnKeyboardShortcuts()
        {
            // Returning false while inactive or mid-reveal lets the caller treat the key as
            // unhandled.
            if (!gameObject.activeInHierarchy || isDisplaying) return false;

            // Left arrow is ignored on the top-level projects list. From insideProject it returns
            // to the project list, and from any other view it goes back to insideProject.
            if (Input.GetKeyDown(KeyCode.LeftArrow) && arrayType != ZellerElement.projects)
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_back, OSTarget.CA);
                if (arrayType == ZellerElement.insideProject)
                {
                    PupitreCa.instance.Call_ProjectsList();
                    return true;
                }
                PupitreCa.instance.BackTo_InsideProject();
                return true;
            }

            // Shutdown is offered only from the projects list while the console is booted.
            if (Input.GetKeyDown(KeyCode.S) && PupitreCa.instance.GetStatus() == BootStatus.booted && arrayType == ZellerElement.projects)
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_enter, OSTarget.CA);
                PupitreCa.instance.Shutdown(false, true);
                return true;
            }

            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_enter, OSTarget.CA);
                if (arrayType == ZellerElement.projects)
                {
                    // Opens the project under the cursor unless its assignation reads "classified"
                    // in any letter case. For other views, Enter only plays the sound but still
                    // counts as handled.
                    if (ZellerDataProject.liste[zellerLineIndex].assignation.ToLower() != "classified")
                        PupitreCa.instance.DisplayColumnOrArray(ZellerElement.insideProject, 1f);
                    else
                        PupitreCa.instance.DisplayWarning(MSG.GetSentence("accessDenied").ToUpper(), false);
                }
                return true;
            }

            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_cursorUpDown, OSTarget.CA);
                // Wraps downward, e.g. with 4 rows index 3 goes to 0.
                if (zellerLineIndex < ZellerData.GetCountList(arrayType) - 1) zellerLineIndex++;
                else zellerLineIndex = 0;
                return true;
            }

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.CA_cursorUpDown, OSTarget.CA);
                // Wraps upward, e.g. with 4 rows index 0 goes to 3.
                if (zellerLineIndex > 0) zellerLineIndex--;
                else zellerLineIndex = ZellerData.GetCountList(arrayType) - 1;
                return true;
            }

            return false;
        }

        public void DisplayAndFeed(ZellerElement _arrayType, float delay = 0f)
        {

            isDisplaying = true;
            arrayType = _arrayType;
            // Reset to empty so the tween reveals the table from nothing.
            mask.fillAmount = 0;

            if (!ZellerData.init) ZellerData.InitData();

            gameObject.SetActive(true);
            // Clearing every column first keeps columns beyond the table's width hidden and blank.
            foreach (TextMeshProUGUI c in columns)
            {
                c.gameObject.SetActive(false);
                c.text = "";
            }

            for (int i = 0; i < columns.Length; i++)
            {
                string[] tableau;
                switch (_arrayType)
                {
                    case ZellerElement.projects:
                        tableau = new string[] { "project", "assignation", "typeP", "status" };
                        // Headers become localized words plus a newline, and each row then adds
                        // its own leading newline, so a header and one row give "Header\n\nROW".
                        for (int i4 = 0; i4 < tableau.Length; i4++) tableau[i4] = MSG.GetWord(tableau[i4]) + "\n";

                        foreach (ZellerDataProject d in ZellerDataProject.liste)
                        {
                            tableau[0] += "\n" + d.nom.ToUpper();
                            // Classified entries are greyed and cancelled statuses are shown in
                            // red using rich-text tags.
                            if (d.assignation == "classified") tableau[1] += "\n<color=grey>" + d.assignation.ToUpper() + "</color>";
                            else tableau[1] += "\n" + d.assignation.ToUpper();
                            tableau[2] += "\n" + d.typeP.ToString().ToUpper();
                            if (d.status == ProjectStatus.cancelled) tableau[3] += "\n<color=red>" + MSG.GetWord(d.status.ToString()).ToUpper() + "</color>";
                            else tableau[3] += "\n" + MSG.GetWord(d.status.ToString()).ToUpper();
                        }
                        break;
                    case ZellerElement.organization:
                        tableau = new string[] { "name", "nationality", "accessRights", "onSite", "status" };
                        for (int i4 = 0; i4 < tableau.Length; i4++) tableau[i4] = MSG.GetWord(tableau[i4]) + "\n";

                        foreach (ZellerDataEmployee d in ZellerDataEmployee.liste)
                        {
                            tableau[0] += "\n" + d.nom.ToUpper();
                            tableau[1] += "\n" + d.nationality.ToString().ToUpper();
                            tableau[2] += "\n" + MSG.GetWord(d.accessRights.ToString()).ToUpper();
                            tableau[3] += "\n" + MSG.GetWord(d.onSite.ToString()).ToUpper();
                            if (d.status == EmployeeStatus.evicted || d.status == EmployeeStatus.retired) tableau[4] += "\n<color=red>" + MSG.GetWord(d.status.ToString()).ToUpper() + "</color>";
                            else tableau[4] += "\n" + MSG.GetWord(d.status.ToString()).ToUpper();
                        }
                        break;
                    // Other element types build no table, so every column stays empty and hidden.
                    default:
                        columns[i].text = "";
                        continue;
                }

                // Projects produce 4 columns and employees 5, so any extra column is left blank.
                if (i > tableau.Length - 1)
                {
                    columns[i].text = "";
                    continue;
                }
                else columns[i].text = tableau[i];
                columns[i].gameObject.SetActive(true);
            }

            // In play mode the mask fills over one second after the delay. Outside play mode it is
            // set directly so the state still ends unlocked.
            if (Application.isPlaying) mask.DOFillAmount(1, 1f).SetDelay(delay).OnComplete(() => { isDisplaying = false; });
            else
            {
                mask.fillAmount = 1f;
                isDisplaying = false;
            }
        }

        public void Hide()
        {
            isDisplaying = false;
            // Killing the tween without completing it skips OnComplete, which is why isDisplaying
            // is cleared above.
            mask.DOKill(false);
            gameObject.SetActive(false);
        }

    }
}
