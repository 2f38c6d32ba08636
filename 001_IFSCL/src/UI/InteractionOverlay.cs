/*
 * Drives a Unity overlay that runs in one of three modes: an item grid filtered by an inventory
 * tag, a list of text action buttons, or four-digit password entry. The single-action Show fills
 * the item grid. Clicking a grid button goes through ItemButtonAction and OnItemSelect, which hand
 * the item to the linked InteractiveElement. The array Show builds the button list, and some
 * buttons switch to password mode through SetPasswordMode. Digits typed in Update collect in the
 * linked NumpadDisplay, and OnEnterInput checks them and runs the stored objective. Initialiser
 * must run before any Show, and Hide clears the display link, so LinkElevatorDisplay has to be
 * called again after every close.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld;

namespace IFSCL.UI
{
	#region InteractionOverlay
	public class InteractionOverlay : UIOverlay
	{
		/// <summary>
		/// Action stored by SetPasswordMode, which OnEnterInput carries out once a correct code is
		/// entered.
		/// </summary>
		public InteractionOverlayActions passwordObjective;
		/// <summary>
		/// True while the password layout is showing; OnEnterInput checks the code only in this
		/// mode and otherwise just closes.
		/// </summary>
		public bool passwordMode;
		public GameObject passwordLayout;
		public GameObject listLayout;
        public TextMeshProUGUI listLayoutSubtitleTxt;
        public TextMeshProUGUI listLayoutSubtitle2Txt;
        public GameObject itemsLayout;
		/// <summary>
		/// Holds the typed digits in passwordInputted. While it is null, Update ignores the keypad,
		/// and Hide sets it back to null.
		/// </summary>
		public NumpadDisplay eDisplay;
		/// <summary>
		/// Receives the chosen item at the end of OnItemSelect.
		/// </summary>
		public InteractiveElement interactiveElement;

		[SerializeField]
		ButtonText[] textButtons;
		public TextMeshProUGUI passwordPreview;
		public TextMeshProUGUI targetTitleBtnTXT;
		public TextMeshProUGUI currentHoveredItemTXT;

		/// <summary>
		/// Initialiser numbers these in child order, so button k looks up inventory index k under
		/// currentItemTag.
		/// </summary>
		public ButtonItem[] listeButtonItems;
		/// <summary>
		/// Set by the single-action Show; ItemButtonAction filters every inventory lookup by it.
		/// </summary>
		public ItemTag currentItemTag;
		public CanvasGroup canvasGroup;

		/// <summary>
		/// Guards the tweens: Opening or Open makes FadeIn do nothing, and Closing makes a second
		/// animated Hide return early.
		/// </summary>
		public OpenCloseStatus etat = OpenCloseStatus.Closed;

		/// <summary>
		/// Set by the single-action Show; OnItemSelect uses it to pick which checks an item must
		/// pass.
		/// </summary>
		public InteractionOverlayActions action;
		public Cartouche cartouche;
		public CartoucheBadge underRevisionBadge;

		#region Generic

		/// <summary>
		/// Collects both button sets, gives each item button its index and line mode, then closes
		/// at once so etat starts Closed and EndHide's notifications fire.
		/// </summary>
		public void Initialiser()
		{
			DebugLogList.LogRealCanvas("RealInteractivePanel INIT");
			textButtons = listLayout.GetComponentsInChildren<ButtonText>(true);
			listeButtonItems = itemsLayout.GetComponentsInChildren<ButtonItem>(true);
			eDisplay = null;
			interactiveElement = null;

			int id = 0;
			foreach (ButtonItem bI in listeButtonItems)
			{
				bI.SetOrigin(MenuOrigin.interactivePanel);
				bI.enm = BtnLineAction.IdBased;
				bI.InitFirst();
				bI.id = id;
				id++;
			}
			Hide(true);
		}

		/// <summary>
		/// Final step of closing, run either directly or as the tween's completion; other systems
		/// are notified only after the base overlay is hidden.
		/// </summary>
		void EndHide()
		{
			etat = OpenCloseStatus.Closed;
			base.Hide();

			RadialMenuV2.Check();
			RealPlayerParametersV2.OnHideInteractionOverlay();
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
		}
		/// <summary>
		/// Starts at alpha 0 and scale 1.2 and eases to 1 over 0.3 s. DOKill stops any running
		/// close tween, so its EndHide callback cannot fire halfway through opening.
		/// SetUpdate(true) uses unscaled time, so the tween still runs when the game speed changes.
		/// </summary>
		void FadeIn()
		{
			if (etat != OpenCloseStatus.Open && etat != OpenCloseStatus.Opening)
			{
				etat = OpenCloseStatus.Opening;
				canvasGroup.DOKill();
				transform.DOKill();
				canvasGroup.alpha = 0;
				transform.localScale = Vector3.one*1.2f;
				canvasGroup.DOFade(1, 0.3f).SetUpdate(true);
				transform.DOScale(1, 0.3f).SetUpdate(true).SetEase(Ease.OutExpo).OnComplete(
					delegate
					{
						etat = OpenCloseStatus.Open;
					}
				);
			}
		}
		/// <summary>
		/// An animated Hide issued while already closing is ignored, but a direct one cuts the
		/// tween short and finishes at once. When the object is inactive, only the display link is
		/// cleared.
		/// </summary>
		public override void Hide(bool direct = false)
		{
			eDisplay = null;
			if (gameObject.activeSelf)
			{
				if (etat == OpenCloseStatus.Closing && !direct)
					return;

				// Outside pause mode, restores the speed stored in timeScaleBeforePause before
				// closing.
				if (!VarG.modePause)
					GameSpeedControl.AdjustSpeedFromCode(timeScaleBeforePause);

				etat = OpenCloseStatus.Closing;
				canvasGroup.DOKill();
				transform.DOKill();
				if (direct)
					EndHide();
				else
				{
					canvasGroup.DOFade(0, 0.2f).SetUpdate(true);
					transform.DOScale(0.8f, 0.2f).SetUpdate(true).SetEase(Ease.InOutExpo).OnComplete(EndHide);
				}
			}
		}
		
		/// <summary>
		/// Nothing runs during pause or restart, base.Update included. Digits are read only while a
		/// display is linked, and both the keypad and the top-row keys are accepted.
		/// </summary>
		public override void Update()
		{
			if (VarG.modePause || RAZ.restarting) return;

			if (eDisplay)
			{
				if (Input.GetKeyDown(KeyCode.Keypad0) || Input.GetKeyDown(KeyCode.Alpha0)) On_Num_Input("0");
				if (Input.GetKeyDown(KeyCode.Keypad1) || Input.GetKeyDown(KeyCode.Alpha1)) On_Num_Input("1");
				if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.Alpha2)) On_Num_Input("2");
				if (Input.GetKeyDown(KeyCode.Keypad3) || Input.GetKeyDown(KeyCode.Alpha3)) On_Num_Input("3");
				if (Input.GetKeyDown(KeyCode.Keypad4) || Input.GetKeyDown(KeyCode.Alpha4)) On_Num_Input("4");
				if (Input.GetKeyDown(KeyCode.Keypad5) || Input.GetKeyDown(KeyCode.Alpha5)) On_Num_Input("5");
				if (Input.GetKeyDown(KeyCode.Keypad6) || Input.GetKeyDown(KeyCode.Alpha6)) On_Num_Input("6");
				if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.Alpha7)) On_Num_Input("7");
				if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.Alpha8)) On_Num_Input("8");
				if (Input.GetKeyDown(KeyCode.Keypad9) || Input.GetKeyDown(KeyCode.Alpha9)) On_Num_Input("9");
				if (Input.GetKeyDown(KeyCode.Delete)) OnDeleteInput();
			}

			base.Update();
		}

		#endregion


		#region Localization


		/// <summary>
		/// Resets the preview to "----", leaves password mode and hides both the password and list
		/// layouts. It then maps the action to an item tag and a localized title. The subtitle
		/// parameters are not read here.
		/// </summary>
		public void Show(InteractionOverlayActions _action, string subTitle = "", string subTitle2 = "")
		{
			DebugLogList.LogRealCanvas("RealInteractivePanel - Display "+action.ToString());

			// On réactive la visibilité graphique
			base.Show();
			FadeIn();

			// On building le contenu en pleine connaissance de sa mise en page et du type d'affichage demandé.
			currentHoveredItemTXT.text = "";
			passwordPreview.text = "----";

			passwordMode = false;
			cartouche.Setup(null);

			passwordLayout.SetActive(false);
			listLayout.SetActive(false);

			action = _action;
			switch (action)
			{
				case InteractionOverlayActions.doSelect_book:		currentItemTag = ItemTag.BOOK;		targetTitleBtnTXT.text = MSG.GetSentence("selectBookToRead");		break;
				case InteractionOverlayActions.doSelect_circuit:	currentItemTag = ItemTag.SC_CIRCUIT;targetTitleBtnTXT.text = MSG.GetSentence("insertCircuit");			break;
				case InteractionOverlayActions.doInsert_cd:			currentItemTag = ItemTag.CD;        targetTitleBtnTXT.text = MSG.GetSentence("insertCd");				break;
				case InteractionOverlayActions.doSelect_usbKey:		currentItemTag = ItemTag.USB;		targetTitleBtnTXT.text = MSG.GetSentence("insertUsbKey");			break;
				case InteractionOverlayActions.doInsert_fd:			currentItemTag = ItemTag.FD;		targetTitleBtnTXT.text = MSG.GetSentence("insertFloppyDisk");		break;
				case InteractionOverlayActions.doInsert_chip:		currentItemTag = ItemTag.CHIP;		targetTitleBtnTXT.text = MSG.GetSentence("insertChip");			break;
				case InteractionOverlayActions.doWorkOn_fd:			currentItemTag = ItemTag.FD;		targetTitleBtnTXT.text = MSG.GetSentence("selectFdToWorkOn");		break;
				case InteractionOverlayActions.doStudy_book:		currentItemTag = ItemTag.BOOK;		targetTitleBtnTXT.text = MSG.GetSentence("selectBookToStudy");		break;
				case InteractionOverlayActions.doPasswordDoor_unlock:											 break;
			}

			// Only these seven actions turn on the item grid and refresh every item button; all
			// other actions hide the under-revision badge instead.
			if (action == InteractionOverlayActions.doSelect_book		|| 
				action == InteractionOverlayActions.doSelect_circuit	||
				action == InteractionOverlayActions.doInsert_cd			||
				action == InteractionOverlayActions.doWorkOn_fd			||
				action == InteractionOverlayActions.doStudy_book		||
				action == InteractionOverlayActions.doSelect_usbKey		||
				action == InteractionOverlayActions.doInsert_fd			)
			{
				itemsLayout.SetActive(true);
				foreach (ButtonItem bI in listeButtonItems)
				{
					bI.Initialiser(false);
				}
				underRevisionBadge.TryShowFor(listeButtonItems);
			}
			else
			{
				underRevisionBadge.Hide();
			}

			// Both list subtitles are hidden, because in this mode only the array overload sets
			// them up.
			listLayoutSubtitleTxt.gameObject.SetActive(false);
			listLayoutSubtitle2Txt.gameObject.SetActive(false);

			RealPlayerParametersV2.OnInteractionOverlayDisplayed();
            RealWorldCanvas.instance.CheckTpsPointerVisibility();

            InteractiveElement.ForceKillCursor();
        }
		/// <summary>
		/// Tells the radial menu and the sequence classes that the overlay is open, hides the
		/// cartouche and builds the buttons from listActions. Both FadeIn calls in this flow are
		/// harmless because FadeIn skips when already opening.
		/// </summary>
		public void Show(InteractionOverlayActions[] listActions, string subTitle = "", string subTitle2 = "")
		{
            Show();
            RadialMenuV2.OnDisplayInteractionOverlay();
			HolovisSequence.OnDisplayInteractionOverlay();
			ShopSequence.OnDisplayInteractionOverlay();
			SocialSequence.OnDisplayInteractionOverlay();
			cartouche.gameObject.SetActive(false);

			FadeIn();
			DebugLogList.LogRealCanvas("RealInteractivePanel - Display ActionList");

			currentHoveredItemTXT.text = "";
			cartouche.Setup(null);

			itemsLayout.SetActive(false);
			passwordPreview.text = "----";

			SetListContent(listActions);
			listLayoutSubtitleTxt.text = subTitle;
			listLayoutSubtitle2Txt.text = subTitle2;

            targetTitleBtnTXT.text = MSG.GetInventory("digicode");

			// The first subtitle is shown only when it equals the localized word "elevator" and
			// some listed action's enum name contains "doElevator".
			if (subTitle == MSG.GetWord("elevator"))
			{
				bool showAlert = false;
				foreach (InteractionOverlayActions act in listActions)
				{
					if (act.ToString().Contains("doElevator")) { showAlert = true; break; }					
				}
				listLayoutSubtitleTxt.gameObject.SetActive(showAlert);
			}
			listLayoutSubtitle2Txt.gameObject.SetActive(subTitle2 != "");

			DebugLogList.LogRealCanvas("listLayoutSubtitle2Txt.gameObject.activeSelf : "+listLayoutSubtitle2Txt.gameObject.activeSelf);
			// Moves the second subtitle in front of the first doSc_ button. idTOPlace starts at 1
			// and counts the actions before that button. For example, [doElevator_call, doSc_open]
			// gives index 2, and a list with no doSc_ action gives listActions.Length + 1.
			if (listLayoutSubtitle2Txt.gameObject.activeSelf)
            {
                int idTOPlace = 1;
                foreach (InteractionOverlayActions act in listActions)
                {
					if (act.ToString().Contains("doSc_")) break;
                    idTOPlace++;
                }
                listLayoutSubtitle2Txt.transform.SetSiblingIndex(idTOPlace);
            }

            RealPlayerParametersV2.OnInteractionOverlayDisplayed();
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
		}


		/// <summary>
		/// Shows one text button per action and hides the rest; actions beyond textButtons.Length
		/// get no button. Each label is the localized word for the enum name, in upper case.
		/// </summary>
		void SetListContent(InteractionOverlayActions[] listActions)
		{
			passwordMode = false;

			passwordLayout.SetActive(false);
			listLayout.SetActive(true);

			if (eDisplay) eDisplay.passwordModeEnabled = false;

			for (int i = 0; i < textButtons.Length; i++)
			{
				if (i < listActions.Length)
				{
					// Buttons are reused between Show calls, so old handlers are removed first;
					// otherwise clicks would also run earlier actions. interactable is reset
					// because doSc_lock can leave it off.
					textButtons[i].button.onClick.RemoveAllListeners();
					textButtons[i].button.interactable = true;

					textButtons[i].SetText(MSG.GetWord(listActions[i].ToString()).ToUpper());
					switch (listActions[i])
					{
						case InteractionOverlayActions.doElevator_open:
						case InteractionOverlayActions.doElevator_close:
							AddListener(i, delegate { Elevator3D.Instance.OnInteriorDigipadAction_InvertOpenClose(); });
							AddListener(i, delegate { Elevator3D.Instance.OnInteriorDigipadAction_InvertOpenClose(); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doElevator_level_0:
							AddListener(i, delegate { Elevator3D.Instance.OnInteriorDigipad_ChooseLevel(0); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doElevator_level_1:
							AddListener(i, delegate { Elevator3D.Instance.OnInteriorDigipad_ChooseLevel(1); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doElevator_level_2:
							AddListener(i, delegate { Elevator3D.Instance.OnInteriorDigipad_ChooseLevel(2); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doElevator_level_3:
							AddListener(i, delegate { Elevator3D.Instance.OnInteriorDigipad_ChooseLevel(3); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doElevator_lock:
						case InteractionOverlayActions.doElevator_unlock:
						case InteractionOverlayActions.doPasswordDoor_unlock:
							// The action is copied to a local so that the delegate captures this
							// value and not the shared loop variable i, which would have moved on
							// by click time.
							InteractionOverlayActions instanceAction = listActions[i];
							AddListener(i, delegate { SetPasswordMode(instanceAction); });
							break;
						case InteractionOverlayActions.doSc_lock:
							InteractionOverlayActions instanceAction2 = listActions[i];
							// When CanLock is false, the lock button is shown but disabled and has
							// no handler.
							if (SupercalculateurLocManager.instance.CanLock())
							{
								AddListener(i, delegate { SetPasswordMode(instanceAction2); });
							}
							else
							{
								textButtons[i].button.interactable = false;
							}
							break;
						case InteractionOverlayActions.doSc_unlock:
							AddListener(i, delegate { SetPasswordMode(InteractionOverlayActions.doSc_unlock); });
							break;
						case InteractionOverlayActions.doSc_open:
							AddListener(i, delegate { SupercalculateurLocManager.instance.OuvrirSc(false); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doSc_close:
							AddListener(i, delegate { SupercalculateurLocManager.instance.FermerSc(false); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doSc_shrink:
							AddListener(i, delegate { SupercalculateurLocManager.instance.DoShrink(); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doSc_unshrink:
							AddListener(i, delegate { SupercalculateurLocManager.instance.DoUnshrink(); });
							AddListener(i, delegate { Hide(); });
							break;
						case InteractionOverlayActions.doElevator_call:
							AddListener(i, delegate { Elevator3D.Instance.PushBoxAction(true, RealPlayerParametersV2.instance.GetCurrentLevel()); });
							AddListener(i, delegate { Hide(); });
							break;
					}
					textButtons[i].gameObject.SetActive(true);
				}
				else
				{
					textButtons[i].gameObject.SetActive(false);
				}
			}
		}
		/// <summary>
		/// In Story mode with setElevatorPassLocked on, any password objective closes the overlay
		/// and shows a thought bubble instead. Otherwise it stores the objective, swaps to the
		/// password layout and, if a display is linked, erases its digits and enables its password
		/// mode.
		/// </summary>
		public void SetPasswordMode(InteractionOverlayActions _passwordObjective)
		{
			if (VarG.gameMode == GameMode.Story && StoryConstantREF.GetByEnum(StoryConstantType.setElevatorPassLocked).IsOn())
			{
				Hide(false);
				BubbleThoughtManager.Call(BubbleT.Elevator, "", "");
				return;
			}

			BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.elevatorDigipadInt);
			passwordObjective = _passwordObjective;
			passwordMode = true;

			passwordLayout.SetActive(true);
			listLayout.SetActive(false);

			if (eDisplay) { eDisplay.ErasePassword(); eDisplay.passwordModeEnabled = true; }
		}

		#endregion

		#region Item stuff
		/// <summary>
		/// An empty slot (null) is ignored. A rejected item blinks the cartouche red and keeps the
		/// overlay open. Study and floppy-work selections open DestinationOverlay and close at
		/// once. CD and floppy inserts, and any action with no case, hand the item to
		/// interactiveElement and close with the animation.
		/// </summary>
		void OnItemSelect(InventoryItemInstance _item)
		{
			if (_item == null)
				return;

			DebugLogList.LogRealCanvas("OnItemSelect: "+_item.GetTranslatedName());

			switch (action)
			{
				case InteractionOverlayActions.doStudy_book:
					// Rejects books that cannot be studied and books already studied.
					if (!_item.CanBeStudied() || (_item.CanBeStudied() && _item.isStudied))
					{
						cartouche.DoBlinkCartoucheRed();
						return;
					}

					DestinationOverlay.instance.Show(DestinationPurpose.planStudySession, false, _item.item);
					Hide(true);
					return;

				case InteractionOverlayActions.doWorkOn_fd:
					if ((_item.isDamaged))
					{
						cartouche.DoBlinkCartoucheRed();
						return;
					}
					// A codeable disk whose code is ready to edit, compile or sync is rejected, as
					// is a damaged one.
					if (_item.CanBeCoded() && (_item.GetSoftwareCode(false).codingStatus == CodingStatus.readyToEdit ||
                        _item.GetSoftwareCode(false).codingStatus == CodingStatus.readyToCompile ||
                        _item.GetSoftwareCode(false).codingStatus == CodingStatus.readyToSync))
					{
						cartouche.DoBlinkCartoucheRed();
						return;
					}
					DestinationOverlay.instance.Show(DestinationPurpose.planCodeSession, false, _item.item);
					Hide(true);
					return;

				case InteractionOverlayActions.doInsert_cd:
					if ((_item.isDamaged))
					{
						cartouche.DoBlinkCartoucheRed();
						return;
					}
					break;

				case InteractionOverlayActions.doInsert_fd:
					if ((_item.isDamaged))
					{
						cartouche.DoBlinkCartoucheRed();
						return;
					}
					// A codeable floppy whose code is under revision cannot be inserted.
					if (_item.CanBeCoded() && _item.GetSoftwareCode(false).codingStatus == CodingStatus.underRevision)
					{
						cartouche.DoBlinkCartoucheRed();
						return;
					}
					break;
			}

			interactiveElement.OnItemGiven(_item);
			Hide(false);
		}


		/// <summary>
		/// A hovered item shows its name and its cartouche; an empty slot clears both.
		/// </summary>
		void OnItemEnter(InventoryItemInstance _item)
		{
			if (_item == null)
			{
				SetTitle();
				cartouche.Setup(null);
				return;
			}
			SetTitle(_item.GetTranslatedName());
			cartouche.Setup(_item);
		}

		/// <summary>
		/// Leaving an item keeps its cartouche, and the name is written again only if it is the one
		/// already shown.
		/// </summary>
		void OnItemExit(InventoryItemInstance _item)
		{
			if (_item == null)
			{
				SetTitle();
				cartouche.Setup(null);
				return;
			}
			if (currentHoveredItemTXT.text == _item.GetTranslatedName())
				SetTitle(_item.GetTranslatedName());
			cartouche.Setup(_item);
		}

		void SetTitle(string _nomObjet = "")
		{
			currentHoveredItemTXT.text = _nomObjet;
		}


		/// <summary>
		/// Only objects whose exact type is ButtonItem are handled, so subclasses fall through. The
		/// status is first forwarded to the button, then the item at the button's id under
		/// currentItemTag is looked up.
		/// </summary>
		public void ItemButtonAction(MenuButton bl, BtnLineStatus blStatus)
		{
			if (bl.GetType() == typeof(ButtonItem))
			{
				ButtonItem currentItem = (ButtonItem)bl;
				currentItem.ActionB_I(blStatus, currentItemTag);
				if (blStatus == BtnLineStatus.LeftClick)
				{
					OnItemSelect(InventoryManager.GetPossessedFromInventoryIndex(currentItem.id, currentItemTag));
				}
				if (blStatus == BtnLineStatus.Enter)
				{
					OnItemEnter(InventoryManager.GetPossessedFromInventoryIndex(currentItem.id, currentItemTag));
				}
				if (blStatus == BtnLineStatus.Exit)
				{
					OnItemExit(InventoryManager.GetPossessedFromInventoryIndex(currentItem.id, currentItemTag));
				}
			}
		}
		#endregion

		/// <summary>
		/// Returns false when no display is linked; otherwise the elevator decides from the typed
		/// digits.
		/// </summary>
		public bool TestPasswordLock()
		{
			if (eDisplay)
			{
				return (Elevator3D.Instance.OnInteriorDigipad_TryLock(eDisplay.passwordInputted));
			}
			return false;
		}

		/// <summary>
		/// The door objective is checked by DamCorridorLocManager, and every other objective by the
		/// elevator's unlock check. Returns false when no display is linked.
		/// </summary>
		public bool TestPasswordUnlock(InteractionOverlayActions passwordObjective)
		{
			if (eDisplay)
			{
				if (passwordObjective == (InteractionOverlayActions.doPasswordDoor_unlock))
					return DamCorridorLocManager.instance.TryUnlock(eDisplay.passwordInputted);
				return Elevator3D.Instance.OnInteriorDigipad_TryUnlock(eDisplay.passwordInputted);
			}
			return false;
		}

		/// <summary>
		/// Must be called again after each Hide, since Hide clears the link and Update then ignores
		/// digits.
		/// </summary>
		public void LinkElevatorDisplay(NumpadDisplay _eDisplay)
		{
			eDisplay = _eDisplay;
		}

		public void LinkInteractiveElement(InteractiveElement _interactiveElement)
		{
			interactiveElement = _interactiveElement;
		}


		/// <summary>
		/// Outside password mode, Enter simply closes the overlay. A correct code runs the
		/// objective's action and closes. An objective with no branch plays the failure sound and
		/// stays open. A wrong code plays the failure sound and keeps the typed digits.
		/// </summary>
		public override void OnEnterInput()
		{
			if (passwordMode)
			{
				// Every objective, lock objectives included, is checked through
				// TestPasswordUnlock.
				if (TestPasswordUnlock(passwordObjective))
				{
					if (passwordObjective == InteractionOverlayActions.doElevator_lock)
						Elevator3D.Instance.DoLock();
					else
					if (passwordObjective == InteractionOverlayActions.doElevator_unlock)
						Elevator3D.Instance.DoUnLock(false);
					else
					if (passwordObjective == InteractionOverlayActions.doSc_lock)
                    {
						// This state check only logs an error; the iris action below still runs.
						if (SupercalculateurLocManager.instance.workingStatus != ScWorkingState.shutdown)
						{
							Debug.LogError("cette option ne devrait être dispo que lorsque le SC est éteint");
						}
						SupercalculateurLocManager.instance.UnlockIrisAndOpen();
                    }
					else
					if (passwordObjective == InteractionOverlayActions.doSc_unlock)
                    {
						// Like the lock branch, this only logs, and CloseAndLockIris runs either
						// way.
						if (SupercalculateurLocManager.instance.status != ScState.changing && SupercalculateurLocManager.instance.workingStatus == ScWorkingState.shutdown)
						{
							Debug.LogError("cette option ne devrait être dispo que si le SC n'est pas en train de faire une action et est éteint");
						}
						SupercalculateurLocManager.instance.CloseAndLockIris();
                    }
					else
					if (passwordObjective == InteractionOverlayActions.doPasswordDoor_unlock)
						DamCorridorLocManager.instance.DoUnlockLabDoor();
					else
					{
						BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.digipadInputFailed);
						return;
					}

					Hide();
				}
				else
				{
					BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.digipadInputFailed);
				}
			}
			else
				Hide();
		}


		#region SetList Actions

		/// <summary>
		/// Reads eDisplay without a null check, so it relies on a display being linked, as Update
		/// ensures. Deleting from an empty code leaves it empty. For example, "123" becomes "12",
		/// and the preview then shows "" rather than "----" once all digits are gone.
		/// </summary>
		public void OnDeleteInput()
		{
			if (eDisplay.passwordInputted.Length > 0)
				eDisplay.passwordInputted = eDisplay.passwordInputted.Remove(eDisplay.passwordInputted.Length - 1, 1);
			passwordPreview.text = eDisplay.passwordInputted;
		}

		/// <summary>
		/// Caps the code at four digits: "123" plus "4" gives "1234", and a fifth key is ignored.
		/// Like delete, it needs a linked display.
		/// </summary>
		public void On_Num_Input(string num)
		{
			if (eDisplay.passwordInputted.Length == 4) return;
			eDisplay.passwordInputted += num;
			passwordPreview.text = eDisplay.passwordInputted;
		}
		#endregion

		/// <summary>
		/// Adds a listener without replacing the existing ones; listeners run in the order added,
		/// so each action runs before the Hide added after it.
		/// </summary>
		void AddListener(int btnIndex, UnityEngine.Events.UnityAction call)
		{
			textButtons[btnIndex].button.onClick.AddListener(call);
		}
	}
		#endregion
}
