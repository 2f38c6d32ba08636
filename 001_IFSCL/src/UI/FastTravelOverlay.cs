/*
 * Drives the fast-travel map overlay, where the player picks a world zone and then a location to
 * teleport to. LoadOverview shows the zone map and zone buttons, and each enabled zone button
 * leads through OnClickLocZoneBtn into LoadSpecificOverview. That switches to one zone's map and
 * sets locsContainer, which HighlightLoc searches. Location buttons carry their location as an
 * integer in their GameObject name, and the hover and click handlers parse it back. The shared
 * fields hoveredLocation and selectedZone link hovering, highlighting and the confirm popup, which
 * ends in a teleport that also hides the overlay.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace IFSCL.UI
{
    /// <summary>
    /// Shown through UIOverlay; the static instance points to the most recently awakened overlay.
    /// </summary>
    public class FastTravelOverlay : UIOverlay
    {
        /// <summary>
        /// Duration in seconds of the scale tween HighlightLoc runs on a map marker.
        /// </summary>
        public float highlightAnmSpeed = 0.5f;
        public static FastTravelOverlay instance;
        public TextMeshProUGUI locationZoneTXT;
        public TextMeshProUGUI locationNameTXT;
        public TextMeshProUGUI locationDescrTXT;
        public GameObject hoverInfo;
        public Image hoverVisual;
        public GameObject zonesOverview;
        public GameObject factoryOverview;
        public GameObject kadicOverview;
        public GameObject woodsOverview;
        public GameObject hermitageOverview;
        public UILineRenderer hoverUiLine;
        public Color selectedColor;
        public Color unselectedColor;
        public TextMeshProUGUI currentLocation;
        public GameObject[] favoriteLocationsBtn;
        public LocationProperty hoveredLocation;
        public GameObject buttonLocPrefab;
        public GameObject buttonZonePrefab;
        public GameObject buttonListLoc;
        public GameObject buttonListZone;
        public GameObject locsContainer;
        /// <summary>
        /// Undetermined means the zone overview is showing; any other value means a zone's map is
        /// open and Show keeps it open.
        /// </summary>
        public WorldType selectedZone;
        public Transform wheelUsed;
        public Transform wheelUnused;
        public bool confirmPopupShouldTrigger = true;
        /// <summary>
        /// Location captured when the confirm popup opens, read back by OnGoingPopupConfirmed.
        /// </summary>
        private LocationProperty pendingLocation;

        public override void Awake()
        {
            // Assigned before base.Awake so the static reference already exists when the base
            // setup runs.
            instance = this;
            base.Awake();
            // The template starts hidden; AddLocButton activates each copy it makes.
            buttonLocPrefab.SetActive(false);
        }

        /// <summary>
        /// Clears the hover panel and line only if the given location is the one being hovered, so
        /// leaving a different button leaves the current hover intact.
        /// </summary>
        void DeleteLocation(LocationProperty lp)
        {
            if (this.hoveredLocation == lp)
            {
                this.hoveredLocation = 0;
                locationNameTXT.text = "";
                hoverInfo.SetActive(false);
                hoverUiLine.gameObject.SetActive(false);
            }
        }

        public override void Show()
        {
            // In custom mode outside the editor, an "unavailable" popup is shown and base.Show is
            // skipped, so the overlay never opens.
            if (!Application.isEditor && VarG.gameMode == GameMode.Custom)
            {
                PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp, "", null, null);
                return;
            }

            Debug.Log("Show FastTravel");

            base.Show();

            hoverInfo.SetActive(false);
            hoverUiLine.gameObject.SetActive(false);
            // A zone chosen earlier stays selected, so reopening the overlay returns to that
            // zone's map instead of the overview.
            if (selectedZone == WorldType.Undetermined)
            {
                LoadOverview();
            }
        }

        public void LoadOverview()
        {
            zonesOverview.SetActive(true);
            woodsOverview.SetActive(false);
            kadicOverview.SetActive(false);
            factoryOverview.SetActive(false);
            hermitageOverview.SetActive(false);
            buttonListZone.SetActive(true);
            buttonListLoc.SetActive(false);
            // Cleared because no zone map is open; HighlightLoc cannot be used until
            // LoadSpecificOverview sets this again.
            locsContainer = null;

            foreach (FastTravelTarget currentlocationTarget in zonesOverview.GetComponentsInChildren<FastTravelTarget>())
            {
                // A zone marker is visible only when the world of its location has been
                // discovered.
                currentlocationTarget.gameObject.SetActive(LocationPropertyInfo.IsWorldDiscovered(LocConfig.Get(currentlocationTarget.location, false).worldType));
            }

            // The search includes inactive children, so hidden zone buttons are refreshed too. The
            // name checks are lowercase substrings and are not exclusive, so a child whose name
            // matched two keys would be set up twice.
            foreach (Transform child in buttonListZone.GetComponentsInChildren<Transform>(true))
            {
                if (child.name.Contains("hermitage"))
                {
                    SetupBtnLocZone(child.gameObject, LocationProperty.HERMITAGE);
                }
                if (child.name.Contains("woods"))
                {
                    SetupBtnLocZone(child.gameObject, LocationProperty.WOODS);
                }
                if (child.name.Contains("kadic"))
                {
                    SetupBtnLocZone(child.gameObject, LocationProperty.KADIC);
                }
                if (child.name.Contains("factory"))
                {
                    SetupBtnLocZone(child.gameObject, LocationProperty.FACTORY);
                }
            }

            // Set last, after the overview is fully built.
            selectedZone = WorldType.Undetermined;
        }

        /// <summary>
        /// Matching compares the marker's LocationProperty name with the WorldType name as strings,
        /// so a zone marker is tinted only if its location shares its name with the world.
        /// </summary>
        public void HighlightZone(WorldType lz, bool onOff)
        {
            foreach (FastTravelTarget currentlocationTarget in zonesOverview.GetComponentsInChildren<FastTravelTarget>())
            {
                if (currentlocationTarget.location.ToString() == lz.ToString())
                {
                    if (onOff)
                    {
                        currentlocationTarget.GetComponent<Image>().color = selectedColor; 
                    }
                    else
                    {
                        currentlocationTarget.GetComponent<Image>().color = unselectedColor;
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the first inactive direct child of the list other than btnBack; only if none is
        /// free does it clone the prefab. The parent check is needed because
        /// GetComponentsInChildren also returns the list itself and nested objects.
        /// </summary>
        private void AddLocButton(LocationProperty _loc)
        {
            foreach (Transform childButtonTransform in buttonListLoc.GetComponentsInChildren<Transform>(true))
            {
                if (childButtonTransform.transform.parent == buttonListLoc.transform && childButtonTransform.name != "btnBack" && !childButtonTransform.gameObject.activeSelf)
                {
                    SetupBtnLoc(childButtonTransform.gameObject, _loc);
                    return;
                }
            }
            GameObject newBtn = Instantiate(buttonLocPrefab, buttonListLoc.transform);
            newBtn.SetActive(true);
            SetupBtnLoc(newBtn, _loc);
        }

        public void HighlightLoc(LocationProperty lz, bool onOff)
        {
            // Needs locsContainer set by LoadSpecificOverview. Inactive markers are included so a
            // hidden target can still be matched.
            foreach (FastTravelTarget currLocRef in locsContainer.GetComponentsInChildren<FastTravelTarget>(true))
            {
                if (currLocRef.location.ToString() == lz.ToString())
                {
                    // Stops any running tween on the marker first, so a quick enter and exit does
                    // not leave two scale tweens fighting.
                    currLocRef.GetComponent<Image>().transform.DOKill();

                    if (onOff)
                    {
                        currLocRef.GetComponent<Image>().transform.DOScale(Vector3.one * 1.3f, highlightAnmSpeed).SetEase(Ease.InOutBack);
                        currLocRef.GetComponent<Image>().color = selectedColor;
                        hoverUiLine.gameObject.SetActive(true);
                        // The line's end point is the marker's position in the container's space.
                        // For example, a marker at (40, 10) inside a parent at (100, -20) gives
                        // (140, -10).
                        hoverUiLine.Points[1] = (Vector2)(currLocRef.transform.localPosition + currLocRef.transform.parent.localPosition);
                    }
                    else
                    {
                        currLocRef.GetComponent<Image>().transform.DOScale(Vector3.one * 1f, highlightAnmSpeed).SetEase(Ease.InOutBack);
                        currLocRef.GetComponent<Image>().color = unselectedColor;
                    }
                }
            }
        }

        private static void SetupBtnLoc(GameObject _gb, LocationProperty _loc)
        {
            // A button is shown only if its world is discovered and the config lookup with true
            // returns a value; otherwise it is hidden and marked locID_None.
            if (LocationPropertyInfo.IsWorldDiscovered(LocConfig.Get(_loc, false).worldType) && LocConfig.Get(_loc, true) != null)
            {
                _gb.SetActive(true);
                // The integer value is stored in the name, so location 12 becomes "locID_12",
                // which the hover and click handlers parse back to 12.
                _gb.name = "locID_" + ((int)_loc);
                _gb.GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetName(_loc.ToString().ToLower());
                _gb.GetComponentInChildren<Button>(true).interactable = true;
            }
            else
            {
                _gb.GetComponentInChildren<TextMeshProUGUI>(true).text = " - ";
                _gb.GetComponentInChildren<Button>(true).interactable = false;
                _gb.name = "locID_None";
                _gb.SetActive(false);
            }
        }

        /// <summary>
        /// Zone buttons stay in the list either way. An undiscovered zone gets " - ", a disabled
        /// button and a hidden picto, and OnClickLocZoneBtn uses that " - " text to refuse the
        /// click.
        /// </summary>
        private static void SetupBtnLocZone(GameObject _gb, LocationProperty _loc)
        {
            if (LocationPropertyInfo.IsWorldDiscovered(LocConfig.Get(_loc, false).worldType))
            {
                _gb.GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetName(_loc.ToString().ToLower());
                _gb.GetComponentInChildren<Button>(true).interactable = true;
                foreach (Transform child in _gb.GetComponentsInChildren<Transform>(true))
                {
                    if (child.gameObject.name == "picto")
                    {
                        child.GetComponent<Image>().enabled = true;
                    }
                }
            }
            else
            {
                _gb.GetComponentInChildren<TextMeshProUGUI>().text = " - ";
                _gb.GetComponentInChildren<Button>(true).interactable = false;
                foreach (Transform child in _gb.GetComponentsInChildren<Transform>(true))
                {
                    if (child.gameObject.name == "picto")
                    {
                        child.GetComponent<Image>().enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// The " - " check sits inside the loop, so it runs on the first pass and ends the method
        /// for a disabled button. Otherwise the first WorldType whose name appears in the button
        /// name, matched case-sensitively, is opened.
        /// </summary>
        public void OnClickLocZoneBtn(GameObject obj)
        {
            foreach (WorldType entry in Enum.GetValues(typeof(WorldType)))
            {
                if (obj.GetComponentInChildren<TextMeshProUGUI>(true).text == " - ")
                {
                    return;
                }

                if (obj.name.Contains(entry.ToString()))
                {
                    LoadSpecificOverview(entry);
                    return;
                }
            }
        }

        private void LoadSpecificOverview(WorldType _locationZone)
        {
            selectedZone = _locationZone;
            zonesOverview.SetActive(false);
            // Sewers shares the woods map, and Virtual enables no map.
            switch (_locationZone)
            {
                case WorldType.Factory:
                    factoryOverview.SetActive(true);
                    break;
                case WorldType.Kadic:
                    kadicOverview.SetActive(true);
                    break;
                case WorldType.Woods:
                case WorldType.Sewers:
                    woodsOverview.SetActive(true);
                    break;
                case WorldType.Hermitage:
                    hermitageOverview.SetActive(true);
                    break;
                case WorldType.Virtual:
                default:
                    break;
            }

            buttonListZone.SetActive(false);
            buttonListLoc.SetActive(true);

            // Woods, Kadic and Hermitage use their own maps; any other value falls back to
            // factoryOverview.
            switch (selectedZone)
            {
                case WorldType.Woods:
                    locsContainer = woodsOverview;
                    break;
                case WorldType.Kadic:
                    locsContainer = kadicOverview;
                    break;
                case WorldType.Hermitage:
                    locsContainer = hermitageOverview;
                    break;
                case WorldType.Factory:
                case WorldType.Virtual:
                default:
                    locsContainer = factoryOverview;
                    break;
            }

            // Every marker and every location button except btnBack starts hidden, so the zone
            // view opens empty until buttons are set up again.
            foreach (FastTravelTarget currentlocationTarget in locsContainer.GetComponentsInChildren<FastTravelTarget>(true))
            {
                currentlocationTarget.gameObject.SetActive(false);
            }

            foreach (Transform childButtonTransform in buttonListLoc.GetComponentsInChildren<Transform>(true))
            {
                if (childButtonTransform.transform.parent == buttonListLoc.transform && childButtonTransform.name != "btnBack")
                {
                    childButtonTransform.gameObject.SetActive(false);
                }
            }
        }

        public void OnEnterLocBtn(GameObject _gb)
        {
            int result;
            // If the name is "locID_None" or not numeric, TryParse fails, result stays 0, and the
            // cast gives the location with value 0.
            int.TryParse(_gb.name.Replace("locID_", ""), out result);
            hoveredLocation = (LocationProperty)result;

            locationNameTXT.text = MSG.GetName(hoveredLocation.ToString().ToLower());
            hoverInfo.SetActive(true);

            try
            {
                // The miniature path is built from the lowercase enum name.
                hoverVisual.sprite = Resources.Load<Sprite>("BitmapContent/FastTravelMiniatures/FT_loc_" + hoveredLocation.ToString().ToLower());
            }
            catch
            {
                hoverVisual.sprite = null;
                MSG.AffCriticalInfo("Couldn't find miniature for location '" + hoveredLocation.ToString() + "'");
            }

            // The description text is hidden on every hover, so only the name and miniature show.
            locationDescrTXT.gameObject.SetActive(false);
            HighlightLoc(hoveredLocation, true);
        }

        public void OnExitLocBtn(GameObject _gb)
        {
            int result;
            int.TryParse(_gb.name.Replace("locID_", ""), out result);
            // The marker is un-highlighted using hoveredLocation, while the parsed button value
            // only decides whether DeleteLocation clears the hover state.
            HighlightLoc(hoveredLocation, false);
            DeleteLocation((LocationProperty)result);
        }

        /// <summary>
        /// Finds the zone the same way OnClickLocZoneBtn does, by the first WorldType name found in
        /// the button name.
        /// </summary>
        public void OnEnterLocZoneBtn(GameObject obj)
        {
            foreach (WorldType entry in Enum.GetValues(typeof(WorldType)))
            {
                if (obj.name.Contains(entry.ToString()))
                {
                    HighlightZone(entry, true);
                    return;
                }
            }
        }

        public void OnExitLocZoneBtn(GameObject obj)
        {
            foreach (WorldType entry in Enum.GetValues(typeof(WorldType)))
            {
                if (obj.name.Contains(entry.ToString()))
                {
                    HighlightZone(entry, false);
                    return;
                }
            }
        }

        public void OnClickLocBtn(GameObject _gb)
        {
            Debug.Log(_gb.name);
            int result;
            // Same name-to-location decoding as OnEnterLocBtn, so a click also updates
            // hoveredLocation.
            int.TryParse(_gb.name.Replace("locID_", ""), out result);
            hoveredLocation = (LocationProperty)result;

            // The popup gets hoveredLocation as its payload; the confirm callback reads the
            // location stored here at click time, so later hover changes do not affect it.
            if (confirmPopupShouldTrigger)
            {
                pendingLocation = hoveredLocation;
                PopupManager.DisplayYesNo(TypePopup.gotoOverride, hoveredLocation.ToString(), new PopupManager.PopupAction(OnGoingPopupConfirmed), null, hoveredLocation);
                return;
            }

            // With the popup turned off, the teleport happens at once.
            OnGoingConfirmed(hoveredLocation);
        }

        // <<< CONFIRM >>>

        void OnGoingPopupConfirmed()
        {
            // Uses the location saved when the popup opened, not the current hover.
            OnGoingConfirmed(pendingLocation);
        }

        public void OnGoingConfirmed(LocationProperty _location)
        {
            // The teleport starts before the overlay hides. DeleteLocation then clears the hover
            // panel if this location was still hovered, so the next Show starts without stale
            // hover info.
            RealPlayerParametersV2.instance.TeleportTo(_location, FadeType.Dark, "");
            Hide(false);
            DeleteLocation(_location);
        }
    }
}
