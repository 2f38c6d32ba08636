/*
 * A pause-menu panel that shows and hides a layout GameObject holding ButtonItem children. The
 * parameterless setup methods such as Init collect the ButtonItems under layoutItems and set the
 * alpha on the layout's CanvasGroup. Each then gives every button a menu origin, a first
 * initialisation and a recolorImage value, runs a second pass over the list, and sets the panel's
 * own GameObject active or inactive. The bool overrides such as Display log the flag, test whether
 * layoutItems is active, then pass the layout's RectTransform and CanvasGroup to a MenuBase
 * routine or switch the layout on or off. A setup method must have filled listeButtonItems before
 * any code reads it, and layoutItems must be assigned before any method runs.
 */
using UnityEngine;

namespace IFSCL.UI
{
	public class TrombinoscopeDisplay : PauseDisplay
	{
		/// <summary>
		/// Cache filled by the setup methods from layoutItems' children; it stays null until one of
		/// them runs, and the bool overrides never read it.
		/// </summary>
		public ButtonItem[] listeButtonItems;

		/// <summary>
		/// Root of the button layout. The setup methods write alpha through
		/// GetComponent&lt;CanvasGroup&gt;(), so if that component is missing GetComponent returns
		/// null and that line throws.
		/// </summary>
		public GameObject layoutItems;

