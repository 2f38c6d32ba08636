/*
 * Base behaviour for monitor screens on a shared map prefab, plus a mapping from selection web
 * pages to map item types. Display shows one screen at a time. Showing a screen hides the other
 * screens listed on prefabLink, enables its containers, selects its monitor container and runs
 * OnShow. Hiding reverses these steps and runs OnHide. Subclasses supply the selection and the
 * hook bodies.
 */
using IFSCL.Programs.Web;

namespace IFSCL.Programs.Monitor
{
	/// <summary>
	/// Monitor type and comportment
	/// </summary>
	public abstract class MonitorScreen : UnityEngine.MonoBehaviour
	{
		public int monitorContainerUse;
		public bool isDataSourceMandatory = true;
		public RealMapItemType monitorType;
		public FGMapPrefab prefabLink;
		public UnityEngine.GameObject containerA, containerB, containerF;

		public virtual void Init() {}

		public bool IsDisplayed()
		{
			return gameObject.activeSelf;
		}

		/// <summary>
		/// The base has no selection, so it returns null and, unless canBeNull is true, logs a
		/// critical message naming this screen.
		/// </summary>
		public virtual RealMapItem GetSelectedItem(bool canBeNull = false)
		{
			if (!canBeNull)
				MSG.AffCriticalInfo("GetSelectedItem not implemented for " + name);
			return null;
		}
		

		public bool HasAttackItemSelected()
		{
			// The first call passes true so a screen without a selection returns false quietly;
			// the second call is reached only when a selection exists.
			if (GetSelectedItem(true) != null && GetSelectedItem() == RealMapItem.attackTarget)
				return true;
			return false;
		}
		
		public virtual void SetSelectedItem(RealMapItem _itemToConvert)
		{
			prefabLink.CheckDataSource();
		}
		
		/// <summary>
		/// Monitor display enabling/disabling function
		/// </summary>
		/// <param name="_onOff"><c>true</c> to active</param>
		public void Display(bool _onOff)
		{
			// Showing acts only when the screen is inactive, so repeated calls do nothing; each
			// other screen is then told to hide, which changes only the ones still active.
			if (_onOff && !gameObject.activeSelf)
			{
				gameObject.SetActive(_onOff);

				foreach (MonitorScreen m in prefabLink.monitorScreensList)
				{
					if (m != this)
						m.Display(false);
				}
				if (containerA) containerA.gameObject.SetActive(true);
				if (containerB) containerB.gameObject.SetActive(true);
				if (containerF) containerF.gameObject.SetActive(true);

				// In play mode the animator gets monitorContainerUse; outside it the two
				// containers are toggled directly, so a value of 2 turns on monitorContainer2 and
				// off monitorContainer1.
				if (UnityEngine.Application.isPlaying)
				{
					prefabLink.monitorContainerAnm.SetInteger("monitor", monitorContainerUse);
				}
				else
				{
					prefabLink.monitorContainer1.SetActive(monitorContainerUse == 1);
					prefabLink.monitorContainer2.SetActive(monitorContainerUse == 2);
				}

				prefabLink.CheckDataSource();
				OnShow();
			}

			if (!_onOff && gameObject.activeSelf)
			{
				gameObject.SetActive(_onOff);
				if (UnityEngine.Application.isPlaying)
				{
					GlobalMap3D.instance.OnMonitorHide();
				}

				if (containerA) containerA.gameObject.SetActive(false);
				if (containerB) containerB.gameObject.SetActive(false);
				if (containerF) containerF.gameObject.SetActive(false);

				if (UnityEngine.Application.isPlaying)
				{
					prefabLink.monitorContainerAnm.SetInteger("monitor", 0);
				}
				else
				{
					prefabLink.monitorContainer1.SetActive(false);
					prefabLink.monitorContainer2.SetActive(false);
				}

				OnHide();
			}
		}
		
		public virtual void Raz_FromRestart() {}
		public virtual void Raz_FromFenleren() {}
		// Hooks a screen may override (MonitorMeteor does); the base does nothing.
		public virtual void OnShouldDisplay() {}
		public virtual void OnShouldDisplayTeleporting() {}
		public virtual void UpdateDisplay() {}
		public virtual void SetDisplay_OnMap() {}
		public virtual void KeepSelectedItem(RealMapItem _itemToConvert) {}
		
		public virtual void OnShow()
		{

		}

		public virtual void OnHide()
		{

		}
		
		/// <summary>
		/// Retourne le type de monitor gérant le type de page passée en entrée
		/// </summary>
		/// <param name="wpType">Type de web page du monitor concerné</param>
		public static RealMapItemType GetMonitor(WebPageType wpType)
		{
			// Only the six selection page types map to a monitor; any other page type gives none.
			switch (wpType) {
			case WebPageType.autobusSelection:
				return RealMapItemType.autobus;
			case WebPageType.trainSelection:
				return RealMapItemType.train;
			case WebPageType.fighterAircraftSelection:
				return RealMapItemType.fighterAircraft;
			case WebPageType.militarySatSelection:
				return RealMapItemType.militarySat;
			case WebPageType.meteorSelection:
				return RealMapItemType.meteor;
			case WebPageType.pylonSelection:
				return RealMapItemType.pylon;
			default:
				return RealMapItemType.none;
			}
		}
	}
}
