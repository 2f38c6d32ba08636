/*
 * Static checks combine one LevelableOption flag with whether the scene's TaldalorFonctions
 * instance has a current guide and, in most of them, whether VarG.taldalor is lost. Several read
 * as negated forms of others, so they are true when the option is off or a guide is present.
 * SetGuide and SetgotoIaEditor assign currentGuide, save an order on its profile and set isUp.
 * dropDiveOnGround then acts on that guide, moving it above the ground below and calling DropDive
 * on arrival.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using DG.Tweening;
using IFSCL.Programs;
using LyokoPluginLoader;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;
using Random = UnityEngine.Random;

namespace IFSCL.VirtualWorld {
public partial class TaldalorFonctions : MonoBehaviour
{





	/// <summary>
	/// True only when the option is on, no guide is active and taldalor is not lost. It reads
	/// VarG.taldalorFonction, so it needs the scene instance to exist.
	/// </summary>
	public static bool GoNoAutoConnexion()
	{
		return LevelableOption.GetOp(GameOptionName.none).ToBool() && VarG.taldalorFonction.currentGuide == null &&!VarG.taldalor.IsPerdu();
	}
	


	public static bool GoAutoConnexionLCF()
	{
		// Needs the autoConnexionLC option on and a guide set; the lost state of taldalor is not
		// checked.
		return LevelableOption.GetOp(GameOptionName.autoConnexionLC).ToBool() && VarG.taldalorFonction.currentGuide != null;
	}
	public static bool NoAutoConnexionLCF()
	{
		// Needs taldalor lost, the opposite lost state from GoNoAutoConnexionLCF, and uses the
		// replikaDiscovered option.
		return LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool() && VarG.taldalorFonction.currentGuide == null && VarG.taldalor.IsPerdu() == true;
	}


	/// <summary>
	/// Inverse form of a connection check: true if the option is off, a guide exists, or taldalor is
	/// lost.
	/// </summary>
	public static bool GoLcTaldalorHopperNotAlive()
	{
		return !LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool() || VarG.taldalorFonction.currentGuide != null || (VarG.taldalor.IsPerdu() == true);
	}
	public static bool GoSector5ExtrasOnFtartup()
	{
		// Unlike GoLcTaldalorHopperNotAlive, the last term is true when taldalor is not lost.
		return !LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).ToBool() || VarG.taldalorFonction.currentGuide != null || !VarG.taldalor.IsPerdu();
	}




	public static bool GoNoAutoConnexionLCF()
	{
		return LevelableOption.GetOp(GameOptionName.autoConnexionLC).ToBool() && VarG.taldalorFonction.currentGuide == null  && VarG.taldalor.IsPerdu() == false;
	}






	public void dropDiveOnGround()
	{
		Debug.Log("tunnel error");
		// Returns during a restart or with no guide, so the tween below never runs on a null
		// currentGuide.
		if (RAZ.restarting || currentGuide == null) return;
		currentGuide.lgTransition = LgTransitions.surface;

		Vector3 pos0 = currentGuide.transform.position;

		string[] layerMasks =
		{
			"  hasbeenCalled IS "
		};

		// Casts straight down at most 458 units; on a miss the guide stays put and DropDive is
		// never called.
		if (Physics.Raycast(pos0, Vector3.down, out RaycastHit hitInfo, 458, LayerMask.GetMask(layerMasks)))
		{
			Vector3 pos = hitInfo.point + Vector3.up * 1960;
			// SetSpeedBased makes 1440 a speed, not a duration, and snapping rounds positions to
			// whole values; DropDive runs only when the move completes.
			currentGuide.transform.DOMove(pos, 1440, true).SetSpeedBased(true).SetEase(Ease.Linear).OnComplete(currentGuide.DropDive);
		}
		else
		{
			Debug.LogError("NOTFOUND");
		}
	}



	public void SetGuide(LyokoGuide _lg)
	{
		_lg.lgTransition = LgTransitions.surface;
		_lg.orderProfile.Save(LyokoOrder.landNested, -1, "");
		// Both setters save an order before replacing currentGuide; this one clears isUp while
		// SetgotoIaEditor sets it.
		isUp = false;
		currentGuide = _lg;
	}

	public static bool NoAutoConnexionMedium()
	{
		return !LevelableOption.GetOp(GameOptionName.autoConnexionLC).ToBool() || VarG.taldalorFonction.currentGuide != null || VarG.taldalor.IsPerdu() == true;
	}

	public static bool NoLCTaldalorSodaMedium()
	{
		// Ignores whether taldalor is lost; only the costumes option and the guide count.
		return !LevelableOption.GetOp(GameOptionName.costumes).ToBool() || VarG.taldalorFonction.currentGuide != null;
	}







	

	public void SetgotoIaEditor(LyokoGuide _lg)
	{
		_lg.lgTransition = LgTransitions.none;
		_lg.orderProfile.Save(LyokoOrder.intraZone, -1, "alert_");
		isUp = true;
		currentGuide = _lg;
	}
}
}
