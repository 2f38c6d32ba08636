/*
 * Holds one sneaking checkpoint in static fields: location, position and rotation, captured by
 * StartSneaking and DoCheckpoint. ResetSneaking fades to dark, and RestoreCheckpoint then resets
 * agents and points of interest, teleports back and fades out.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.UI;
namespace IFSCL
{
	public class SneakingManager
	{
		/// <summary>
		/// Set only by StartSneaking and DoCheckpoint; restoring before either runs uses default
		/// values.
		/// </summary>
		public static LocationProperty savedLoc;

		public static Vector3 savedPos;

		public static Quaternion savedRot;

		public static void StartSneaking()
		{
			RealWorldCanvas.instance.sneakingTimeStartedNotifier.Display();
			SneakingManager.savedLoc = RealPlayerParametersV2.instance.GetLocationNotCached();
			SneakingManager.savedRot = RealPlayerParametersV2.instance.transform.rotation;
			SneakingManager.savedPos = RealPlayerParametersV2.instance.transform.position;
			VarG.otherData.SetSneakingMode(true);
		}

		public static void ResetSneaking()
		{
			// RestoreCheckpoint runs as the fade-in callback, so the teleport happens behind the
			// dark screen.
			FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, delegate
			{
				SneakingManager.RestoreCheckpoint();
			});
		}

		internal static void RestoreCheckpoint()
		{
			SneakingAgent.ResetAllContent();
			SneakingPoi.ResetAllContent();
			RealPlayerParametersV2.instance.TeleportTo(SneakingManager.savedLoc, FadeType.None, "");
			RealWorldCanvas.instance.sneakingTimeFailedNotifier.Hide();
			GameSpeedControl.AdjustSpeedFromCode(1f);
			// Set after TeleportTo so the saved transform replaces wherever the teleport placed
			// the player.
			RealPlayerParametersV2.instance.transform.position = SneakingManager.savedPos;
			RealPlayerParametersV2.instance.transform.rotation = SneakingManager.savedRot;
			FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, null, 0f);
		}

		public static bool IsSneaking()
		{
			return VarG.otherData.sneakingMode;
		}

		public static void StopSneaking()
		{
			// The null check lets stopping run with no game data loaded; content is still reset.
			if (VarG.otherData != null)
			{
				VarG.otherData.SetSneakingMode(false);
			}
			SneakingAgent.ResetAllContent();
			SneakingPoi.ResetAllContent();
		}

		public static void MoveLG()
		{
			// Restores the saved transform without teleport, content reset or fade.
			RealPlayerParametersV2.instance.transform.position = SneakingManager.savedPos;
			RealPlayerParametersV2.instance.transform.rotation = SneakingManager.savedRot;
		}

		public static void DoCheckpoint()
		{
			SneakingManager.savedLoc = RealPlayerParametersV2.instance.GetLocationNotCached();
			SneakingManager.savedRot = RealPlayerParametersV2.instance.transform.rotation;
			SneakingManager.savedPos = RealPlayerParametersV2.instance.transform.position;
		}
	}
}
