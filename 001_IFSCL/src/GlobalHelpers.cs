/*
 * Holds shared declarations used across the game: a parameterless callback delegate, a Side
 * alignment enum, body and costume option enums, interfaces that programs, kernel updaters,
 * keyboard and mouse targets, toolbars, panels, tower anchors and the virtual map view implement,
 * and a menu animation duration constant. Nothing here holds state or runs logic; implementers
 * supply all behaviour, and callers depend only on these contracts.
 */
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

/// <summary>
/// Any method with no parameters and a void result fits, and several can be chained into one
/// instance with +=.
/// </summary>
public delegate void DelegateAction();

/// <summary>
/// Members take the values 0 to 4 in declaration order, so an unset Side field reads as player.
/// </summary>
public enum Side
{
	player,
	playerAlly,
	enemy,
	enemyAlly,
	neutral
}

namespace IFSCL
{
	/// <summary>
	/// Like every body and costume enum here, none comes first and is therefore 0, the value a new
	/// field starts with.
	/// </summary>
	public enum BodyGender
	{
		none,
		male,
		female
	}

	public enum BodyHaircut
	{
		none,
		basic
	}

	public enum BodyHead
	{
		none,
		triangular,
		triangularLong,
		squared,
		squaredLong
	}

	public enum BodyMorpho
	{
		none,
		kid,
		teenage6e,
		teenage5e,
		teenage3e,
		adult,
		adultFat,
		adultGiant,
		adultGiantFat
	}

	public enum CostumeDown
	{
		none,
		shortLarge,
		pantsLargeLong,
		pantsDock,
		pantsDockPockets,
		pantsSlim,
		pantsJeans,
		pantsSport,
		pantsSportSocks
	}

	public enum CostumeEarings
	{
		none
	}

	public enum CostumeGlasses
	{
		none,
		ovaleLarge,
		roundLight,
		squareFuture,
		roundSmoked
	}

	public enum CostumeHat
	{
		none,
		beanie
	}

	public enum CostumeShoes
	{
		none,
		regular,
		sports,
		heels,
		bottes,
		tongues
	}

	public enum CostumeTie
	{
		none
	}

	public enum CostumeTop
	{
		none,
		pullover,
		pulloverSlim,
		shirtLightJacket,
		tee,
		shirt
	}

	public interface IAnimationEventsCloseHandler
	{
		void Behaviour_OnCloseEnded();
	}

	public interface IKernelUpdater
	{
		TimeUnitDateManager time_Ends { get; }

		void LaunchOrClose(bool direct);
		void StartUpdate();
	}

	public interface IKeys
	{
		void AddChar(char _char);
		void RemoveChar();
		void OnKeyboardShortcuts();
	}

	public interface IMouseRaycastTarget
	{
		/// <summary>
		/// All three button flags arrive in one call, so an implementer can tell a double click and
		/// which button fired without a further query.
		/// </summary>
		void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft);
		void OnMouseUpRaycast();
		void OnMouseOverRaycast();
		void OnMouseExitRaycast();
	}

	public interface IOSToolbar
	{
		GameObject diaryHint { get; }

		void Setup();
		void SetupHintToUseDiary(bool _onOff);
		void UpdateInteractables();
	}

	public interface IOverCheckView
	{
		bool isOver { get; }
	}

	/// <summary>
	/// Both Raz methods reset the program, one after a restart and one named for Fenleren; direct asks
	/// for the change without its animation.
	/// </summary>
	public interface IProgram
	{
		bool installed { get; }
		OSTarget osTarget { get; }
		RemoteFeatureType remoteFeature { get; }

		void Install(bool direct);
		void Uninstall(bool direct);
		void Execution(bool withErrorMessage, bool direct);
		void Raz_FromRestart();
		void Raz_FromFenleren();
		void OnFirewallBlock(bool onOff);
		void OnPupitreStatusChanged();
		void CompAnomalyQuerySelf(AnomalyString _queryName);
		void PrintWord(string _wordToTranslate, MSGcolor _msc);
		bool IsVisible();
		string GetFenetre_TranslatedName();
		string GetFenetre_OriginalName();
		ProgramConfigName GetFenetreConfig();
	}

	public interface IProgramFRP
	{
		IProgram linkedProgram { get; }
		OSTarget osTarget { get; }
		bool installed { get; }

		string GetFenetre_TranslatedName();
	}

	public interface IProgramTimers
	{
		void UpdateTimers();
		void UpdateTimersFast();
		/// <summary>
		/// exclusivelyCompleteOpening defaults to false, so IsOpen() behaves as IsOpen(false).
		/// </summary>
		bool IsOpen(bool exclusivelyCompleteOpening = false);
	}

	public interface IScannerHealthPanel
	{
		void Hide(bool direct);
		void UpdateHealthInfo(LyokoGuerrier lg = null);
	}

	public interface ISideScreenTranslationPanel
	{
		void Hide(bool direct);
		void Show(bool direct);
		void UpdateContent();
	}

	public interface ITourAttackAnchor
	{
		Camp GetActivationCamp();
		int GetInUniverseID();
		bool IsReplikaSc();
		float GetScDamage();
		/// <summary>
		/// asWorldCrd is false by default, so a bare call gets the non-world form of the
		/// coordinate.
		/// </summary>
		Vector3 GetCrdToVirt(bool asWorldCrd = false);
		void AddScDamage(float _amount);
	}

	public interface IVirtualMapView
	{
		bool isLocating { get; }
		bool IsTransitioningTO_Raw { get; }
		bool IsTransitioningFROM_Raw { get; }
		Territoire displayedTerritoire { get; }
		GameObject localisateurCRD { get; }
		CRDManager CRDLOC_Extract { get; }

		TerritoireType GetDisplayedTerritoireType();
		void Centrer(LyokoElement _element);
		void StartResearch(CRDManager _crd);
		void CameraFIX_P2();
		bool IsOpen(bool exclusivelyCompleteOpening = false);
		/// <summary>
		/// Unlike IProgram.Execution, both arguments are optional: a bare call passes true for the
		/// error message and false for direct.
		/// </summary>
		void Execution(bool _withErrorMessage = true, bool _direct = false);
		/// <summary>
		/// volumeScale defaults to 1, leaving the clip at full scale.
		/// </summary>
		void PlayOneShot(AudioClip _ac, float volumeScale = 1f);
		void StopCentrage();
		void SetSkidMode(bool onOff, bool withMsg);
		void OnSkidDemater(DematerOriginType dematerOriginType);
		void OnSkidSectorChanged(Territoire _t);
		void OnNavskidSectorChanged(Territoire _t, LyokoGuide _navskid);

		bool locateMode { get; }
		bool IsVisible();
		void StopCentrageFor(GameObject _g);
		void DisplayCible(LyokoElement _le, bool _onOff);
		void CallDestroyFilter();
		void CallDestroyEndSound();
		Camera3D_Manager GetCam3D();
	}

	public static class MenuTiming
	{
		/// <summary>
		/// Being const, the value is fixed at build time and can be used anywhere a constant
		/// expression is required.
		/// </summary>
		public const float menuAnimDuration = 0.2f;
	}
}
