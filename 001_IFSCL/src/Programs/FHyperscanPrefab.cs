/*
 * Drives a map card that loads a continent image through Addressables, collects its country
 * markers, then cycles a crosshair, connecting lines and country names across those markers while
 * the linked program reports it is researching. SetContinent resets the card, the 3D earth and the
 * animator, and records the chosen continent. OnAnm_LoadSelectedContinentPrefab then loads that
 * continent's asset and gathers its markers, and AnmEvent_OnCardFullyDisplayed starts
 * SwitchTargets. SwitchTargets ticks every 0.1 seconds and fills the card gauge as its counter
 * climbs to 100, then moves on to the next Continent value unless the program holds a clamped
 * continent. One Addressables handle is kept and is released before each new load and on destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public class FHyperscanPrefab : FContentPrefab
    {
        public RectTransform targetOriginPivot;
        public RectTransform targetOriginSquare;
        public Transform crossLine_H;
        public Transform crossLine_V;
        public RectTransform prefabContainer;
        public GameObject loadedContinentResource;
        public Animator animator;
        public GameObject targetLinePrefab;
        /// <summary>
        /// Shared cursor into linesCountryEffect and targetCountryEffects. It is kept between ticks
        /// so successive ticks reuse the pooled lines in rotation.
        /// </summary>
        int index = 0;
        public string[] currentCountryList;
        public TextMeshProUGUI continentTXT;
        public TextMeshProUGUI paysTXT;
        public Image completionImg;

        /// <summary>
        /// Tick counter for SwitchTargets, from 0 to 100. At 0.1 seconds per tick, about 10 seconds
        /// pass before the card moves to the next continent. It is also passed straight to
        /// CardGaugeUpdate.
        /// </summary>
        public int loopBeforeChangingContinent = 0;

        public Image cardGauge;
        /// <summary>
        /// Added to the pivot's anchored position to give the shared end point of every connecting
        /// line.
        /// </summary>
        public Vector2 offsetLinesOrigin;

        public GameObject extraClampUp;
        public GameObject extraClampDown;


        public PrgHyperscan actionLink;
        public InfiniteWaitBar infiniteWaitBar;
        [ReadOnly][Header("Infos")] public Continent lastContinentLoaded = 0;
        public int indexCurrentTarget = 0;
        public int indexPays = 0;
        public ReadySyncTooltip syncReadyTooltip;
        /// <summary>
        /// The only live handle to the loaded continent asset. LoadTargetCountries polls it, and it
        /// is released before a replacement load and in OnDestroy.
        /// </summary>
        private AsyncOperationHandle<GameObject> handle;

        public Coroutine switchTargetsCC;
        /// <summary>
        /// Markers found in the loaded continent prefab whose names contain "targetCountry". When
        /// this list is empty, SwitchTargets does not run its loop.
        /// </summary>
        private List<RectTransform> targetCountryEffects = new List<RectTransform>();
        public List<UILineRenderer> linesCountryEffect = new List<UILineRenderer>();

        public void SetActionLink(PrgHyperscan _ah)
        {
            actionLink = _ah;
        }

        public void AnmEvent_OnCardFullyDisplayed()
        {
            switchTargetsCC = StartCoroutine(SwitchTargets());
        }

        void Start()
        {
            // Builds a pool of 30 copies of the line template, placed as its siblings at the same
            // local position. SwitchTargets switches these copies on and reuses them instead of
            // instantiating new lines.
            linesCountryEffect.Clear();
            for (int i = 0; i < 30; i++)
            {
                GameObject line = Instantiate(targetLinePrefab);
                line.transform.SetParent(targetLinePrefab.transform.parent);
                line.transform.localPosition = targetLinePrefab.transform.localPosition;
                line.transform.localScale = Vector3.one;
                linesCountryEffect.Add(line.GetComponent<UILineRenderer>());
            }

            continentTXT.text = "---";
            paysTXT.text = "---";
            animator.SetBool("continentSelected", false);
        }

        public void TriggerNoResult()
        {
            animator.SetBool("noResult", true);
            Debug.Log("TriggerNoResult TRUE");
            continentTXT.text = "-";
            paysTXT.text = "---";
        }

        #region Card gui

        public void GaugeReset()
        {
            if (actionLink.isResearching)
            {
                completionImg.fillAmount = 1;
            }
            else
            {
                completionImg.fillAmount = 0;
            }
        }

        /// <summary>
        /// Inverts the progress: a value of 0.25 gives a fill of 0.75, so the image empties as the
        /// value rises toward 1.
        /// </summary>
        public void GaugeUpdate(float value)
        {
            int result = 100 - Mathf.FloorToInt(value * 100);

            completionImg.fillAmount = 1 - value;
        }

        public void CardGaugeUpdate(float value)
        {
            // Maps the 0–100 tick counter to a 0–1 fill, so tick 50 shows a half-full gauge.
            cardGauge.fillAmount = value / 100f;
        }

        public void SetExtraClamp(bool onOff = false)
        {
            extraClampUp.SetActive(onOff);
            extraClampDown.SetActive(onOff);
        }

        public void TriggerXana()
        {
            // Shows the continent and country of the program's last result, and enables the
            // continent tint one second later through SetXanaColor.
            animator.Play("HyperscanMap_TriggerXana", 0);
            continentTXT.text = actionLink.lastFoundSc.GetTranslatedContinent();
            paysTXT.text = actionLink.lastFoundSc.GetTranslatedCountry();

            Invoke("SetXanaColor", 1);
        }

        public void SetXanaColor()
        {
            // The tint component is disabled on every fresh load, so it stays off until this
            // delayed call runs.
            if (loadedContinentResource != null)
                loadedContinentResource.GetComponent<_2dxFX_AL_Color>().enabled = true;
        }
        #endregion

        public void SetContinent(Continent _continent)
        {
            Debug.Log("set continent " + _continent.ToString());

// Halts any running target cycle before the targets it reads are cleared below.
if(switchTargetsCC != null)            StopCoroutine(switchTargetsCC);
            ClearContinent();
            // Set to none before the early return, so OnAnm_LoadSelectedContinentPrefab and
            // SwitchTargets both treat the card as empty until a real continent is stored further
            // down.
            lastContinentLoaded = Continent.none;
            targetCountryEffects.Clear();

            for (int i = 0; i < linesCountryEffect.Count; i++)
            {
                linesCountryEffect[i].gameObject.SetActive(false);
            }

            indexCurrentTarget = 0;
            IFSCL.AbstractWorld.Hyperscan3D.Instance.earthAnimator3D.SetOnContinent(_continent);
            paysTXT.text = "---";

            if (_continent == Continent.none)
            {
                Debug.Log("SetContinent to NONE");
                animator.SetBool("continentSelected", false);
                animator.Play("HyperscanMap_Idle", 0);
                currentCountryList = null;
                continentTXT.text = "---";
                return;
            }

            actionLink.PlayOneShot(BanqueSonore.instance.data.carteScanAppearTransition);

            Debug.Log("SetContinent to " + _continent.ToString());
            lastContinentLoaded = _continent;
            animator.SetBool("continentSelected", true);
            continentTXT.text = MSG.GetContinent(_continent.ToString());
            // Country names come from the enum names of the continent's country type.
            // SwitchTargets indexes into this array for paysTXT.
            currentCountryList = GeoData.GetCountries(_continent).GetEnumNames();
            loopBeforeChangingContinent = 0;
        }

        public void OnAnm_LoadSelectedContinentPrefab()
        {
            // Without a stored continent there is nothing to load, and LoadTargetCountries would
            // read a missing instance.
            if (lastContinentLoaded == Continent.none)
            {
                return;
            }

            LoadContinentCardContent(lastContinentLoaded);
            StartCoroutine(LoadTargetCountries());
        }

        public void ForceContinentCard(Continent cc)
        {
            // Stores the continent and loads its image, but does not gather target markers, so
            // SwitchTargets will not cycle over it.
            lastContinentLoaded = cc;
            LoadContinentCardContent(cc);
        }

        private void LoadContinentCardContent(Continent cc)
        {
            ClearContinent();
            // Releases the previous asset before reusing the field, so the card holds at most one
            // loaded continent asset.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }

            // The key is built from the enum name: Continent.europe loads "continent_europe".
            handle = Addressables.LoadAssetAsync<GameObject>("continent_" + cc.ToString());
            handle.Completed += operation =>
            {
                if (operation.Status == AsyncOperationStatus.Succeeded)
                {
                    loadedContinentResource = Instantiate(operation.Result);
                    loadedContinentResource.GetComponent<_2dxFX_AL_Color>().enabled = false;
                    // Parented under prefabContainer and reset to unit scale and zero local
                    // position, so the continent is centred in the card.
                    loadedContinentResource.transform.SetParent(prefabContainer);
                    loadedContinentResource.transform.localScale = Vector3.one;
                    loadedContinentResource.transform.localPosition = Vector3.zero;
                }
            };
        }

        private IEnumerator LoadTargetCountries()
        {
            // Waits until the load completes before searching its children. The Completed callback
            // is registered before this coroutine starts.
            while (!handle.IsDone)
            {
                yield return new WaitForEndOfFrame();
            }

            targetCountryEffects.Clear();
            // Passing true includes inactive children, so markers that are hidden in the prefab
            // are still collected. Each match is hidden until SwitchTargets shows it.
            foreach (RectTransform rt in loadedContinentResource.GetComponentsInChildren<RectTransform>(true))
            {
                if (rt.name.Contains("targetCountry"))
                {
                    targetCountryEffects.Add(rt);
                    rt.gameObject.SetActive(false);
                }
            }

            // Moves the continent image first among prefabContainer's children, so it renders
            // behind them.
            loadedContinentResource.transform.SetAsFirstSibling();
        }

        public void ClearContinent()
        {
            if (loadedContinentResource != null)
            {
                Destroy(loadedContinentResource);
            }
        }

        public void RemoveContinent()
        {
            animator.Play("HyperscanMap_Disappear", 0);
        }

        public void OnDestroy()
        {
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
        }

        public IEnumerator SwitchTargets()
        {
            // The loop ends as soon as research stops, no continent is loaded, or no markers
            // exist. The counter limit of 100 only ends it when the continent change below empties
            // targetCountryEffects.
            while (actionLink.isResearching && loopBeforeChangingContinent <= 100 &&
                   lastContinentLoaded != Continent.none && targetCountryEffects.Count > 0)
            {
                // Advances through the markers cyclically: with 3 markers the index goes 0→1→2→0.
                // Because it advances before use, marker 0 is first shown on the third tick.
                if (indexCurrentTarget >= targetCountryEffects.Count - 1)
                {
                    indexCurrentTarget = 0;
                }
                else
                {
                    indexCurrentTarget++;
                }

                if (targetOriginPivot == null)
                {
                    Debug.LogError("targetOriginPivot NULL ERROR");
                }

                if (targetCountryEffects[indexCurrentTarget] == null)
                {
                    Debug.LogError("targetCountryEffects[indexCurrentTarget] NULL ERROR");
                }

                targetOriginPivot.anchoredPosition = targetCountryEffects[indexCurrentTarget].anchoredPosition;

                // Wraps the shared line cursor before it selects which pooled line to switch on.
                if (index >= linesCountryEffect.Count - 1)
                {
                    index = 0;
                }

                if (linesCountryEffect.Count <= 0)
                {
                    Debug.LogError("linesCountryEffect index " + index + " error");
                }

                targetCountryEffects[indexCurrentTarget].gameObject.SetActive(true);
                linesCountryEffect[index].gameObject.SetActive(true);
                // Aligns the horizontal cross line to the pivot's height and the vertical line to
                // its x, so they cross on the current target.
                crossLine_H.localPosition = new Vector3
                (
                    crossLine_H.localPosition.x,
                    targetOriginPivot.localPosition.y, crossLine_H.localPosition.z);
                crossLine_V.localPosition = new Vector3
                (
                    targetOriginPivot.localPosition.x,
                    crossLine_V.localPosition.y, crossLine_V.localPosition.z);

                foreach (UILineRenderer uiLineRenderer in linesCountryEffect)
                {
                    // Only lines already switched on are redrawn. Each one runs from a marker
                    // picked by the shared cursor to the pivot plus offsetLinesOrigin, and the
                    // cursor wraps back to 0 when it reaches the last marker index.
                    if (uiLineRenderer.isActiveAndEnabled)
                    {
                        if (index >= targetCountryEffects.Count - 1)
                        {
                            index = 0;
                        }

                        if (uiLineRenderer.Points.Length == 0)
                            Debug.LogError("line count error");
                        uiLineRenderer.Points[0]
                            .Set(targetCountryEffects[index].anchoredPosition.x,
                                targetCountryEffects[index].anchoredPosition.y);
                        uiLineRenderer.Points[1].Set(targetOriginPivot.anchoredPosition.x + offsetLinesOrigin.x,
                            targetOriginPivot.anchoredPosition.y + offsetLinesOrigin.y);
                        uiLineRenderer.SetVerticesDirty();
                        index++;
                    }
                }

                // Wraps before incrementing: with 5 names the shown indices go 1,2,3,4,1…, so the
                // name at index 0 is not displayed once cycling starts.
                if (indexPays >= currentCountryList.Length - 1)
                {
                    indexPays = 0;
                }

                indexPays++;
                paysTXT.text = MSG.GetCountry(currentCountryList[indexPays]);

                CardGaugeUpdate(loopBeforeChangingContinent);

                // While the program holds a clamped continent, the counter restarts at 0 on
                // reaching 100, so the card stays on the current continent.
                if (loopBeforeChangingContinent >= 100 && actionLink.clampedHyperscan != Continent.none)
                {
                    loopBeforeChangingContinent = 0;
                }

                if (loopBeforeChangingContinent >= 100)
                {
                    RemoveContinent();
                    // Advances to the next Continent enum value and wraps from space to europe.
                    // SetContinent clears the markers, so after continue the loop condition fails
                    // and the loop ends until AnmEvent_OnCardFullyDisplayed starts it again.
                    if (lastContinentLoaded == Continent.space)
                        SetContinent(Continent.europe);
                    else
                        SetContinent(lastContinentLoaded + 1);
                    continue;
                }
                else
                {
                    loopBeforeChangingContinent++;
                }

                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
