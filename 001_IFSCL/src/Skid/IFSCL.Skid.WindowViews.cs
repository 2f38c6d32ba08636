/*
 * Declares three view interfaces for Skid windows. ISkidControlView is the largest and is grouped
 * under MAIN, NAV EXT and NAV SUP comments; ISkidDockingFieldView and ISkidTransView follow. None
 * of them inherits from another. Many members are notification methods named for the event they
 * report, such as damage, docking, demater, sector or driver changes; the rest are open-state
 * queries, read-only properties and a few actions such as Execution, PushFront and PlayOneShot.
 */
using IFSCL.Database;
using IFSCL.Programs;
using IFSCL.Programs.SkidContent;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.Skid
{
    /// <summary>
    /// The interfaces in this file each declare IsOpen with the same signature, so one class
    /// implementing several of them satisfies all of them with a single public IsOpen.
    /// </summary>
    public interface ISkidControlView
    {
        bool IsOpen(bool exclusivelyCompleteOpening = false);
        void Execution(bool _withErrorMessage = true, bool _direct = false);

        //MAIN
        void PlayOneShot(AudioClip _ac, float volumeScale = 1.0f);
        SkidControlMenu menu { get; }
        SkidPanel zoomedPanel { get; }
        void CompAnomalyQuery(AnomalyString _queryName);
        float GetAdditiveCapSlider();
        void UpdateActionButtons();
        void OnActionButtonClicked();
        void OnCheckupCompleted(bool isFailure);
        void OnCryptoCompleted();
        void OnDamageReceived();
        void OnDistanceUpdate(bool _hasHubOrWorldInRange);
        void OnDockingStatusChange(SeaVehicleDockType dockedType);
        void OnEnterBattle();
        void OnEnterExitBattle();
        void OnHitWithReboot();
        void OnHullOrShield_Change(bool direct);
        void OnRebootEnd();
        void OnReceiveCombinedRawPower();
        void OnSkidDemater(DematerOriginType dematerOriginType);
        void OnSkidTeleport();
        void OnSkidTransitionCalled();
        void OnSkidTransitionCompleted();
        void OnTowerStatusChanged(Tour _t);
        void OnShellDisconnected();
        void PushFront(bool callFromWindow = false);
        void DoHighlightBorder();
        void OnTorpedoUpdate(int _totalTorpedos);
        void UpdatePilotStateCards(LyokoGuerrier driver);

        //NAV EXT
        void PlayTransParticles();
        void UpdateNavskidButtonsStatus();
        void UpdateSonarStatus(bool direct = false);

        //NAV SUP
        void OnDriversUpdate();
        void OnZoomInComplete();
        void OnZoomBackComplete();
        void OnSkidSectorChanged(Territoire _t);
        void OnExitSkidPanel(SkidPanel _skp);
        void OnEnterSkidPanel(SkidPanel _skp, string _name);

        /// <summary>Pas besoin de contrôler l'ouverture de la fénêtre comme dans la version c++</summary>
        void OnClickSkidPanel(SkidPanel _skp, bool fromQuickMenu = false);
    }

    /// <summary>
    /// Repeats IsOpen, Execution and PushFront from ISkidControlView rather than inheriting them,
    /// so a value of one interface type cannot be passed where the other is expected.
    /// </summary>
    public interface ISkidDockingFieldView
    {
        bool IsOpen(bool exclusivelyCompleteOpening = false);
        void Execution(bool _withErrorMessage = true, bool _direct = false);
        void PushFront(bool callFromWindow = false);

        void OnDockingStatusChange(SeaVehicleDockType dockType);
        void OnDockingField_Change(bool direct = false);

        void OnWinFinalizeTimer();
        void OnStartFinalizeTimer();
        void OnSkidDemater(DematerOriginType dematerOriginType);
        void OnHealReceived();
        void OnFailFinalizeTimer();
        void OnDrainUpdate();
        void OnDamageReceived();

        /// <summary>
        /// CU_Finalize is get-only; its name pairs it with the Start, Win and Fail finalize-timer
        /// callbacks declared around it.
        /// </summary>
        CountdownUnit CU_Finalize { get;}
        void CheckStatus();
    }

    /// <summary>
    /// Unlike the two interfaces above, ISkidTransView declares IsOpen but neither Execution nor
    /// PushFront.
    /// </summary>
    public interface ISkidTransView
    {
        bool IsOpen(bool exclusivelyCompleteOpening = false);
        void OnNavskid_VirtualStatusChanged();
        void OnNavskid_DockingStatusChanged();
        void OnDockingStatusChange(SeaVehicleDockType dockType);
        void OnSkidDemater(DematerOriginType dematerOriginType);
        void OnDriversUpdate();
        void UpdateNavskidButtonsStatus();
        void OnPodLwTransition();
        void OnLwDevirted();
        void OnMissionStateChanged();

        /// <summary>
        /// The three selection lists are get-only, but List&lt;T&gt; is mutable, so a caller
        /// holding one can still add or remove LyokoGuerrier entries.
        /// </summary>
        List<LyokoGuerrier> dbqSelection { get;}
        List<LyokoGuerrier> tslSelection { get;}
        List<LyokoGuerrier> dtlSelection { get;}
    }
}
