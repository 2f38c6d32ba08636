using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.UI
{
	/// <summary>
	/// Side notifications of help categories (tutorial tips) waiting to be read. No file of the
	/// game writes this class; it is written from its callers (ReadmeOverlay adds a tip and reports
	/// the category read, ReadmeCatREF reports it unhighlighted, NotificationZone reports its zone
	/// shown again, EventResultAction hides them all), with only the members they call.
	/// SideNotifPanel, the panel of another version's manager, stays out of the build.
	/// </summary>
	public class SideNotifManager : MonoBehaviour
	{
		public static SideNotifManager instance;

		/// <summary>
		/// Unread categories in the order they were announced; the last one is the latest.
		/// </summary>
		readonly List<ReadmeCat> unread = new List<ReadmeCat>();

		void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Announces a category; announcing it again moves it to the latest place.
		/// </summary>
		public static void AddNotif(ReadmeCat cat)
		{
			if (instance == null)
				return;
			instance.unread.Remove(cat);
			instance.unread.Add(cat);
			instance.gameObject.SetActive(true);
		}

		/// <summary>
		/// A category opened in the help overlay has been read.
		/// </summary>
		public void OnCatSelect(ReadmeCat cat)
		{
			unread.Remove(cat);
		}

		public void OnCatUnHighlight(ReadmeCat cat)
		{
			unread.Remove(cat);
		}

		public void HideAll()
		{
			unread.Clear();
			gameObject.SetActive(false);
		}

		/// <summary>
		/// The notification zone is shown again: the notifications show if any is unread.
		/// </summary>
		public void OnAppear()
		{
			gameObject.SetActive(unread.Count > 0);
		}

		/// <summary>
		/// The help overlay covers the notifications while it is shown; the delay is the slide's,
		/// which draws nothing here.
		/// </summary>
		public void OnDisplayReadmeOverlay(float _delay)
		{
			gameObject.SetActive(false);
		}

		public void OnHideReadmeOverlay(float _delay)
		{
			gameObject.SetActive(unread.Count > 0);
		}

		/// <summary>
		/// Opens the latest unread category in the help overlay; false when none is left.
		/// </summary>
		public bool SelectLatestCategory_IfStillVisible()
		{
			if (unread.Count == 0 || ReadmeOverlay.Instance == null)
				return false;
			ReadmeOverlay.Instance.SelectCategory(unread[unread.Count - 1]);
			return true;
		}
	}
}
