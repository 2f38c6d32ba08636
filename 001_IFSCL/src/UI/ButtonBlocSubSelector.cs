/*
 * Pops up a panel of option buttons next to a clicked button bloc and folds it away again.
 * SetupInstance registers the static instance and initialises each bloc. InitButtonBlocs then
 * binds bloc i to game option i. Show lifts the background, the menu description and the panel to
 * the top of the sibling order, then scales the panel in. Hide reverses the layering, scales the
 * panel out, runs the stored callback, which re-initialises the main menu, and saves the game
 * options.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class ButtonBlocSubSelector : MonoBehaviour
	{
		public void SetupInstance()
		{
			ButtonBlocSubSelector.instance = this;
			foreach (ButtonBloc buttonBloc in this.buttonsBlocs)
			{
				buttonBloc.InitFirst();
			}
		}

		public void InitButtonBlocs(GameOptionName[] _gameOptions)
		{
			this.gameOptions = _gameOptions;
			for (int i = 0; i < this.buttonsBlocs.Length; i++)
			{
				// gameOptions must have at least as many entries as buttonsBlocs, because index i
				// is read from both arrays.
				this.buttonsBlocs[i].ActionB(BtnLineStatus.Init, LevelableOption.GetOp(this.gameOptions[i]), true, true, false, false, null, BtnLockType.none, false, true);
			}
		}

		
		public void Show(ButtonBloc origin)
		{
			this.overallBg.transform.SetParent(base.transform.parent);
			this.overallBg.transform.localScale = Vector3.one;
			this.overallBg.transform.SetAsLastSibling();
			MenuBase.GetCurrent().descr.transform.SetAsLastSibling();
			base.transform.SetAsLastSibling();
			base.transform.DOKill(false);
			// Offsets the panel from the origin's centre by 40% of its width to the right and 40%
			// of its height downward. For a 200×100 bloc that is +80 on x and −40 on y.
			base.gameObject.transform.position = new Vector3(origin.transform.position.x + origin.GetComponent<RectTransform>().sizeDelta.x / 2f * 0.8f, origin.transform.position.y - origin.GetComponent<RectTransform>().sizeDelta.y / 2f * 0.8f, origin.transform.position.z);
			base.gameObject.SetActive(true);
			base.transform.localScale = Vector3.one * 0.8f;
			base.transform.DOScale(1f, 0.2f).SetUpdate(true);
			this.onHideDelegate = delegate()
			{
				MenuBaseMain.MainInstance.Initialisation(MenuBase.currentMenuMode, true);
			};
		}

		
		public void HidePerMenu(MenuBaseModes newMainMenuMode)
		{
			switch (newMainMenuMode)
			{
			case MenuBaseModes.customGameConfig_startup:
			case MenuBaseModes.customGameConfig_overview:
				break;
			default:
				this.Hide();
				break;
			}
		}

		
		public void OnClickAssign()
		{
			this.Hide();
		}

		
		public void Hide()
		{
			// Only an active panel is hidden, so repeated calls do not rerun the callback or save
			// again.
			if (base.gameObject.activeSelf)
			{
				this.overallBg.transform.SetParent(base.transform);
				MenuBase.GetCurrent().descr.transform.SetSiblingIndex(MenuBase.GetCurrent().rawImg.transform.GetSiblingIndex() + 1);
				base.transform.DOKill(false);
				base.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.2f).SetUpdate(true).OnComplete(delegate
				{
					base.gameObject.SetActive(false);
				});
				UnityAction unityAction = this.onHideDelegate;
				if (unityAction != null)
				{
					unityAction();
				}
				SaveGameManager.SaveGameOptions(false, false, 0);
			}
		}

		
		public static bool IsDisplayed()
		{
			return instance && instance.gameObject.activeSelf;
		}

		
		public static int firstButtonID = 500;

		
		public GameObject overallBg;

		
		public ButtonBloc[] buttonsBlocs;

		
		public static ButtonBlocSubSelector instance;

		
		public GameOptionName[] gameOptions;

		
		public UnityAction onHideDelegate;
	}
}
