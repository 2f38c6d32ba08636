/*
 * Tracks the life of one monitored character. StartMonitoring lazily creates the static instance,
 * sets life to 1, shows the HUD and asks GameSceneTime to start its life-loss loop. Each LooseLife
 * takes away 0.015. Reaching 0 ends the current cutscene and reports the failure objective as a
 * failed game end. RAZ clears the state, and LoadFromGameSave restores an active monitor.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class LifePulseManager
	{
		public static void StartMonitoring(CharacterBase _charaBase, GameObjective _failureObjective)
		{
			if (LifePulseManager.Instance == null)
			{
				LifePulseManager.Instance = new LifePulseManager();
			}
			LifePulseManager.Instance.Call(_charaBase, _failureObjective);
		}

		public void Call(CharacterBase _charaBase, GameObjective _failureObjective)
		{
			this.doMonitor = true;
			this.currentLifeValue = 1f;
			this.failureObjective = _failureObjective;
			this.linkedCharacter = _charaBase;
			RealWorldCanvas.instance.lifePulseHUD.Display(true, _charaBase);
			GameSceneTime.instance.CallLooseLifePulseLoop();
		}

		
		public static void StopMonitoringInstance()
		{
			LifePulseManager instance = LifePulseManager.Instance;
			if (instance == null)
			{
				return;
			}
			instance.RAZ();
		}

		
		public void LooseLife()
		{
			// From full life, the 67th call gives 1 − 67 × 0.015 = −0.005, which is clamped to 0
			// and ends the game.
			this.SetLifeValue(this.currentLifeValue - 0.015f, false);
		}

		
		public void SetLifeValue(float a, bool forbidPulse = false)
		{
			// An unchanged value returns early, so the HUD is not touched and a life already at 0
			// does not raise the failure again.
			if (this.currentLifeValue == a)
			{
				return;
			}
			if (a < 0f)
			{
				a = 0f;
			}
			else if (a > 1f)
			{
				a = 1f;
			}
			this.currentLifeValue = a;
			RealWorldCanvas.instance.lifePulseHUD.OnLifeValueChanged(this.currentLifeValue, forbidPulse);
			if (a == 0f)
			{
				CutsceneManager.SkipOrEndCurrent(true, false, false);
				Results.CallGameEnded(this.failureObjective, true, ResultType.Fail, false);
			}
		}

		
		public void RAZ()
		{
			this.doMonitor = false;
			this.currentLifeValue = 1f;
			this.failureObjective = default(GameObjective);
			this.linkedCharacter = CharacterBase.none;
			// During a restart the HUD is left as it is.
			if (!IFSCL.RAZ.restarting)
			{
				RealWorldCanvas.instance.lifePulseHUD.Display(false);
			}
		}

		
		public static void LoadFromGameSave(LifePulseSaveData data)
		{
			if (data == null)
			{
				return;
			}
			if (data.doMonitor)
			{
				LifePulseManager.StartMonitoring((CharacterBase)data.linkedCharacter, (GameObjective)data.failureObjective);
				LifePulseManager.Instance.SetLifeValue(data.currentLifeValue, true);
			}
		}

		public static LifePulseManager Instance;

		
		public bool doMonitor;

		
		public float currentLifeValue = 1f;

		
		public GameObjective failureObjective;

		
		public CharacterBase linkedCharacter;
	}
}