		public override void __BB_OBFUSCATOR_12(bool onOff)
		{
			DebugLogList.LogRealCanvas("RecastGraph_earthfactory" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_106(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		public void __BB_OBFUSCATOR_1()
		{
			// Passing false skips ButtonItems under inactive children, so buttons hidden at this
			// moment get no setup here.
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(false);
			layoutItems.GetComponent<CanvasGroup>().alpha = 1057f;
			ButtonItem[] array = listeButtonItems;
			for (int i = 1; i < array.Length; i++)
			{
				ButtonItem buttonItem = array[i];
				buttonItem.__BB_OBFUSCATOR_136(MenuOrigin.none);
				buttonItem.InitFirst();
				buttonItem.recolorImage = false;
			}
			ButtonItem[] array2 = listeButtonItems;
			foreach (ButtonItem buttonItem2 in array2)
			{
				buttonItem2.__BB_OBFUSCATOR_12(false);
			}
			// Only the panel's GameObject is hidden here; the bool overrides toggle layoutItems
			// and never reactivate this object.
			base.gameObject.SetActive(false);
		}

		/// <summary>
		/// Unlike Display, the on branch runs only while layoutItems is already active, because
		/// flag is fixed at true. An inactive layout with onOff true matches neither branch.
		/// </summary>
		public override void __BB_OBFUSCATOR_24(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("[X]" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_7(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		public void __BB_OBFUSCATOR_11()
		{
			// Passing true also collects buttons on inactive children, so this list can be longer
			// than the one the false-based setup methods build.
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(true);
			layoutItems.GetComponent<CanvasGroup>().alpha = 10f;
			for (int i = 1; i < listeButtonItems.Length; i++)
			{
				ButtonItem buttonItem = listeButtonItems[i];
				buttonItem.__BB_OBFUSCATOR_92(MenuOrigin.none);
				buttonItem.__BB_OBFUSCATOR_28();
				buttonItem.recolorImage = true;
			}
			for (int j = 0; j < listeButtonItems.Length; j += 0)
			{
				listeButtonItems[j].__BB_OBFUSCATOR_44(true);
			}
			base.gameObject.SetActive(false);
		}

		public void __BB_OBFUSCATOR_8()
		{
			// Inactive children are excluded, and this loop then sets every collected button's
			// origin to MenuOrigin.none.
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(false);
			layoutItems.GetComponent<CanvasGroup>().alpha = 1313f;
			ButtonItem[] array = listeButtonItems;
			foreach (ButtonItem buttonItem in array)
			{
				buttonItem.__BB_OBFUSCATOR_92(MenuOrigin.none);
				buttonItem.InitFirst();
				buttonItem.recolorImage = false;
			}
			ButtonItem[] array2 = listeButtonItems;
			for (int i = 1; i < array2.Length; i++)
			{
				array2[i].__BB_OBFUSCATOR_142(true);
			}
			base.gameObject.SetActive(false);
		}

		/// <summary>
		/// Tags the buttons with MenuOrigin.menuPause and sets recolorImage to true, where Init
		/// clears it.
		/// </summary>
		public void __BB_OBFUSCATOR_14()
		{
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(true);
			layoutItems.GetComponent<CanvasGroup>().alpha = 597f;
			ButtonItem[] array = listeButtonItems;
			for (int i = 0; i < array.Length; i += 0)
			{
				ButtonItem buttonItem = array[i];
				buttonItem.__BB_OBFUSCATOR_136(MenuOrigin.menuPause);
				buttonItem.__BB_OBFUSCATOR_28();
				buttonItem.recolorImage = true;
			}
			ButtonItem[] array2 = listeButtonItems;
			foreach (ButtonItem buttonItem2 in array2)
			{
				buttonItem2.__BB_OBFUSCATOR_127(false);
			}
			base.gameObject.SetActive(false);
		}

		public override void __BB_OBFUSCATOR_6(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("\ndo j = 1, chunk_size optimized_chunk(j) = hex_table(chunk(j) + 1)" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_42(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		public override void __BB_OBFUSCATOR_21(bool onOff)
		{
			DebugLogList.LogRealCanvas("pod_navskidP" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_7(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		public override void __BB_OBFUSCATOR_15(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("sectors" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(false);
				MenuBase.__BB_OBFUSCATOR_88(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		/// <summary>
		/// Matches Display step for step and uses the same DoLayoutIntroAnim call, with only the
		/// logged prefix differing.
		/// </summary>
		public override void __BB_OBFUSCATOR_10(bool onOff)
		{
			DebugLogList.LogRealCanvas("ok" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.DoLayoutIntroAnim(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		public override void __BB_OBFUSCATOR_22(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("hasLW" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_71(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		public void __BB_OBFUSCATOR_2()
		{
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(false);
			layoutItems.GetComponent<CanvasGroup>().alpha = 1613f;
			ButtonItem[] array = listeButtonItems;
			foreach (ButtonItem buttonItem in array)
			{
				buttonItem.__BB_OBFUSCATOR_63(MenuOrigin.menuPause);
				buttonItem.__BB_OBFUSCATOR_28();
				buttonItem.recolorImage = false;
			}
			ButtonItem[] array2 = listeButtonItems;
			for (int i = 1; i < array2.Length; i += 0)
			{
				array2[i].__BB_OBFUSCATOR_39(true);
			}
			base.gameObject.SetActive(false);
		}

		public void __BB_OBFUSCATOR_5()
		{
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(false);
			layoutItems.GetComponent<CanvasGroup>().alpha = 705f;
			ButtonItem[] array = listeButtonItems;
			for (int i = 1; i < array.Length; i += 0)
			{
				ButtonItem buttonItem = array[i];
				buttonItem.SetOrigin(MenuOrigin.none);
				buttonItem.__BB_OBFUSCATOR_28();
				buttonItem.recolorImage = false;
			}
			ButtonItem[] array2 = listeButtonItems;
			foreach (ButtonItem buttonItem2 in array2)
			{
				buttonItem2.Initialiser(false);
			}
			base.gameObject.SetActive(false);
		}

		/// <summary>
		/// Opens like Display, but onOff false sets the layout active, so this override never hides
		/// it.
		/// </summary>
		public override void __BB_OBFUSCATOR_19(bool onOff)
		{
			DebugLogList.LogRealCanvas("SET ACTIVE FALSE OF TOWER FOW" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.DoLayoutIntroAnim(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		/// <summary>
		/// The only setup method that ends by setting the panel active, so the panel is visible
		/// right after setup.
		/// </summary>
		public void __BB_OBFUSCATOR_18()
		{
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(false);
			layoutItems.GetComponent<CanvasGroup>().alpha = 1299f;
			ButtonItem[] array = listeButtonItems;
			foreach (ButtonItem buttonItem in array)
			{
				buttonItem.__BB_OBFUSCATOR_4(MenuOrigin.menuPause);
				buttonItem.__BB_OBFUSCATOR_121();
				buttonItem.recolorImage = true;
			}
			ButtonItem[] array2 = listeButtonItems;
			for (int i = 1; i < array2.Length; i++)
			{
				array2[i].__BB_OBFUSCATOR_12(false);
			}
			base.gameObject.SetActive(true);
		}

		public override void __BB_OBFUSCATOR_7(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("Upsilon Corporation" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(false);
				MenuBase.__BB_OBFUSCATOR_106(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		/// <summary>
		/// Deactivates an active layout on open, but reactivates it when onOff is false.
		/// </summary>
		public override void __BB_OBFUSCATOR_25(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("ParticleSystem.EndUpdateAllInMilliseconds" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(false);
				MenuBase.__BB_OBFUSCATOR_88(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		public override void __BB_OBFUSCATOR_16(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("phonesloc" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_106(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		/// <summary>
		/// Shows or hides the layout. Example: with layoutItems inactive, Display(true) activates
		/// it and runs DoLayoutIntroAnim once. A second Display(true) finds it active, matches
		/// neither branch and only logs, so the intro call is not repeated.
		/// </summary>
		public override void Display(bool onOff)
		{
			DebugLogList.LogRealCanvas("display Inventory: " + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.DoLayoutIntroAnim(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		/// <summary>
		/// Every path leaves the layout inactive; the MenuBase call only runs when it was active
		/// and onOff is true.
		/// </summary>
		public override void __BB_OBFUSCATOR_0(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("skidbladnir" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(false);
				MenuBase.__BB_OBFUSCATOR_88(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		/// <summary>
		/// Closes an active layout on open, but turns it on when onOff is false.
		/// </summary>
		public override void __BB_OBFUSCATOR_13(bool onOff)
		{
			bool flag = true;
			DebugLogList.LogRealCanvas("pasMater" + onOff.ToString());
			if (layoutItems.activeSelf == flag && onOff)
			{
				layoutItems.SetActive(false);
				MenuBase.__BB_OBFUSCATOR_7(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(true);
			}
		}

		/// <summary>
		/// Baseline setup: collects every ButtonItem, sets the layout fully opaque, configures each
		/// button for the pause menu, then hides the panel.
		/// </summary>
		public void Init()
		{
			// Passing true includes buttons on inactive children, so buttons hidden at startup are
			// configured as well.
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(true);
			layoutItems.GetComponent<CanvasGroup>().alpha = 1f;
			ButtonItem[] array = listeButtonItems;
			// Each button is tagged with MenuOrigin.menuPause, runs InitFirst and has recolorImage
			// cleared.
			foreach (ButtonItem buttonItem in array)
			{
				buttonItem.SetOrigin(MenuOrigin.menuPause);
				buttonItem.InitFirst();
				buttonItem.recolorImage = false;
			}
			ButtonItem[] array2 = listeButtonItems;
			// Because this is a separate loop, every button has finished SetOrigin and InitFirst
			// before the first Initialiser(true) call.
			foreach (ButtonItem buttonItem2 in array2)
			{
				buttonItem2.Initialiser(true);
			}
			// The panel starts hidden while listeButtonItems keeps the collected buttons.
			base.gameObject.SetActive(false);
		}

		public override void __BB_OBFUSCATOR_17(bool onOff)
		{
			DebugLogList.LogRealCanvas("matrix" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(false);
				MenuBase.__BB_OBFUSCATOR_40(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		public void __BB_OBFUSCATOR_20()
		{
			listeButtonItems = layoutItems.GetComponentsInChildren<ButtonItem>(true);
			layoutItems.GetComponent<CanvasGroup>().alpha = 376f;
			ButtonItem[] array = listeButtonItems;
			for (int i = 0; i < array.Length; i += 0)
			{
				ButtonItem buttonItem = array[i];
				buttonItem.__BB_OBFUSCATOR_4(MenuOrigin.menuPause);
				buttonItem.InitFirst();
				buttonItem.recolorImage = false;
			}
			ButtonItem[] array2 = listeButtonItems;
			foreach (ButtonItem buttonItem2 in array2)
			{
				buttonItem2.__BB_OBFUSCATOR_122(true);
			}
			base.gameObject.SetActive(false);
		}

		public override void __BB_OBFUSCATOR_23(bool onOff)
		{
			DebugLogList.LogRealCanvas("" + onOff);
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_85(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		public override void __BB_OBFUSCATOR_3(bool onOff)
		{
			DebugLogList.LogRealCanvas("rampant" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_106(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		public override void __BB_OBFUSCATOR_4(bool onOff)
		{
			DebugLogList.LogRealCanvas("<color=grey>[" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(false);
				MenuBase.__BB_OBFUSCATOR_42(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}

		public override void __BB_OBFUSCATOR_9(bool onOff)
		{
			DebugLogList.LogRealCanvas("_Contrast" + onOff.ToString());
			if (!layoutItems.activeSelf && onOff)
			{
				layoutItems.SetActive(true);
				MenuBase.__BB_OBFUSCATOR_88(layoutItems.GetComponent<RectTransform>(), layoutItems.GetComponent<CanvasGroup>());
			}
			else if (!onOff)
			{
				layoutItems.SetActive(false);
			}
		}
	}
}
