/*
 * Drives an in-game help overlay that slides in horizontally. It lists help categories grouped by
 * type, and shows either one category's paragraphs, pictures and shortcut buttons or a generated
 * list of command blocks. All state sits on the single static Instance, and the static entry
 * points such as TrySwitchDisplay, CheckCMD and HideQuick route through it. Show builds the
 * category buttons once through DoInit, SelectCategory swaps the category list for content, and
 * GoToTutos swaps back. Resizing saves each category's scroll position so FixScroll can restore it
 * after the layout changes. Pictures load asynchronously through Addressables, and their handles
 * are released when replaced or on destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using DG.Tweening;
using TMPro;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using IFSCL.Save;
using System.Text.RegularExpressions;

namespace IFSCL
{
	public class ReadmeOverlay : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake. GetCurrentWidth, TrySwitchDisplay and CheckCMD use it without a null
		/// check, so Awake must have run before they are called.
		/// </summary>
		public static ReadmeOverlay Instance;

		/// <summary>
		/// True means the container uses widthMinimized. It also picks the off-screen offset used
		/// when hiding.
		/// </summary>
		public bool isMinimized = true;

		public Canvas overallCanvas;
		[HideInInspector]
		public GameObject categories;
        public ReadmeDropdownContainer[] readmeDropdownCategories;
        public ReadmeDropdownContainer categoriesBasicsContent, categoriesMissionContent, categoriesAdvancedContent, categoriesSkidAndReplikasContent, categoriesCreateProgramContent, categoriesOtherContent;
		public GameObject shortcutIntroTXT;
		public Transform cmdContent;
        public ScrollRect scrollRect;

        public Transform container;
		public GameObject content;
        public RectTransform containerRect;

		/// <summary>
		/// Pixel widths applied to the container's sizeDelta.x. The hidden position is the negative
		/// of the current width, so the panel sits just off-screen at either size.
		/// </summary>
		public int widthMinimized = 646;
		public int widthMaximized = 1940;


		public TextMeshProUGUI[] contentTXT;
		public GameObject[] contentPicto;
		public Scrollbar contentScroll;
		public TextMeshProUGUI titleTXT;

		public Sprite[] helpBackgrounds;

		public static int indexP;
		/// <summary>
		/// Null while the category list is showing and set while a category's content is showing.
		/// Its scrollY keeps the scroll position for each category between visits.
		/// </summary>
		public ReadmeCatREF currentCategory;

		/// <summary>
		/// Static flag that Awake resets, so a newly created overlay rebuilds its category buttons
		/// on its first Show.
		/// </summary>
		public static bool init = false;

		public CommonTooltip commonTooltip;

		public AudioClip readmeSelectCat;
		public AudioClip readmeBackToMain;

		public GameObject prefabCmdBlock;
		/// <summary>
		/// Pool of command blocks. DisplayCommandBlock reuses inactive entries before instantiating
		/// new ones.
		/// </summary>
		public List<ReadmeDropdownContainer> listCmdBlocks = new List<ReadmeDropdownContainer>();

		public GameObject readmeRaycastBlocker;

        public ReadmeShortcutButton[] shortcutButtons;
        public GameObject shortcutButtonsContainer;

		/// <summary>
		/// Handle for the main picture in contentPicto[0]. It is kept so the sprite stays loaded
		/// while shown and is released when replaced or in OnDestroy.
		/// </summary>
		private AsyncOperationHandle<Sprite> contentPictoHandle;
		/// <summary>
		/// Handles for inline pictures, keyed by their contentPicto slot (1 and up).
		/// </summary>
		private Dictionary<int, AsyncOperationHandle<Sprite>> pictoHandles = new Dictionary<int, AsyncOperationHandle<Sprite>>();

		/// <summary>
		/// Runs from the onValueChanged listener that SizeUp and SizeDown add. It returns early
		/// while the position still matches the saved value, so the listener stays until the resize
		/// actually moves the scroll. It then drops all listeners and puts the saved value back,
		/// clamped to 0..1.
		/// </summary>
		public void FixScroll() {
			if(scrollRect.verticalNormalizedPosition == currentCategory.scrollY) return;
			scrollRect.onValueChanged.RemoveAllListeners();

			if(content.activeSelf) {
				scrollRect.verticalNormalizedPosition = Mathf.Clamp(currentCategory.scrollY, 0, 1);

				// Forces an immediate layout pass so the restored position is applied against the
				// new width instead of being overwritten on the next layout update.
				LayoutRebuilder.ForceRebuildLayoutImmediate(content.GetComponent<RectTransform>());
				scrollRect.CalculateLayoutInputVertical();
				scrollRect.SetLayoutVertical();
				scrollRect.CalculateLayoutInputHorizontal();
				scrollRect.SetLayoutHorizontal();
			}
		}

        public void SwitchSize()
        {
			// Keeps the resize toggle from acting while the overlay is hidden or its canvas is
			// off.
			if(Instance == null || !Instance.gameObject.activeSelf || !Instance.overallCanvas.enabled) return;
			
			if(isMinimized)
				SizeUp();
			else SizeDown();
        }

		/// <summary>
		/// Only checks that the overlay object is active. IsVisible also counts the bug-report form
		/// being open with a current report.
		/// </summary>
		public static bool IsDisplayed() {
            return Instance && Instance.gameObject.activeSelf;
		}

		public static bool IsVisible() {
			return Instance && Instance._IsVisible();
		}

		bool _IsVisible() {
			return gameObject.activeSelf || (UserReportingScript.instance != null && UserReportingScript.instance.UserReportForm.enabled && UserReportingScript.instance.CurrentUserReport != null);
		}

		public static int GetCurrentWidth() {
			if(Instance.isMinimized)
				return Instance.widthMinimized;
			else return Instance.widthMaximized;
		}

		/// <summary>
		/// Starts minimized and off-screen. With the default width of 646, the container sits at x
		/// = -646, so the first Show slides it to 0.
		/// </summary>
		void Awake()
		{
			init = false;

			Instance = this;
			container.GetComponent<RectTransform>().sizeDelta = new Vector2(widthMinimized, container.GetComponent<RectTransform>().sizeDelta.y);

			isMinimized = true;
			container.GetComponent<RectTransform>().anchoredPosition = new Vector2(GetCurrentWidth()*-1, 0);


			categories.SetActive(false);
			content.SetActive(false);

			currentCategory = null;

			Instance.gameObject.SetActive(false); //We gonna show and hide ourselves to remove animation problems


			indexP = 0;



			readmeRaycastBlocker.SetActive(false);

			commonTooltip.Hide(true);
		}

		private void Start()
		{
			// Runs after Awake, so this sets the title once, before any category is chosen.
			titleTXT.text = MSG.GetWord("geniusHelp").ToUpper();
		}

		private void OnDestroy()
		{
			// Releases the main picture handle and every inline picture handle still held.
			if (contentPictoHandle.IsValid()) Addressables.Release(contentPictoHandle);
			foreach (AsyncOperationHandle<Sprite> h in pictoHandles.Values) if (h.IsValid()) Addressables.Release(h);
		}

		/// <summary>
		/// Marks nine categories visible and hides thirteen, giving the baseline for non-story
		/// play.
		/// </summary>
		public void OnGameSceneLoad() {
			ShowTutoTemp(ReadmeCat.features);
			ShowTutoTemp(ReadmeCat.replika);
			ShowTutoTemp(ReadmeCat.behavior);
			ShowTutoTemp(ReadmeCat.advanced);
			ShowTutoTemp(ReadmeCat.skidBladnir);
			ShowTutoTemp(ReadmeCat.build);
			ShowTutoTemp(ReadmeCat.central);
			ShowTutoTemp(ReadmeCat.steroids);
			ShowTutoTemp(ReadmeCat.SkidMovements);
			
			RemoveTuto(ReadmeCat.story_gameQuit_battleGuide);
			RemoveTuto(ReadmeCat.attackOwnCore);
			RemoveTuto(ReadmeCat.linkTowers);
			RemoveTuto(ReadmeCat.mobSizeMultiplier);
			RemoveTuto(ReadmeCat.autoDestroyDelay);
			RemoveTuto(ReadmeCat.mobSpeedMultiplier);
			RemoveTuto(ReadmeCat.attackRangeBoost);
			RemoveTuto(ReadmeCat.mobSpawnRate);
			RemoveTuto(ReadmeCat.moreWater_more_slug);
			RemoveTuto(ReadmeCat.saturationMode);
			RemoveTuto(ReadmeCat.attackSpeedBoost);
			RemoveTuto(ReadmeCat.evolution1WaveTimer);
			RemoveTuto(ReadmeCat.evolution2WaveTimer);
		}

		/// <summary>
		/// Applies thresholds on the chapter id. Categories under the id &lt; 21, &lt; 12 and &lt;
		/// 11 checks are only ever hidden here, never shown, so above those thresholds they keep
		/// whatever visibility they had. For example, at chapter 11, behavior and skidBladnir are
		/// hidden and replika is left untouched. The ShowOrRemoveTuto calls below set both states:
		/// at chapter 11, advanced, selectTower and the rest are all made visible.
		/// </summary>
		public void OnChapterLoad_UpdateTutos(ChapterConfig _chapter) {
			RemoveTuto(ReadmeCat.story_gameQuit_battleGuide);
			if(_chapter.id < 21) {
				RemoveTuto(ReadmeCat.behavior);
				RemoveTuto(ReadmeCat.central);
				RemoveTuto(ReadmeCat.steroids);
				RemoveTuto(ReadmeCat.skid);
				RemoveTuto(ReadmeCat.SkidMovements);
			}
			if(_chapter.id < 12) {
				RemoveTuto(ReadmeCat.skidBladnir);
				RemoveTuto(ReadmeCat.navigation_a);
			}
			if(_chapter.id < 11) {
				RemoveTuto(ReadmeCat.replika);
				RemoveTuto(ReadmeCat.features);
				RemoveTuto(ReadmeCat.build);
				RemoveTuto(ReadmeCat.mixtureMalusMore);
				RemoveTuto(ReadmeCat.navigation_b);
			}

			ShowOrRemoveTuto(ReadmeCat.advanced, _chapter.id >= 5);

			ShowOrRemoveTuto(ReadmeCat.navigation_router, _chapter.id >= 4);
			ShowOrRemoveTuto(ReadmeCat.selectTower, _chapter.id >= 4);

			ShowOrRemoveTuto(ReadmeCat.mobSpeedMultiplier, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.attackSpeedBoost, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.thrust, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.mobSizeMultiplier, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.mobSpawnRate, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.moreWater_more_slug, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.saturationMode, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.attackRangeBoost, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.evolution1WaveTimer, _chapter.id >= 3);
			ShowOrRemoveTuto(ReadmeCat.evolution2WaveTimer, _chapter.id >= 3);
			
			ShowOrRemoveTuto(ReadmeCat.core_spawn_at_singleplayer, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.shield, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.visibilityRadius, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.ashCloud, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.motivatingAttack, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.attackOwnCore, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.linkTowers, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.autoDestroyDelay, _chapter.id >= 2);
			ShowOrRemoveTuto(ReadmeCat.memoryExpansion, _chapter.id >= 2);

			RemoveTuto(ReadmeCat.story_overview_celestial);
		}

        /// <summary>
        /// Shrinks the overlay, deactivates every pooled command block and hides the category list
        /// before loading the chosen category. The command list builds command blocks, and every
        /// other category loads pictures and paragraphs.
        /// </summary>
        public void SelectCategory(ReadmeCat catType)
        {
            SizeDown();

            foreach (ReadmeDropdownContainer cb in listCmdBlocks.Where(cb => cb != null))
                cb.gameObject.SetActive(false);

            categories.SetActive(false);

            currentCategory = ReadmeConfigList.GetREF(catType);

            if (currentCategory == null)
            {
                Debug.LogError("category " + catType.ToString() + " not found");
                return;
            }

            // Clears the highlight that TryShowTuto sets through DoHighlight.
            ReadmeCatREF.DoUnHighlight(catType);

            // Hides every picture slot, so the previous category's pictures stay hidden until this
            // category's loads succeed.
            foreach (GameObject pic in contentPicto)
                pic.gameObject.SetActive(false);

            if (catType == ReadmeCat.cmdList)
                BuildCmdContent();
            else {
                LoadContentPictos();
                BuildContent();
            }

            commonTooltip.Hide(true);
            content.SetActive(true);

            // Restores the scroll position saved for this category when it was last left or
            // resized.
            scrollRect.verticalNormalizedPosition = currentCategory.scrollY;

            BanqueSonore.PlayOneShot_Menu(readmeSelectCat);

            titleTXT.text = currentCategory.GetTranslatedName().ToUpper();

            SideNotifManager.instance.OnCatSelect(catType);
        }

		void LoadContentPictos() {
			if (currentCategory.hasPic) {
                // For a category named "build", this gives
                // "Assets/AddressableAssets/HelpPictos/build.psd[build]", addressing the sprite of
                // the same name inside that file.
                var path = "Assets/AddressableAssets/HelpPictos/" + currentCategory.cat.ToString() + ".psd[" + currentCategory.cat.ToString() + "]";

                AsyncOperationHandle<Sprite> handle = Addressables.LoadAssetAsync<Sprite>(path);
                // The load completes later, so if another category is selected first, the sprite
                // still lands in slot 0 for the old topic. On success the handle is kept until the
                // next picture replaces it.
                handle.Completed += (AsyncOperationHandle<Sprite> operation) => {
                    if (operation.Status == AsyncOperationStatus.Succeeded) {
                        DebugLogList.LogAudio("Asset for " + path + " has been loaded");
                        contentPicto[0].GetComponent<Image>().sprite = operation.Result;

                        if (contentPictoHandle.IsValid()) Addressables.Release(contentPictoHandle);
                        contentPictoHandle = handle;
                    }
                    else {
                        Debug.LogError("Asset for " + path + " failed to load.");
                    }
                };

                // Slot 0 is activated at once, before the load finishes, so it shows whatever
                // sprite it already holds until the new one arrives.
                contentPicto[0].gameObject.SetActive(true);
            }

            // Regex.Split with a capturing group keeps the matched delimiters, so each
            // <img>…</img> span becomes its own element. Keeping only those gives the tags in text
            // order. Example: "A<img>x</img>B" splits into "A", "<img>x</img>" and "B", leaving
            // just "<img>x</img>".
            string[] imgTags = Regex.Split(MSG.GetReadme_Struct(currentCategory.cat.ToString() + "_content"), @"(<img>[\s\S]+?<\/img>)").Where(l => l != string.Empty && l.Contains("<img>")).ToArray();
			// Inline pictures start at slot 1 because slot 0 holds the main picture. The nth tag
			// goes to slot n, so contentPicto needs one more slot than the most tags in any
			// category.
			int chosenID = 1;

            foreach (string img in imgTags) {
				Debug.Log("imgURL found " + img);
				// Strips the tags and prefixes the category, so tag "<img>x</img>" in category
				// build loads "build_x.psd[build_x]".
				string imgName = currentCategory.cat.ToString() + "_" + img.Replace("<img>", "").Replace("</img>", "");
				LoadPicto("Assets/AddressableAssets/HelpPictos/" + imgName + ".psd[" + imgName + "]", chosenID);
				chosenID++;
            }
		}

		/// <summary>
		/// Unlike the main picture, an inline slot is activated only when its load succeeds. The
		/// handle previously stored for the same slot is released then.
		/// </summary>
		void LoadPicto(string _path, int chosenID) {
			AsyncOperationHandle<Sprite> handle = Addressables.LoadAssetAsync<Sprite>(_path);
			handle.Completed += (AsyncOperationHandle<Sprite> operation) => {
				if (operation.Status == AsyncOperationStatus.Succeeded) {
					DebugLogList.LogAudio("Asset for " + _path + " has been loaded");
					contentPicto[chosenID].GetComponent<Image>().sprite = operation.Result;
					contentPicto[chosenID].gameObject.SetActive(true);

					if (pictoHandles.TryGetValue(chosenID, out AsyncOperationHandle<Sprite> old) && old.IsValid()) Addressables.Release(old);
					pictoHandles[chosenID] = handle;
				}
				else {
					Debug.LogError("Asset for " + _path + " failed to load.");
				}
			};
		}

		/// <summary>
		/// Clears and hides every paragraph slot, then fills them from the same text that
		/// LoadContentPictos scans.
		/// </summary>
		void BuildContent() {
			foreach (TextMeshProUGUI paragraph in contentTXT) {
				paragraph.text = "";
				paragraph.gameObject.SetActive(false);
			}

            // Keeps the text between image tags and drops empty pieces and lone newlines. The i-th
            // piece goes into contentTXT[i], so the piece count must not exceed contentTXT's
            // length. Example: "A<img>x</img>B" gives "A" in slot 0 and "B" in slot 1.
            string[] parags = Regex.Split(MSG.GetReadme_Struct(currentCategory.cat.ToString() + "_content"), @"(<img>[\s\S]+?<\/img>)").Where(l => l != string.Empty && l != "\n" && !l.Contains("<img>")).ToArray();

			for (int i = 0; i < parags.Length; i++) {
				Debug.Log("paragraphs found " + contentTXT[i]);
				contentTXT[i].gameObject.SetActive(true);
				contentTXT[i].text = parags[i];
			}

			// Fills one button per shortcut in order and hides the remaining buttons. Shortcuts
			// beyond the button count are not shown. Each button also receives the target
			// category's visible flag.
			ReadmeCat[] shortcuts = currentCategory.catShortcuts.ToArray();
			int index = 0;

			shortcutIntroTXT.SetActive(shortcuts.Length != 0);

			foreach (ReadmeShortcutButton bt in shortcutButtons) {
				if (shortcuts.Length > index)
					bt.Show(shortcuts[index].ToString(), ReadmeCatREF.GetByEnum(shortcuts[index]).visible);
				else bt.Hide();
				index++;
			}

			shortcutButtonsContainer.SetActive(true);
        }


        /// <summary>
        /// Builds one block per row of the command translation table and decides visibility from
        /// the row id. A false decision removes a matching block instead of showing one.
        /// </summary>
        void BuildCmdContent() {
			foreach (TextMeshProUGUI paragraph in contentTXT) {
				paragraph.text = "";
				paragraph.gameObject.SetActive(false);
			}

			foreach (Translations.Row row in MSG.readmeCmdInstance.Rows) {
				string id = row.GetID(true);
				switch (id) {
					case "scstat":
					case "mceditor":
					case "transferProtocols":
						// In story mode these show at chapter 0 or from chapter 2 on. At chapter 1
						// they are removed. In other modes they always show.
						DisplayCommandBlock(id, VarG.gameMode != GameMode.Story || ChapterManager.currentChapter.id == 0 || ChapterManager.currentChapter.id >= 2);
						break;
					case "magent":
					case "masterCode":
						// Shown only in story mode at chapter 0.
						DisplayCommandBlock(id, VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 0);
						break;
					case "monoscan":
						DisplayCommandBlock(id, ProgramsF.GetA_SC<PrgMonoscan>().installed);
						break;
					case "superscan":
						DisplayCommandBlock(id, ProgramsF.GetA_SC<PrgSuperscan>().installed);
						break;
					case "hyperscan":
						DisplayCommandBlock(id, ProgramsF.GetA_SC<PrgHyperscan>().installed);
						break;
					case "transm":
						DisplayCommandBlock(id, !StoryConstantList.GetREF(StoryConstantType.prgTransmLocked).IsOn());
						break;
					case "web":
					case "crypto":
						DisplayCommandBlock(id, VarG.gameMode != GameMode.Story || ChapterManager.currentChapter.id >= 4);
						break;
					case "nethack":
					case "netcontrol":
						DisplayCommandBlock(id, VarG.gameMode != GameMode.Story || ChapterManager.currentChapter.id >= 4);
						break;
					case "carthage":
						DisplayCommandBlock(id, VarG.gameMode != GameMode.Story || VarG.otherData.carthageDiscovered);
						break;
					case "diaryf":
						DisplayCommandBlock(id, VarG.gameMode != GameMode.Story || VarG.otherData.taldalorDiaryUploaded);
						break;
					case "-":
						DisplayCommandBlock(id, false);
						break;
					// Skipped here so it can be added after sorting and placed last.
					case "other":
						break;
					default:
						if (VarG.gameMode == GameMode.Story) {
							// In story mode, these ids are removed. Any other id falls through to
							// being shown.
							if (id == "buildcodes" || id == "build" || id == "clone" || id == "overvehicles" || id == "buildSkid" || id == "supersonar" || id == "skid" || id == "sktrans" || id == "smap" || id == "cam" || id == "rmap" || id == "rplan" || id == "marabounta") {
								DisplayCommandBlock(id, false);
								break;
							}
						}
						DisplayCommandBlock(id, true);
						break;
				}
			}

            foreach (var cb in listCmdBlocks.OrderBy(obj => obj.titleTXT.text)) //sort by name
                cb.transform.SetAsLastSibling();


            // Added after the sort and moved to the end, so "other" ends the list whatever its
            // title. The break moves only the first match.
            DisplayCommandBlock("other", true);

            foreach (var cb in listCmdBlocks.Where(cb => cb.identifiant == "other"))
            {
                cb.transform.SetAsLastSibling();
                break;
            }


            shortcutIntroTXT.SetActive(false);

            foreach (var bt in shortcutButtons)
                bt.Hide();

            shortcutButtonsContainer.SetActive(false);
        }

		/// <summary>
		/// With onOff true, reuses the first inactive pooled block (SelectCategory deactivates them
		/// all beforehand) or instantiates a new one under cmdContent and pools it. With onOff
		/// false, takes the first block with a matching identifiant out of the pool.
		/// </summary>
		public void DisplayCommandBlock(string cmdList, bool onOff = false)
		{
			if (onOff)
			{
				foreach (var cb in listCmdBlocks)
				{
					if (cb != null && cb.gameObject.activeSelf == false)
					{
						cb.SetupAsCommandBlock(cmdList);
						return;
					}
				}

				var newBlock = Instantiate(prefabCmdBlock, cmdContent.transform).GetComponent<ReadmeDropdownContainer>();
				newBlock.SetupAsCommandBlock(cmdList);
				listCmdBlocks.Add(newBlock);
			}
			else
			{
				foreach(var cb in listCmdBlocks.Where(cb => cb != null && cb.identifiant == cmdList))
				{
					listCmdBlocks.Remove(cb);
					listCmdBlocks.Sort();

					Destroy(cb);
					// Returning right after Remove avoids continuing a foreach over a list that
					// was just changed, which would throw on the next step.
					return;
				}
			}
		}

		/// <summary>
		/// Loads backgrounds from Resources only when none are assigned. It then creates one
		/// category button for each ReadmeCat value except none and values whose name contains
		/// "_remove". Show guards it with init so it runs once.
		/// </summary>
		public void DoInit()
		{
			if (helpBackgrounds == null || helpBackgrounds.Length == 0) {
				helpBackgrounds = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/help_backgrounds");
			}

			foreach(ReadmeCat cat in System.Enum.GetValues(typeof(ReadmeCat)))
				if(cat != ReadmeCat.none && !cat.ToString().Contains("_remove")) {
					SetupCategory(cat);
				}
		}

		void SetupCategory(ReadmeCat cat)
		{
			Transform parent;
			// Picks the dropdown for the category's type. Types without their own case go under
			// Other.
			switch(ReadmeCatREF.GetByEnum(cat).catType) {
				case ReadmeType.BASICS: parent = categoriesBasicsContent.content.transform; break;
				case ReadmeType.MISSIONBASICS: parent = categoriesMissionContent.content.transform; break;
				case ReadmeType.ADVANCEDSITUATIONS: parent = categoriesAdvancedContent.content.transform; break;
				case ReadmeType.SKID_AND_REPLIKAS: parent = categoriesSkidAndReplikasContent.content.transform; break;
				case ReadmeType.CREATEPROGRAM: parent = categoriesCreateProgramContent.content.transform; break;
				default: parent = categoriesOtherContent.content.transform; break;
			}

            // Also skips any value whose name merely contains "none", beyond the exact none value
            // that DoInit already filters.
            if (cat.ToString().Contains("none")) return;

            Instantiate((GameSceneData.ResourcesLoadReplacement("CategoryReadmeM_Btn") as GameObject), parent).GetComponent<ReadmeCategoryM_Btn>().Setup(cat);
		}



		/// <summary>
		/// Saves the current scroll before the width jumps and adds a listener so FixScroll can
		/// restore it once the layout moves the scroll. Each call adds another listener, and
		/// FixScroll's RemoveAllListeners clears them together.
		/// </summary>
		public void SizeUp() {
			if(!CanReadmeInteract()) return;

			if(content.activeSelf) {
				currentCategory.scrollY = scrollRect.verticalNormalizedPosition;
				scrollRect.onValueChanged.AddListener(delegate {
					FixScroll();
				});
			}

			container.GetComponent<RectTransform>().sizeDelta = new Vector2(widthMaximized, container.GetComponent<RectTransform>().sizeDelta.y);

			isMinimized = false;
		}

		/// <summary>
		/// Mirror of SizeUp for the narrow width, with the same scroll save and restore.
		/// </summary>
		public void SizeDown() {
			if(!CanReadmeInteract()) return;

			if(content.activeSelf) {
				currentCategory.scrollY = scrollRect.verticalNormalizedPosition;
				scrollRect.onValueChanged.AddListener(delegate {
					FixScroll();
				});
			}

			container.GetComponent<RectTransform>().sizeDelta = new Vector2(widthMinimized, container.GetComponent<RectTransform>().sizeDelta.y);

			isMinimized = true;
		}

		/// <summary>
		/// Opens when the overlay is inactive. When it is active, it closes only if _closeIfOpened
		/// is true, so passing false makes this open-only.
		/// </summary>
		private void SwitchDisplay(bool _closeIfOpened = true)
        {
			if(!gameObject.activeSelf) {
				Show();
			}
            else if (_closeIfOpened) {
				Hide();
			}
		}

		/// <summary>
		/// Runs its body once per profile. While the saved option is 0, it notifies the radial-menu
		/// tutorial (plus the command list and com graph outside story mode), then stores 1 and
		/// saves, so later calls from Hide or GoToTutos do nothing.
		/// </summary>
		public void FinishOnBoardingTuto() {
			if(SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue == 0) {
				TryShowTuto(ReadmeCat.navigation_radialMenu_c, null);
				if(VarG.gameMode != GameMode.Story) {
					TryShowTuto(ReadmeCat.cmdList, null);
					TryShowTuto(ReadmeCat.comGraph, null);
                }

                SavedProfileOptions.tutoOnBoarding_CompletedOnce.currentValue = 1;
                SaveGameManager.SaveSettingsAndProfile(true, false);
            }
		}

		public void Show()
        {
			// Initialization runs before the interaction check, so category buttons are built even
			// when this Show is then refused.
			if (!init) { init = true; DoInit(); }

            if(!CanReadmeInteract() || Instance.gameObject.activeSelf) return;

			BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonIntroBtnConfirm);

			containerRect.DOKill();

			gameObject.SetActive(true);

			ShowCategories();
			
			if (SideNotifManager.instance) SideNotifManager.instance.OnDisplayReadmeOverlay(0.1f);

			// SetUpdate(true) makes the slide use unscaled time, so it still plays when
			// Time.timeScale is 0.
			container.GetComponent<RectTransform>().DOAnchorPosX(0, 0.1f).SetUpdate(true);

			ReadmeCategoryM_Btn.UpdateALL();
            foreach (var ddc in readmeDropdownCategories)
                ddc.UpdateAsCategory();

			RealPlayerParametersV2.OnDisplayReadmeOverlay();
			if (RealWorldCanvas.instance) RealWorldCanvas.instance.CheckTpsPointerVisibility();

			GameSceneTime.instance.OnReadmeDisplayed();
		}

		/// <summary>
		/// Deactivation, tooltip hiding and the time and pointer callbacks wait for the 0.1 s slide
		/// to finish. The object stays active during the slide, so Show's activeSelf check refuses
		/// to reopen until then.
		/// </summary>
		public void Hide() {
			if(!CanReadmeInteract() || !Instance.gameObject.activeSelf) return;

            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonIntroBtnConfirm);

			containerRect.DOKill();

			Cursor.visible = false;
			
			if (SideNotifManager.instance) SideNotifManager.instance.OnHideReadmeOverlay(0.1f);

			container.GetComponent<RectTransform>().DOAnchorPosX(GetCurrentWidth()*-1, 0.1f).SetUpdate(true).OnComplete(() => {

                FinishOnBoardingTuto();

				Instance.gameObject.SetActive(false);

				commonTooltip.Hide(true);

				RealPlayerParametersV2.OnHideReadmeOverlay();
				if (RealWorldCanvas.instance) RealWorldCanvas.instance.CheckTpsPointerVisibility();

				GameSceneTime.instance.OnReadmeHidden();
			});
		}

		/// <summary>
		/// Static immediate close. It skips the interaction check, sound, onboarding and
		/// side-notification steps, and jumps off-screen with a zero-length tween.
		/// </summary>
		public static void HideQuick() {
			if(Instance == null || !Instance.gameObject.activeSelf) return;

			Instance.containerRect.DOKill();

            Instance.container.GetComponent<RectTransform>().DOAnchorPosX(GetCurrentWidth() * -1, 0).SetUpdate(true);

            Instance.gameObject.SetActive(false);

            GameSceneTime.instance.OnReadmeHidden();
        }

		/// <summary>
		/// Saves the open category's scroll before clearing currentCategory. Content is hidden
		/// first because ShowCategories only activates the list when both the list and the content
		/// are hidden.
		/// </summary>
		public void GoToTutos() {
			if(!CanReadmeInteract()) return;

			if(currentCategory != null) currentCategory.scrollY = scrollRect.verticalNormalizedPosition;

            FinishOnBoardingTuto();

			content.SetActive(false);

			currentCategory = null;

			ShowCategories();
			titleTXT.text = MSG.GetWord("geniusHelp").ToUpper();

            BanqueSonore.PlayOneShot_Menu(readmeBackToMain);
		}

        public void GoToCommandsList()
        {
			if(!CanReadmeInteract()) return;
            Instance.SelectCategory(ReadmeCat.cmdList);
        }

		public static bool IsReportBugVisible() {
			return UserReportingScript.instance != null && UserReportingScript.instance.UserReportForm.enabled;
        }

		/// <summary>
		/// Returns false while any of the listed screens, popups, cutscenes or sequences is showing
		/// or playing. Show, Hide, resizing and navigation all check it.
		/// </summary>
		public bool CanReadmeInteract() {
			if(RealWorldCanvas.IsAssembleTeamOrAlertVisible() || RealWorldCanvas.IsAnyOverlayVisible() || PopupManager.IsTherePopupActivated(false) || PopupManager.IsTherePopupAnimating() || EyeCatchScreen.IsDisplayed() || CutsceneManager.IsPlayingCutscene() || KnockOutSequence.IsPlaying() || WakeUpSequence.IsPlaying() || WatchingMatchSequence.IsPlaying())
				return false;

			return true;
		}

		/// <summary>
		/// Main entry for the origins defined by ReadmeCallOrigin. It does nothing if unauthorized,
		/// restarting, before scene init, after game over, or while a bug report form is open or a
		/// report is being created. Every path also requires ReadmeScene to be loaded.
		/// </summary>
		public static void TrySwitchDisplay(ReadmeCallOrigin _origin, bool _closeIfAlreadyOpen)
        {
			if(!authorized || RAZ.restarting || !GameScene.initEnd || EndGameStats.gameOverCalled) return;
			
			if (UserReportingScript.instance != null) { //actually doesn't take in consideration the fact that form can be opened without creating a bug report
				if (UserReportingScript.instance.UserReportForm.enabled || UserReportingScript.instance.State == UserReportingState.CreatingUserReport) {
					return;
				}
			}
            if (_origin == ReadmeCallOrigin.objectiveBar_toHelp || _origin == ReadmeCallOrigin.objectiveBar_toCMD) {
				RadialMenuV2.Hide();
            }
			
			// When already open, SideNotifManager first gets a chance to select its latest
			// category. Origin-specific handling runs only if there is no manager or it returns
			// false.
			if(Instance.gameObject.activeSelf == true) {
                if (!SideNotifManager.instance || !SideNotifManager.instance.SelectLatestCategory_IfStillVisible()) {
                    if(SceneManager.GetSceneByName("ReadmeScene").isLoaded == true) {
						Debug.Log("_fromOrigin "+_origin.ToString()+" | _closeIfAlreadyOpen : "+ _closeIfAlreadyOpen);

						if (_origin == ReadmeCallOrigin.radialMenu_toHelp || _origin == ReadmeCallOrigin.sideNotification || _origin == ReadmeCallOrigin.objectiveBar_toHelp) {  //par exemple le help ne peux pas réouvrir un dropdown déjà déplié
							if (Instance.categories.activeSelf && !_closeIfAlreadyOpen) return; //si on demande a revenir en arrière alors qu'on est déjà au sommet, on arrête la le traitement
						}
						// Example: radialMenu_toCMD while content is showing returns here when
						// _closeIfAlreadyOpen is false. When it is true, the categories check
						// below fails, and SwitchDisplay(true) hides the overlay.
						if (_origin == ReadmeCallOrigin.sideNotif_toCMD || _origin == ReadmeCallOrigin.radialMenu_toCMD || _origin == ReadmeCallOrigin.objectiveBar_toCMD) {
							if (!Instance.categories.activeSelf && !_closeIfAlreadyOpen) return;
						}

						if (_origin == ReadmeCallOrigin.radialMenu_toHelp && !Instance.categories.activeSelf) {
							Debug.Log("showCat");
							Instance.GoToTutos();
						}
						else if (_origin == ReadmeCallOrigin.sideNotif_toCMD || _origin == ReadmeCallOrigin.radialMenu_toCMD || _origin == ReadmeCallOrigin.objectiveBar_toCMD) {
							if (Instance.categories.activeSelf) {
								Debug.Log("selectCat");
								Instance.SelectCategory(ReadmeCat.cmdList);
							}
							else Instance.SwitchDisplay(_closeIfAlreadyOpen);
						}
						else Instance.SwitchDisplay(_closeIfAlreadyOpen);
					}
				}
			}
            else
            {
                if (SideNotifManager.instance) SideNotifManager.instance.SelectLatestCategory_IfStillVisible();

                if (SceneManager.GetSceneByName("ReadmeScene").isLoaded == true)
                {
					Instance.SwitchDisplay(_closeIfAlreadyOpen);
				}
			}
		}

		/// <summary>
		/// Leaves an open category's content in place, activating the list only when neither the
		/// list nor the content is showing. The shortcut container is activated either way.
		/// </summary>
		public void ShowCategories() {
            commonTooltip.Hide(true);

			if(!categories.activeSelf && !content.activeSelf) {
				categories.SetActive(true);

				ReadmeCategoryM_Btn.UpdateALL();
			}

            shortcutButtonsContainer.SetActive(true);
        }

		/// <summary>
		/// Calls Hide on the category's config, while ShowTutoTemp only sets visible.
		/// </summary>
		public static void RemoveTuto(ReadmeCat cat) {
			ReadmeConfigList.GetREF(cat).Hide();
		}

		public static void ShowTutoTemp(ReadmeCat cat) {
			ReadmeConfigList.GetREF(cat).visible = true;
		}

		public static void ShowOrRemoveTuto(ReadmeCat cat, bool show) {
			if(show) ReadmeConfigList.GetREF(cat).visible = true;
			else ReadmeConfigList.GetREF(cat).Hide();
		}

        /// <summary>
        /// A null option always notifies. Otherwise it notifies only while the option is 0 and then
        /// stores 1 and saves, so a tutorial tied to an option is notified once.
        /// </summary>
        public static void TryShowTuto(ReadmeCat cat, LevelableOption _levelableOption = null) {
			if(_levelableOption == null || _levelableOption.currentValue == 0) {
				Debug.Log("TryAddTuto "+ cat.ToString());
				ReadmeCatREF.DoHighlight(cat);
				SideNotifManager.AddNotif(cat);

                // Inside this branch a non-null option is 0, so this check always passes for it.
                if (_levelableOption != null && _levelableOption.currentValue != 1)
                {
                    _levelableOption.currentValue = 1;
                    SaveGameManager.SaveSettingsAndProfile(true, false);
                }
			}
		}

		/// <summary>
		/// Stores the pause-on-display setting as 0 or 1, then tells GameSceneTime to act as if the
		/// overlay was hidden or displayed. Enabling it also informs RealWorldCanvas.
		/// </summary>
		public static void SetActivePause(bool onOff) {
			if (!onOff) {
				SavedSettingsOptions.displayReadmeShallPauseGame.SetValue(0);
				GameSceneTime.instance.OnReadmeHidden();
				return;
			}

			SavedSettingsOptions.displayReadmeShallPauseGame.SetValue(1);
			RealWorldCanvas.instance.OnReadmeReactivatingPauseManually();
			GameSceneTime.instance.OnReadmeDisplayed();
		}

        /// <summary>
        /// Returns true and toggles the overlay when the typed string exactly matches an alias. The
        /// comparison is case-sensitive. It calls SwitchDisplay directly, so TrySwitchDisplay's
        /// checks do not apply, though Show and Hide still check CanReadmeInteract.
        /// </summary>
        public static bool CheckCMD(string _cmd)
        {
            switch (_cmd)
            {
                case "help":
                case "aide":
                case "?":
                case "ask":
                case "howto":
                case "lisezmoi":
                case "listcommands":
                case "listecommandes":
                case "helpme":
                case "pomoc":
                case "ayuda":
                case "aiuto":
                case "aidemoi":
                case "???":
                case "aidezmoi":
                case "readme":
                case "commandslist":
                case "commandlist":
                case "geniushelp":
                    Instance.SwitchDisplay(); return true;
                default: return false;
            }
        }

		public static void RAZ_FromRestart() {
		}

		/// <summary>
		/// When false, TrySwitchDisplay returns at once. CheckCMD does not read it.
		/// </summary>
		public static bool authorized = true;
	}
}
