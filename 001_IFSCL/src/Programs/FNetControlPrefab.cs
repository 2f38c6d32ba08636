/*
 * Drives a panel that shows a chosen map target, whether the antenna is connected and whether a
 * slowdown countdown is running. AddTarget stores the target's identifier and type. SetCountdown
 * marks that target as slowed or releases it, then refreshes the panel. UpdateContent reads the
 * antenna flag and linkedAction's countdown afresh on every call, so it has to run after either
 * one changes. OnCountdownComplete reports success or failure depending on whether the NetHack3D
 * addresses match.
 */
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs.Web;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace IFSCL.Programs
{
	public class FNetControlPrefab : FContentPrefab
	{
		public TextMeshProUGUI antennaStatusTXT;

		public TextMeshProUGUI targetNameTXT;

		public TextMeshProUGUI slowDownStatusTXT;

		public GameObject antennaC;

		public GameObject targetC;

		public Color slowDownStatusOff;

		public Color slowDownStatusOn;

		public RealMapItemType targetType;

		/// <summary>
		/// An empty string means no target is set, and UpdateContent then hides the target block.
		/// </summary>
		public string targetIdentifier = "";

		public Image fillGauge;

		public VideoPlayer vp2;

		public VideoPlayer vp;

		public PrgNetControl linkedAction;

		public FNetControlPrefab()
		{
		}

		public void ConnectAntennaWithLW()
		{
			RealWorldStage.instance.ConnectKadicAntenna(true, true);
		}

		public void Sync_WebInfoComplete(WebItemData _item)
		{
			Debug.Log("Sync_WebInfoComplete");
			// A null item, or one whose type is none, raises an anomaly and adds no target.
			if (_item == null || _item.itemType == RealMapItemType.none)
			{
				PrgAnomaly.ExecuteComposite(AnomalyString.zero, logicAction.osTarget);
			}
			else
			{
				// On success the PrgWeb gauge of the closest OS is shown again after the target is
				// stored.
				AddTarget(RealMapItem.GetByName(_item.itemType, _item.identifiant, true));
				ProgramsF.GetAByClosestOS<PrgWeb>().graph.autoCloseGauge.Display();
			}
		}

		public void DBG_SyncXanaAttackTarget()
		{
			AddTarget(RealMapItem.attackTarget);
		}

		public void LateUpdate()
		{
			// Both clips follow Time.timeScale, so they slow down or stop along with game time.
			vp.playbackSpeed = Time.timeScale;
			vp2.playbackSpeed = Time.timeScale;
		}

		public void OnOpenStarted()
		{
			// 0.05 is the same resting value UpdateContent tweens to when the countdown is off, so
			// on open the gauge is not animated again.
			fillGauge.fillAmount = 0.05f;
			UpdateContent();
		}

		public void OnCountdownComplete()
		{
			if (NetHack3D.instance.AreAddressCorresponding())
			{
				PlayOneShot(BanqueSonore.instance.data.webPasswordCrack);
				logicAction.AffMultiple(MSG.GetWord("relaysResult").Replace("[X]", MSG.GetWord("succeded")), MSGcolor.blue);
			}
			else
			{
				PlayOneShot(BanqueSonore.instance.data.webPageDisconnected);
				logicAction.AffMultiple(MSG.GetWord("relaysResult").Replace("[X]", MSG.GetWord("failed")), MSGcolor.red);
			}
		}

		public void UpdateContent()
		{
			if (targetIdentifier != "")
			{
				targetNameTXT.text = targetIdentifier + " (" + targetType.ToString() + ")";
				targetC.SetActive(true);
			}
			else
			{
				targetNameTXT.text = MSG.GetWord("empty");
				targetC.SetActive(false);
			}
			if (RealWorldStage.instance.isAntennaConnected)
			{
				antennaStatusTXT.text = MSG.GetWord("connected");
				antennaC.SetActive(true);
			}
			else
			{
				antennaStatusTXT.text = MSG.GetWord("disconnected");
				antennaC.SetActive(false);
			}
			if (linkedAction.countdownUnit.IsRunning())
			{
				slowDownStatusTXT.text = MSG.GetWord("slowdown") + VarG.twoPoints + MSG.GetWord("activated");
				slowDownStatusTXT.color = slowDownStatusOn;
				vp.gameObject.SetActive(true);
				vp2.gameObject.SetActive(true);
				// Tweening only when the gauge is not already full stops each refresh from
				// restarting the 0.5 second animation.
				if (fillGauge.fillAmount != 1f)
				{
					fillGauge.DOFillAmount(1f, 0.5f);
				}
			}
			else
			{
				slowDownStatusTXT.text = MSG.GetWord("slowdown") + VarG.twoPoints + MSG.GetWord("deactivated");
				slowDownStatusTXT.color = slowDownStatusOff;
				vp.gameObject.SetActive(false);
				vp2.gameObject.SetActive(false);
				if (fillGauge.fillAmount != 0.05f)
				{
					fillGauge.DOFillAmount(0.05f, 0.5f);
				}
			}
		}

		public void SetCountdown(bool _onOff, MonitorSlowdown _monitor)
		{
			if (_onOff)
			{
				logicAction.AffSentence("netcontrolSlowdownStarted", MSGcolor.blue);
				_monitor.UpdateDisplay(true, MSG.GetWindowTitleName("gmapFreeze"));
				// The target is looked up again from the stored type and identifier, so AddTarget
				// must have run first.
				RealMapItem.GetByName(targetType, targetIdentifier, true).ndecelerated = true;
				GlobalMap3D.instance.SetNetControlFeedback(true);
				logicAction.PlayOneShot(BanqueSonore.instance.data.nkillerStarted);
				UpdateContent();
				autoCloseGauge.Hide();
			}
			else
			{
				_monitor.UpdateDisplay(false, "");
				// When targetType is its zero value, the release steps are skipped and only the
				// display is reset. These steps are the reuse timer, the energy return and
				// clearing the slowdown flag.
				if (targetType != 0)
				{
					logicAction.AffSentence("netcontrolSlowdownFinished", MSGcolor.blue);
					linkedAction.time_TillReuse.Set(3, AgendaTimeMarkerType.netcontrolRecompiled, "");
					logicAction.energyProfile.RendreEnergie(true);
					RealMapItem.GetByName(targetType, targetIdentifier, true).ndecelerated = false;
					GlobalMap3D.instance.SetNetControlFeedback(false);
					logicAction.PlayOneShot(BanqueSonore.instance.data.nkillerFinished);
					autoCloseGauge.Display();
				}
				UpdateContent();
			}
		}

		public void AddTarget(RealMapItem r)
		{
			// A null item keeps the previous target but still refreshes the panel.
			if (r != null)
			{
				targetIdentifier = r.identifiant;
				targetType = r.GetItemType();
			}
			UpdateContent();
		}
	}
}
