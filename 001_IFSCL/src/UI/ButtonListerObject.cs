/*
 * A list button that a ButtonLister fills from one of several sources (inventory item, location,
 * sequence file or social action) and toggles when clicked. Each data setup first runs
 * SetupFromLister(bl, false) to reset the scale, highlight and new tag. It then fills the sprite
 * and texts and ends with EndSetup, which stores the select and deselect callbacks, refreshes the
 * new tag and marks the button as filled. A click asks the linked lister for permission before it
 * flips the highlight and fires the matching callback, so selection state is just the highlight's
 * active flag.
 */
using IFSCL.RealWorld.Inventory;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
public class ButtonListerObject : MonoBehaviour
{
    public delegate void OnSelectedAction(ButtonListerObject a);
    public delegate void OnDeselectedAction(ButtonListerObject a);

    /// <summary>
    /// EndSetup assigns these with "=", so each setup replaces any earlier handler rather than
    /// adding to it.
    /// </summary>
    public event OnSelectedAction delegateSelect;
    public event OnDeselectedAction delegateDeselect;


    public Image visual;
    public TextMeshProUGUI nameTXT, descrTXT;
    public Image selectedHL;


    public LocationProperty location;
    public BtnListerObjectType btnListerObjectType;
    public HolovisType holoVisType;
    public SocialType socialType;
    public ShopType shopType;

    public ButtonLister link;
    public string subjectName = "";

    public GameObject newTag;
    public SocialActionType socialActionType;
    // File of an echoes list button (BtnListerObjectType.echoFiles), read by EchoesSequence (helper real).
    public IFSCL.Database.EchoesFile echoFile;
    public Button btn;
    /// <summary>
    /// Set true by Hide and false by every setup path.
    /// </summary>
    public bool isEmpty;



    #region Utility

    /// <summary>
    /// The current state is read from the highlight. If the lister refuses through TryUnSelect or
    /// TrySelect, nothing changes and no callback fires. Callbacks run only after the highlight has
    /// been updated, so a handler calling IsSelected sees the new state.
    /// </summary>
    public void OnClickResult()
    {
        if (selectedHL.gameObject.activeSelf)
        {
            if (link.TryUnSelect(this))
            {
                selectedHL.gameObject.SetActive(false);
                if (delegateDeselect != null)
                {
                    Debug.Log("CALL delegateUnselect " + delegateDeselect.Method.Name);
                    delegateDeselect(this);
                }
            }
        }
        else
        {
            if (link.TrySelect(this))
            {
                selectedHL.gameObject.SetActive(true);
                if (delegateSelect != null)
                {
                    Debug.Log("CALL delegateSelect " + delegateSelect.Method.Name);
                    delegateSelect(this);
                }
            }
        }
    }

    /// <summary>
    /// Locking disables the button and dims both texts to alpha 0.1, and unlocking restores 1.
    /// Unlike the setup paths, this assumes descrTXT is assigned.
    /// </summary>
    protected virtual void SetLockVisual(bool onOff)
    {
        if (onOff)
        {
            btn.interactable = false;
            nameTXT.alpha = 0.1f;
            descrTXT.alpha = 0.1f;
        }
        else
        {
            btn.interactable = true;
            nameTXT.alpha = 1f;
            descrTXT.alpha = 1f;
        }
    }

    #endregion
   
    #region Accessors

    /// <summary>
    /// Only hides the highlight: it neither asks the lister nor fires the deselect callback.
    /// </summary>
    public void DeselectOnOtherSelected()
    {
        selectedHL.gameObject.SetActive(false);
    }

    public bool IsSelected()
    {
        return selectedHL.gameObject.activeSelf;
    }

    /// <summary>
    /// When the lister keeps empty slots visible, the slot stays active but blank, with the name
    /// cleared and the visual disabled. Otherwise the whole object is deactivated.
    /// </summary>
    public void Hide()
    {
        if (link.showEmptyObjectsOnRuntime)
        {
            nameTXT.text = "";
            visual.enabled = false;
            gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("Hide " + gameObject.name);
            gameObject.SetActive(false);
        }

        isEmpty = true;
    }

    #endregion 

    #region LAYOUT
    /// <summary>
    /// The checks run in order and each later match overwrites the earlier one. A location button
    /// hides its tag first, but a set holovis, shop or social type then shows the tag whenever that
    /// file is not yet read.
    /// </summary>
    public void UpdateReadOnce()
    {
        if (newTag)
        {
            switch (btnListerObjectType)
            {
                case BtnListerObjectType.inventoryItem:
                case BtnListerObjectType.location:
                case BtnListerObjectType.socialActions:
                    newTag.SetActive(false);
                    break;
            }
        }

        if (newTag && holoVisType != HolovisType.none)
        {
            newTag.SetActive(!HolovisFile.GetByEnum(holoVisType).IsReadOnce());
        }

        // default(ShopType) stands for "no shop" here, where the other types compare against an
        // explicit none value.
        if (newTag && shopType != default(ShopType))
        {
            newTag.SetActive(!ShopFile.GetByEnum(shopType).IsReadOnce());
        }

        if (newTag && socialType != SocialType.none)
        {
            newTag.SetActive(!SocialFile.GetByEnum(socialType).IsReadOnce());
        }
    }

