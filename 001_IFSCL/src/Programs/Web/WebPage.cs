/*
 * Implements one page of the in-game web browser as a Unity component: it builds the page's
 * address, shows and hides the page, and runs a selection feature on pages whose type name
 * contains "selection". When a page with an input tooltip is shown, a coroutine starts. Every 0.15
 * seconds, while the page is active and nothing is selected, it rebuilds the ID list from map
 * items of the page's monitor type, shuffles it and writes the IDs onto the item labels. Selecting
 * an item ends that cycling and highlights one item with the chosen identifier. Hiding clears the
 * selection and the scroll position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs.Monitor;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Web
{
	public class WebPage : MonoBehaviour
	{
		[SerializeField]
		private string url = "newURL.gouv";
		[SerializeField]
		private bool isRemoteAccess;
		public string articleID = "2146sr48a8ez6";
		public WebPageType wpType;
		public WebPageType prevPage;
		public bool hasScrollingContent;
		public RectTransform contentToScroll;
		public GameObject scrollbar;
		public WebInputTooltip webInputTooltip;
		public GameObject failCross;
		public GameObject gradient;
		public List<string> listWebItemsID;
		public WebItem[] listWebItems;
		public GameObject itemBoxFeedback;
		public GameObject itemFinalFeedback;
		public WebItemData selectedWebItem;
		public bool needBoostedCrypto;
		
		public Coroutine loopThroughItemNamesCC;

		public string GetURLBase()
		{
			return this.url;
		}

		public string GetURL(WebPageSkin currentSkin)
		{
			string str = "/main";
			if (this.isRemoteAccess)
			{
				str = "/remoteaccess/sign-in?op_token=[TOKEN]";
			}
			if (this.wpType == WebPageType.newsArchivesOrg)
			{
				str = "/article?op_id=[" + this.articleID + "]";
			}
			// Integer Random.Range excludes its upper bound, so the token always has nine digits.
			// Any "[SKIN]" in the base URL becomes the skin's enum name.
			return "http://" + this.url.Replace("[SKIN]", (currentSkin.ToString())) + str.Replace("[TOKEN]", UnityEngine.Random.Range(111111111, 999999999).ToString());
		}

		public bool HasSelection()
		{
			// Selection support depends on the enum member's name, case-insensitively, so renaming
			// a WebPageType member changes behaviour.
			return this.wpType.ToString().ToLower().Contains("selection");
		}

		public void ShowSelectionFeedbackOn(WebItem _item, bool withSound = true)
		{
			if (_item == null)
			{
				MSG.AffCriticalInfo("selectionFeedback can't appear, webItem is null");
				return;
			}
			this.itemBoxFeedback.SetActive(true);
			this.itemBoxFeedback.transform.position = _item.transform.position;
			this.itemBoxFeedback.GetComponent<Image>().color = Color.white;
			// Killing the running tween first lets the fade from white to the highlight colour
			// restart cleanly on repeated calls.
			this.itemBoxFeedback.GetComponent<Image>().DOKill(false);
			this.itemBoxFeedback.GetComponent<Image>().DOColor(new Color32(48, 160, 170, byte.MaxValue), 0.1f);
			this.itemBoxFeedback.GetComponent<RectTransform>().sizeDelta = _item.GetComponent<RectTransform>().sizeDelta;
			if (withSound)
			{
				// The sound player is looked up on the grandparent, so the page must sit two
				// levels under an FWebPrefab.
				this.transform.parent.parent.GetComponent<FWebPrefab>().PlayOneShot(BanqueSonore.instance.data.webItemHighlight);
			}
		}

		public void HideSelectionFinalFeedback()
		{
			this.itemFinalFeedback.SetActive(false);
		}

		public virtual void SetSelectedItem(WebItemData _a)
		{
			// Pages without selection or without a feedback box ignore the call and leave
			// selectedWebItem unchanged.
			if (!this.HasSelection() || this.itemBoxFeedback == null)
			{
				return;
			}
			// A non-null selection also ends LoopThroughItemNames at its next check, since that
			// loop runs only while this field is null.
			this.selectedWebItem = _a;
			if (_a == null)
			{
				this.itemBoxFeedback.SetActive(false);
				this.HideSelectionFinalFeedback();
				return;
			}
			if (this.listWebItems.Length == 0)
			{
				return;
			}
			WebItem webItem = this.listWebItems[UnityEngine.Random.Range(0, this.listWebItems.Length - 1)];
			webItem.titleTXT.text = _a.identifiant;
			this.itemBoxFeedback.SetActive(true);
			this.itemFinalFeedback.SetActive(true);
			this.ShowSelectionFeedbackOn(webItem, false);
			this.transform.parent.parent.GetComponent<FWebPrefab>().PlayOneShot(BanqueSonore.instance.data.webItemSelect);
		}

		public bool IsHome()
		{
			return this.wpType == WebPageType.home;
		}

		public virtual void ShowFromCall()
		{
			base.gameObject.SetActive(true);
			if (this.HasSelection() && this.selectedWebItem == null)
			{
				this.itemBoxFeedback.SetActive(false);
				this.itemFinalFeedback.SetActive(false);
			}
			if (this.scrollbar != null)
			{
				// Scrolling stays disabled until the scrollbar's grow-in tween ends, which is 1.5
				// s of delay plus 0.3 s.
				base.GetComponentInChildren<ScrollRect>().enabled = false;
				this.scrollbar.transform.localScale = new Vector2(0f, 1f);
				this.scrollbar.transform.DOScaleX(1f, 0.3f).SetDelay(1.5f).OnComplete(delegate()
				{
					base.GetComponentInChildren<ScrollRect>().enabled = true;
				});
			}
			if (this.webInputTooltip != null)
			{
				this.webInputTooltip.gameObject.SetActive(false);
				this.webInputTooltip.Call(this.wpType, this.failCross);
				// Only pages with a tooltip cycle item names; other pages drop the browser's
				// keyboard focus instead.
				this.StartNamesLoop();
			}
			else
			{
				ProgramsF.GetAByClosestOS<PrgWeb>().KillKeyboardFocus();
			}
		}

		private void SetWebItemListTXT()
		{
			// Requires listWebItemsID to hold at least as many entries as listWebItems.
			// LoopThroughItemNames checks this before calling.
			for (int i = 0; i < this.listWebItems.Length; i++)
			{
				this.listWebItems[i].titleTXT.text = this.listWebItemsID[i];
			}
		}

		public virtual void Hide(bool direct)
		{
			base.gameObject.SetActive(false);
			if (this.contentToScroll != null)
			{
				this.contentToScroll.anchoredPosition = new Vector2(0f, 0f);
			}
			// Passing null hides both feedback boxes, but only on selection pages that have a box.
			this.SetSelectedItem(null);
		}

		public virtual void Start()
		{
		}

		public virtual void SetSkin(WebPageSkin _skin, Color _baseColor)
		{
		}

		public IEnumerator LoopThroughItemNames()
		{
			while (this.gameObject.activeSelf && selectedWebItem == null)
			{
				PopulateWithRandomItems();
				// When there are too few IDs, the coroutine reports the error and stops for good
				// rather than retrying.
				if (listWebItems.Length > listWebItemsID.Count)
				{
					MSG.AffCriticalInfo("listWebItems.Length (" + listWebItems.Length + ") > listWebItemsID.Count (" + listWebItemsID.Count + ")");
					yield break;
				}
				IListExtensions.Shuffle(listWebItemsID);
				SetWebItemListTXT();
				yield return new WaitForSeconds(0.15f);
			}
		}

		public void StartNamesLoop()
		{
			// Stopping the previous run keeps two loops from shuffling and writing the same list.
			if (this.loopThroughItemNamesCC != null)
			{
				base.StopCoroutine(this.loopThroughItemNamesCC);
			}
			this.loopThroughItemNamesCC = base.StartCoroutine(this.LoopThroughItemNames());
		}

		public void EndNamesLoop()
		{
			if (this.loopThroughItemNamesCC != null)
			{
				base.StopCoroutine(this.loopThroughItemNamesCC);
			}
		}

		public void PopulateWithRandomItems()
		{
			// The list is rebuilt on every tick, so it follows the current map items and no
			// shuffle order carries over.
			this.listWebItemsID.Clear();
			foreach (RealMapItem realMapItem in RealMapItem.GetListByType(Monitor.MonitorScreen.GetMonitor(this.wpType)))
			{
				this.listWebItemsID.Add(realMapItem.identifiant);
			}
		}

		public void Raz_FromFenleren()
		{
			this.needBoostedCrypto = false;
		}

		public void PlaySound(AudioClip clp)
		{
			// Plays the sound through the nearest PrgWeb rather than the FWebPrefab used for the
			// selection sounds.
			ProgramsF.GetAByClosestOS<PrgWeb>().PlayOneShot(clp);
		}

	}
}
