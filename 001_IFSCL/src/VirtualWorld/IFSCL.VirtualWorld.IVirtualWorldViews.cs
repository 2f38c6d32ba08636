/*
 * Declares six view interfaces for virtual-world windows: IComCardView, IDataInterfaceView,
 * IPrgCombat, IOvervehiculeView, ISeaMapView and ITransitionView. None inherits from another.
 * Several repeat the same IsOpen, Execution, CloseWin or PushFront signatures, so one class can
 * satisfy them all with one public method each. Beyond those, the members are read-only properties
 * and notification methods named for game events such as tower entry, battle turns, zooming, DNA
 * exchange and character loss.
 */
using IFSCL.Programs;
using IFSCL.UI;
using System;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// The card is identified by its read-only nom; its callbacks come in matched pairs for
    /// entering and leaving towers and cocoons, and AnimpertePV has AnimregainPV as its
    /// counterpart.
    /// </summary>
    public interface IComCardView
    {
        string nom { get; }

        void DisplayMainMenuIfNoBloc();
        void OnEnteringTower();
        void OnLeavingTower();
        void OnEnteringCocoon();
        void OnLeavingCocoon();
        void OnBattleTurn();
        void CheckDeadlyDevirt();
        void MajImage();
        void AnimpertePV(bool withSound = false);
        void AnimregainPV();
        void CloseWin(bool _direct = false);
        void PushFront(bool callFromWindow = false);
        void DoHighlightBorder();
        void OnFocusDepleted();
        void UpdateFocusGauge(float a, bool _usingFocus, bool _isJeremySide);
        void OnLyokoGuerrierTick();
    }

    /// <summary>
    /// currentUser has no setter here, so SetCurrentUser is the declared way to change it.
    /// </summary>
    public interface IDataInterfaceView
    {
        LyokoGuide currentUser { get; }
        void SetCurrentUser(LyokoGuide lg);

        void OnNewLwInFront();
        void OnPackAdded();
        void OnNewLwDnaMissing();
        void CancelActionAndClose(bool direct = false, bool manual = false);

        void Execution(bool _withErrorMessage = true, bool _direct = false);
        bool IsOpen(bool exclusivelyCompleteOpening = false);
        void CloseWin(bool _direct = false);
        bool IsInUse();

        void SetDataInterface(DataInterface dataInterface);
        /// <summary>
        /// StartAction is overloaded: one form takes only the ActionInterface, and the other also
        /// takes a LyokoGuide user, the same type as currentUser.
        /// </summary>
        void StartAction(ActionInterface _action);
        void StartAction(ActionInterface _action, LyokoGuide user);
    }

    /// <summary>
    /// GetBattleZone is declared beside the three BattleZone properties, and the interface does not
    /// say which of them, if any, it returns.
    /// </summary>
    public interface IPrgCombat
    {
        OpenCloseStatus etat { get; }
        AudioSource audioSourceFenetre { get; }

        bool IsOpen(bool exclusivelyCompleteOpening = false);
        void Execution(bool _withErrorMessage = true, bool _direct = false);
        void CloseWin(bool _direct = false);
        void PlayOneShot(AudioClip _ac, float volumeScale = 1.0f);
        int numero { get; }
        BattleZone battleZone { get; }
        BattleZone battleZoneSea { get; }
        BattleZone battleZoneTranslated { get; }
        BattleZone GetBattleZone();
        BattleActionsDisplay battleActionsDisplay { get; }
        GameObject clickBackFromSelectBtn { get; }

        bool IsContentOver();
        void ClearTxt();
        void ShowActionInfo(string _txt);

        void UpdateTurnTime();
        void UpdateMaxSelectableTXT();

        /**
         * @se la carte centrale peut être sélectionnée. Sert pour les commandos d'évasions
         * */
        void OnCardSelectionEnabled();

        /**
         * @se la carte centrale ne peut pas être sélectionnée. Sert pour les commandos d'évasions
         * */
        void OnCardSelectionDisabled();

        /**
         * @brief enlève la carte de la liste grise pour l'afficher au centre du combat
         * */
        void OnAllyCard_RemovedToCenter();

        void OnAlliesCountUpdated(int _alliesCount);

        /// <summary>
        /// Only the int _guid appears in both OnEnterCard and OnExitCard, so it is the one value
        /// that can match an exit to the card entered earlier.
        /// </summary>
        void OnEnterCard(string _unitName, int _guid, UnitBehavior _unitBehavior);
        void OnExitCard(int _guid);
        void CallDelayedMenuDisplay(float _vitesseTransition);
    }

    /// <summary>
    /// Smallest contract here: an OSTarget, a demater callback taking its DematerOriginType, and
    /// PrintText with an MSGcolor.
    /// </summary>
    public interface IOvervehiculeView
    {
        OSTarget osTarget { get; }
        void OnDemater(DematerOriginType _origin);
        void PrintText(string _wordToTranslate, MSGcolor _color);
    }

    public interface ISeaMapView
    {
        bool IsOpen(bool exclusivelyCompleteOpening = false);

        /// <summary>
        /// The three discovery callbacks take silent with no default, so every call must state it.
        /// </summary>
        void OnScDiscovered(bool silent);
        void OnReconZoneDiscovered(bool silent);
        void OnHubDiscovered(bool silent);

        void OnSelectObject(GameObject gb);
        void OnOverObject(GameObject gb);
        void OnExitObject(GameObject gb);
        GameObject GetCurrentTarget();
        /// <summary>
        /// Because of its default argument, SetCurrentTarget() makes the same call as
        /// SetCurrentTarget(null).
        /// </summary>
        void SetCurrentTarget(GameObject gb = null);

        void OnRouteDismissed(bool replacedWithNewRoute);

        bool displaysHubsInfo { get; }
        void DisplayOutOfBounds(bool onOff);
        void OnRouteCalculationSucceded();

        void OnUnZoomCompleted();
        void OnUnZoomStarted();
        void OnZoomCompleted();
        void OnZoomStarted();
        void UpdateZoomBtn();
    }

    /// <summary > Version Unity de TransitionProgram, dont le scripting globule trop pour un mode d'affichage dynamique aléatoire.</summary>
    public interface ITransitionView
    {
        bool IsOpen(bool exclusivelyCompleteOpening = false);
        void Execution(bool _withErrorMessage = true, bool _direct = false);
        void PlayOneShot(AudioClip _ac, float volumeScale = 1.0f);

        /// <summary>
        /// Despite its name, selectedLwName returns a CharacterBase value, not a string.
        /// </summary>
        CharacterBase selectedLwName { get; }

        /**
        * Uniquement utiliser lors du fonctionnement de la fenêtre,
        * Permettra de savoir si on fusion. 
        * Notamment utilisé dans ActionInterface.CreateAction()
        * */
        DnaModes dnaMode { get; }
        bool IsDnaCurrentlyDisplayed { get; }


        /// <summary>
        /// A bare ExecutDNA() call passes CharacterBase.none, false and true for its three
        /// parameters.
        /// </summary>
        void ExecutDNA(CharacterBase _character2 = CharacterBase.none, bool _canAutoOpen = false, bool _orClose = true);

        /// <summary>
        ///  Tests all (virtualization)validation stuff.
        ///  Printant est une erreur : log in console
        /// </summary>
        bool CanExecute(bool _withErrorMsg = false);

        void UpdateFrontCharge();

        void OnCodesUpdated();

        bool CheckUnstableVirt_Continuity(bool printTransitionInfos = false);

        /**
        * @se Force les onglets sur la page d'accueil
        * Assez OP dans son fonctionnement.
        * @see CheckForForceTransTab_OnOpening()
        * */
        void SetForceTransTab_OnOpening(UpperTabType _caseType, string lyokogNameTranslated = "");

        void OnSectorDestruction(Territoire t);
        /// <summary>
        /// Most callbacks here take a CharacterBase, but this one and OnLgTranslatedStatusChange
        /// take a LyokoGuerrier instead.
        /// </summary>
        void OnLwGuideDestroyed(LyokoGuerrier _LW);

        void OnLwGuideCreated(CharacterBase chara);

        /// <summary>
        /// Game over reaches the view through three separate callbacks: this one,
        /// OnFrontier_OrNavskidLost_GameOver and OnScannerLost_GameOver, each given a
        /// CharacterBase.
        /// </summary>
        void OnDna_fusionGameOver(CharacterBase _LG);
        void OnDnaExchangeCancelled(CharacterBase _character, CharacterBase _counterpartCharacter);
        void MajEffacement(CharacterBase _LG);

        void ForceUpdateTransTab();

        /**
         * Code Earth
         * */
        void DoEarthCodeDevirt();

        void OnXanafieChange(CharacterBase _LG);

        void OnLgTranslatedStatusChange(LyokoGuerrier LG);

        /// <summary>
        /// Unlike its neighbours, this callback names the character with a string _nom rather than
        /// a CharacterBase.
        /// </summary>
        void OnLwDevirtConfirmed(string _nom, bool devirtManuelle);

        void OnFrontier_OrNavskidLost_GameOver(CharacterBase _LG);
        void OnScannerLost_GameOver(CharacterBase _LG);

        // Lost
        void OnLwLost(CharacterBase _LG);

    }
}
