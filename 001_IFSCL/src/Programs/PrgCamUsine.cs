using Character3D;
using EventTriggerExtension;
using EventTriggerExtension.PointerEvent;
using IFSCL.AbstractWorld;
using IFSCL.CellageSystem;
using IFSCL.Core;
using IFSCL.Database.Datas;
using IFSCL.Managers;
using IFSCL.Network.Shared;
using IFSCL.Network.Shared.Container;
using IFSCL.Network.Shared.NetworkCommands.Commands;
using IFSCL.RPG;
using IFSCL.RPG.Skills;
using IFSCL.RPG.Spells;
using IFSCL.Scripts.Triggers;
using IFSCL.Serialization;
using IFSCL.Simulibot;
using IFSCL.Stats;
using IFSCL.Tasks;
using IFSCL.Triggers;
using IFSCL.Triggers.Instance;
using IFSCL.Triggers.Instance.Conditions;
using IFSCL.Triggers.Instance.Conditions.Containers;
using IFSCL.Triggers.Instance.Events;
using IFSCL.Triggers.Instance.Events.Containers;
using IFSCL.Triggers.Instance.Events.PlaceholdersSet;
using IFSCL.Visual;
using LyokoCore.Network;
using LyokoCore.Network.Shared;
using LyokoCore.Network.Tasks;
using Malbers.Audio;
using Serialization;
using System;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;


namespace IFSCL.Programs {
public class PrgCamUsine : ProgramsF 
{
#pragma warning disable 0109
public new FCamUsinePrefab   graph;
#pragma warning restore 0109


public override void Initialisation(FContentPrefab fenetreGameObject)
    {
base.Initialisation(fenetreGameObject);

// The window must carry an FCamUsinePrefab component, or graph stays null and SetChannel fails.
graph = fenetreGameObject.GetComponent<FCamUsinePrefab>();
    }
public void SetChannel(int _id)
    {
        CamerasUsine3D.Instance.SetCamID(_id);
    // The camera id is set first so that OnChannelUpdated reflects the new channel rather than the
    // previous one.
    graph.OnChannelUpdated();
    }
public override void Raz_FromRestart()
    {
}
/// <summary>
/// Closing only hides the shared camera view; the current channel is left as is and reset by the
/// next open.
/// </summary>
public override void OnCloseStarted(bool direct = false)
    {
CamerasUsine3D.Instance.Hide(false);
    }
public PrgCamUsine(params object[] args)
    : base(args)
    {
        
    }
public void Brouiller(int chaine, int camera)
    {
}
public override void OnOpenStarted()
    {
// The camera view is shown before tuning, so SetChannel's display refresh runs against a visible
// view; opening always starts on channel 0.
CamerasUsine3D.Instance.Show(false);
SetChannel(0);
    }
}
}