    private void EndSetup(OnSelectedAction callbackSelect, OnDeselectedAction callbackDeselect)
    {
        delegateSelect = callbackSelect;
        delegateDeselect = callbackDeselect;
        UpdateReadOnce();
        isEmpty = false;
    }
    #endregion

    #region LYSPACE

    /// <summary>
    /// The enum from GetEnum is cast into the field chosen by the nearest parent ButtonLister's
    /// type, and that lookup includes inactive parents. For echoFiles, the "as" cast leaves
    /// echoFile null when the file is not an EchoesFile.
    /// </summary>
    public void SetupFromLister(ButtonLister bl, ISequenceFile _file, OnSelectedAction callbackSelect, OnDeselectedAction callbackDeselect)
    {
        SetupFromLister(bl, false);
        subjectName = _file.GetIdentifiant();
        location = LocationProperty.none;
        switch (GetComponentInParent<ButtonLister>(true).btnListerObjectType)
        {
            case BtnListerObjectType.holovisFiles:
                holoVisType = (HolovisType)_file.GetEnum();
                break;
            case BtnListerObjectType.socialFiles:
                socialType = (SocialType)_file.GetEnum();
                break;
            case BtnListerObjectType.shopFiles:
                shopType = (ShopType)_file.GetEnum();
                break;
            case BtnListerObjectType.socialActions:
                socialActionType = (SocialActionType)_file.GetEnum();
                break;
            case BtnListerObjectType.echoFiles:
                echoFile = _file as IFSCL.Database.EchoesFile;
                break;
        }


        visual.sprite = _file.GetItemSprite();
        nameTXT.text = _file.GetNom();
        // The description text is optional on this prefab, so it is filled only when assigned.
        if (descrTXT)
        {
            descrTXT.text = _file.GetDescr();
        }

        EndSetup(callbackSelect, callbackDeselect);
    }

    #endregion

    #region Setup

    /// <summary>
    /// The highlight and new tag are cleared here because EndSetup's UpdateReadOnce decides the tag
    /// afterwards. Location buttons get their visual scaled to 1.2, and all others are reset to 1
    /// so a reused button does not keep the larger scale.
    /// </summary>
    public void SetupFromLister(ButtonLister bl, bool andHIDE)
    {
        link = bl;

        nameTXT.gameObject.SetActive(bl.showNames);

        btnListerObjectType = bl.btnListerObjectType;
        if (btnListerObjectType == BtnListerObjectType.location)
        {
            visual.transform.localScale = Vector3.one*1.2f;
        }
        else
        {
            visual.transform.localScale = Vector3.one;
        }

        visual.enabled = true;

        selectedHL.gameObject.SetActive(false);

        if (newTag)
        {
            newTag.SetActive(false);
        }

        if (andHIDE)
        {
            Hide();
        }
        else
        {
            gameObject.SetActive(true);
        }

        isEmpty = false;
    }

    public void SetupFromLister(ButtonLister bl, InventoryItem item, OnSelectedAction callbackSelect, OnDeselectedAction callbackDeselect)
    {
        SetupFromLister(bl, false);

        location = LocationProperty.none;
        subjectName = item.nom;
        visual.sprite = item.itemSprite;
        nameTXT.text = item.GetTranslatedName();
        EndSetup(callbackSelect, callbackDeselect);
    }

    public void SetupFromLister(ButtonLister bl, LocationProperty _loc, OnSelectedAction callbackSelect, OnDeselectedAction callbackDeselect)
    {
        bool NO = false;
        SetupFromLister(bl, NO);
        subjectName = "";
        location = _loc;
        visual.sprite = LocConfig.Get(location, NO).GetButtonVisual();
        nameTXT.text = LocConfig.Get(location, NO).GetTranslatedName();
        EndSetup(callbackSelect, callbackDeselect);
    }

    /// <summary>
    /// The first name assignment is overwritten by the localized one. For an action whose enum name
    /// is X, the name uses key "X" and the description uses "XDESCR". The sprite is cleared because
    /// social actions have no icon.
    /// </summary>
    public void SetupFromLister(ButtonLister bl, SocialActionType action, OnSelectedAction callbackSelect, OnDeselectedAction callbackDeselect)
    {
        bool NO = false;
        SetupFromLister(bl, NO);
        subjectName = "";
        location = LocationProperty.none;
        visual.sprite = null;
        nameTXT.text = action.ToString();
        socialActionType = action;
        nameTXT.text = MSG.GetSocial(action.ToString());
        if (descrTXT)
        {
            descrTXT.text = MSG.GetSocial(action.ToString() + "DESCR");
        }

        EndSetup(callbackSelect, callbackDeselect);
    }

    #endregion
    #region Interacts

    /// <summary>
    /// The menu sound plays before the lister is asked, so it plays even when the selection is
    /// refused.
    /// </summary>
    public void OnClick()
    {
        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.missionPortraitSelect);
        OnClickResult();
    }

    /// <summary>
    /// Routes through the virtual SetLockVisual so a subclass can change how locking looks.
    /// </summary>
    public void SetLock(bool onOff)
    {
        SetLockVisual(onOff);
    }
    #endregion
    }
}
