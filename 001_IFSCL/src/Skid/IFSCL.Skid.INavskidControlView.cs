/*
 * Interface a Navskid control window implements: an open-state query and closing, bringing to
 * front and border highlight, and callbacks for hull or shield, damage, docking, battle, driver,
 * sector, adrift and torpedo changes, plus get-only adrift text and gauge UI components;
 * OnAdriftUpdate defaults its time to -1.
 */
using IFSCL.Database;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
    public interface INavskidControlView
    {
        bool IsOpen(bool exclusivelyCompleteOpening = false);
        void CloseWin(bool _direct = false);
        void OnHullOrShield_Change(bool direct);
        void OnDamageReceived();
        void OnDockingStatusChange(SeaVehicleDockType dockType);
        void OnEnterExitBattle();
        void PushFront(bool callFromWindow = false);
        void DoHighlightBorder();

        void OnDriverUpdate(LyokoGuerrier _newLG);
        void OnSectorChanged(Territoire _t);
        void OnAdriftUpdate(float timeInSeconds = -1);
        void OnTorpedoUpdate(int _totalTorpedos);
        void UpdatePilotStateCards(LyokoGuerrier driver);

        TextMeshProUGUI adriftDistanceTXT { get;}
        Image adriftGauge { get; }

    }
}
