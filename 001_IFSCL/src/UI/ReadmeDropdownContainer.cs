/*
 * Drives one foldable section of a readme panel, made of a fold icon, a content area and, for
 * command entries, a row of shortcut buttons. Start and SetupAsCommandBlock put it in the folded
 * state. OnClick flips between folded and open, changing the icon colour and rotation, the content
 * visibility and the text's link handling together. SetupAsCommandBlock fills the title and body
 * from a command's readme text, while UpdateAsCategory shows or hides the whole section by
 * category visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.UI{
public class ReadmeDropdownContainer : MonoBehaviour
{
    public Image foldIcon;
    public GameObject content;
    public TextMeshProUGUI contentTXT;
    public TextMeshProUGUI titleTXT;
    public GameObject shortcutsContainer;
    public ReadmeShortcutButton[] shortcutButtons;
    /// <summary>
    /// Reset to true in Start and SetupAsCommandBlock, so the next OnClick opens the section.
    /// </summary>
    public bool folded = true;
    public bool isCMD;
    public string identifiant = "";
    public ReadmeType readmeType;
    // Start is called before the first frame update
    void Start()
    {
        folded = true;
        Color col;
        ColorUtility.TryParseHtmlString("#50666A", out col);
        foldIcon.color = col;
        foldIcon.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
        content.SetActive(false);
    }

    public void OnClick()
    {
        folded = !folded;
        if (folded)
        {
            Color col;
            ColorUtility.TryParseHtmlString("#50666A", out col);
            foldIcon.color = col;
            foldIcon.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
            content.SetActive(false);
            if (isCMD)
            {
                shortcutsContainer.SetActive(false);
            }
            if (contentTXT)
            {
                // Link handling is off while folded, so hidden text does not react to links;
                // contentTXT must carry a TMPLinkManager or GetComponent returns null here.
                contentTXT.GetComponent<TMPLinkManager>().enabled = false;
            }
        }
        else
        {
            Color col;
            ColorUtility.TryParseHtmlString("#A0CACA", out col);
            foldIcon.color = col;
            foldIcon.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            content.SetActive(true);
            if (isCMD)
            {
                shortcutsContainer.SetActive(true);
            }
            if (contentTXT)
            {
                contentTXT.GetComponent<TMPLinkManager>().enabled = true;
            }
        }
    }

    public void SetupAsCommandBlock(string _cmdToTranslate){
        identifiant = _cmdToTranslate;
        string _tmp = MSG.GetReadme_Cmd(_cmdToTranslate);
        folded = true;

        Color col;
        ColorUtility.TryParseHtmlString("#50666A", out col);
        foldIcon.color = col;
        foldIcon.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));

        // The first line of the readme text is the title, and text with no newline becomes the
        // title whole.
        titleTXT.text = _tmp.Split('\n')[0]; //set title

        if(contentTXT)
        {contentTXT.text = _tmp.Replace(_tmp.Split('\n')[0]+"\n", "");} //set content

        content.SetActive(false);
        gameObject.SetActive(true);
        if(contentTXT)
        {contentTXT.GetComponent<TMPLinkManager>().enabled = false;}

        if(isCMD)
        {
            shortcutsContainer.SetActive(false);

            // Commands not matched below keep this empty list, so every shortcut button is hidden.
            ReadmeCat[] catList = new ReadmeCat[0]{};

            switch(_cmdToTranslate)
            {
                case "cd-fd":
                    catList = new ReadmeCat[]{ReadmeCat.CMD_CD_FD};
                    break;
                case "nethack":
                    catList = new ReadmeCat[]{ReadmeCat.CMD_NETHACK};
                    break;
                case "rplan":
                    catList = new ReadmeCat[]{ReadmeCat.CMD_RPLAN};
                    break;
                case "rmap":
                    catList = new ReadmeCat[]{ReadmeCat.CMD_RMAP};
                    break;
                case "netcontrol":
                    catList = new ReadmeCat[]{ReadmeCat.CMD_NETCTRL, ReadmeCat.CMD_NETCTRL_FLAG};
                    break;
                case "diaryf":
                    catList = new ReadmeCat[]{ReadmeCat.CMD_DIARYF};
                    break;
            }

            int cT = 0;
            foreach(var _bt in shortcutButtons)
            {
                // Button n shows category n by name and visibility. For "netcontrol" the first two
                // buttons show CMD_NETCTRL and CMD_NETCTRL_FLAG and the rest hide.
                if(catList.Length > cT)
                    _bt.Show(catList[cT].ToString(), ReadmeCatREF.GetByEnum(catList[cT]).visible);
                else
                    _bt.Hide();
                cT++;
            }
        }

        
    }

    public void UpdateAsCategory(){
        // Becomes true as soon as one loaded category of this section's type is visible; an empty
        // list or no visible match leaves the section hidden.
        bool decache = false;

        foreach(ReadmeCatREF _cat in ReadmeConfigList.listeLoaded.content){
            if(_cat.catType == readmeType && _cat.visible){
                decache = true;
                break;
            }
        }

        gameObject.SetActive(decache);
    }

}
}
