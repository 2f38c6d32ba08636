/*
 * Keeps a row of upper tabs for a Unity UI. Callers can look a tab up by item type, tab type or
 * index, claim a free closable tab, mark a tab as selected and redraw the row. All methods share
 * the tabs list and the selected tab. SelectUpperTab must run before UpdateCases or
 * GetSelectedTabType, because both read the selected tab without a null check. A closable tab
 * counts as free while its realMapItemType is none, and Open takes it out of the free pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public class UpperTabManager : MonoBehaviour
    {
        public UpperTab tabOnOpening;
        public List<UpperTab> tabs;
        /// <summary>
        /// Serialized so it can be set in the inspector; in code only SelectUpperTab changes it.
        /// </summary>
        [SerializeField] private UpperTab selectedUpperTab;
        public GameObject selectionOutline;

        #region GetTab
        public UpperTab GetSelected()
        {
            return selectedUpperTab;
        }

        /// <summary>
        /// Returns the first match in list order. By default a miss quietly returns null. With
        /// canBeNull false, a miss also reports a critical message, but the result is still null.
        /// </summary>
        public UpperTab GetTabByItemType(RealMapItemType _itemType, bool canBeNull = true)
        {
            foreach (UpperTab item in tabs)
            {
                if (item.realMapItemType == _itemType)
                {
                    return item;
                }
            }
            if (!canBeNull)
            {
                MSG.AffCriticalInfo("no upperTab of type " + _itemType.ToString() + " has been found");
            }
            return null;
        }

        /// <summary>
        /// Here canBeNull defaults to false, unlike GetTabByItemType, so a miss reports by default.
        /// A lyokowarrior tab matches only when its shown text equals lgNameTranslated. With the
        /// default "" argument, only a lyokowarrior tab with empty text can match. Any other type
        /// returns the first tab of that type.
        /// </summary>
        public UpperTab GetTabByType(UpperTabType _tabType, string lgNameTranslated = "", bool canBeNull = false)
        {
            foreach (UpperTab item in tabs)
            {
                if (item.tabType == _tabType)
                {
                    if (_tabType == UpperTabType.lyokowarrior)
                    {
                        if (item.tabTXT.text == lgNameTranslated)
                        {
                            return item;
                        }
                    }
                    else
                    {
                        return item;
                    }
                }
            }
            if (!canBeNull)
            {
                MSG.AffCriticalInfo("no upperTab of type " + _tabType.ToString() + " has been found");
            }
            return null;
        }
        #endregion

        #region OpenTabs/TrytoOpen/UpdateCaseAppareance
        #region TryOpenClosable
        /// <summary>
        /// <para>Returns new tab or <see langword="null"/> if no free tab</para>
        /// </summary>
        /// <param name="_tabType"/>
        /// <param name="_item"/>
        public UpperTab TryOpenNewClosableTab(UpperTabType _tabType, RealMapItem _item)
        {
            // Claims the first free closable tab in list order and opens it with the item's type
            // and identifiant. Returns null when every closable tab is in use.
            foreach (UpperTab item in tabs)
            {
                if (item.closable && item.realMapItemType == RealMapItemType.none/*it is free*/)
                {
                    item.Open(_tabType, _item.GetItemType(), _item.identifiant);
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// <para>Returns new tab or <see langword="null"/> if no free tab</para>
        /// </summary>
        /// <param name="_tabType"/>
        /// <param name="_itemType"/>
        public UpperTab TryOpenNewClosableTab(UpperTabType _tabType, RealMapItemType _itemType)
        {
            // Same search as the overload above, but the tab is opened with an empty identifier
            // because no item is given.
            foreach (UpperTab item in tabs)
            {
                if (item.closable && item.realMapItemType == RealMapItemType.none/*it is free*/)
                {
                    item.Open(_tabType, _itemType, "");
                    return item;
                }
            }
            return null;
        }
        #endregion

        #region Suffix
        public void SelectUpperTab(UpperTab _tc)
        {
            selectedUpperTab = _tc;
        }

        public UpperTab GetDefaultTab()
        {
            // The default is the first tab in the list, so the list must not be empty.
            return tabs[0];
        }

        public void UpdateCases()
        {
            Debug.Log("UpperTabManager/ UpdateCases");
            foreach (UpperTab tc in tabs)
            {
                tc.UpdateStatus(selectedUpperTab);
            }
            Debug.Log("UpperTabManager/ CurrentSelected.num = " + selectedUpperTab.num.ToString());
            // Moves the outline onto the selected tab by copying that tab's anchored position.
            selectionOutline.GetComponent<RectTransform>().anchoredPosition = selectedUpperTab.GetComponent<RectTransform>().anchoredPosition;
            // Only monitor tabs resize the outline: monitor number 0 gets width 80, every other
            // monitor gets 94. Other tab types keep whatever size was set last.
            if (selectedUpperTab.tabType == UpperTabType.monitor)
            {
                if (selectedUpperTab.num == 0)
                {
                    selectionOutline.GetComponent<RectTransform>().sizeDelta = new Vector2(80,21);
                }
                else
                {
                    selectionOutline.GetComponent<RectTransform>().sizeDelta = new Vector2(94,21);
                }
            }
            // Only the type of tabs[0] is checked. After that, i moves through tabs in order, and
            // each qualifying character takes the next tab. For example, if only the first and
            // third characters qualify, they fill tabs[0] and tabs[1].
            int i = 0;
            if (tabs[i].tabType == UpperTabType.lyokowarrior)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    // A character gets a tab only while transferring, scanned, virtualized or at
                    // the front; taldalor, waldo and characters under definitive XANA control are
                    // skipped.
                    if (lg.IsTransf() || lg.IsScan() || lg.IsVirt() || lg.IsFront())
                    {
                        if (lg.character != CharacterBase.taldalor && lg.character != CharacterBase.waldo &&
                        lg.controle != XanaControlStatus.Definitive)
                        {
                            tabs[i].SetText(lg.nomTraduit);
                            // Order of precedence: health scan first, then scan, then virtualized
                            // or at the front. A character that matches none of these was admitted
                            // as transferring.
                            if (lg.IsHealthScan())
                            {
                                tabs[i].IllumineHealthScan();
                            }
                            else if (lg.IsScan())
                            {
                                tabs[i].IllumineScan();
                            }
                            else if (lg.IsVirt() || lg.IsFront())
                            {
                                tabs[i].IllumineVirt();
                            }
                            else
                            {
                                tabs[i].IllumineTransf();
                            }
                            i++;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Close
        /// <summary>
        /// Closes each closable tab whether or not it is in use; tabs that are not closable stay as
        /// they are.
        /// </summary>
        public void CloseAllClosableTabs()
        {
            foreach (UpperTab item in tabs)
            {
                if (item.closable)
                {
                    item.Close();
                }
            }
        }
        #endregion

        public UpperTabType GetSelectedTabType()
        {
            return selectedUpperTab.tabType;
        }

        /// <summary>
        /// id is a position in the list, not the tab's num.
        /// </summary>
        public UpperTab GetTabById(int id)
        {
            return tabs[id];
        }
    }
}
