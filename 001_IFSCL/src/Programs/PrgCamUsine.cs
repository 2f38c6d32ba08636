using IFSCL.AbstractWorld;
using System;
using Sirenix.OdinInspector;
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

// Set here, so SetChannel needs Initialisation to have run first.
graph = fenetreGameObject.GetComponent<FCamUsinePrefab>();
    }
public void SetChannel(int _id)
    {
        CamerasUsine3D.Instance.SetCamID(_id);
    // Called after SetCamID so the window shows the camera just selected.
    graph.OnChannelUpdated();
    }
public override void Raz_FromRestart()
    {
}
public override void OnCloseStarted(bool direct = false)
    {
// Hides the factory cameras that OnOpenStarted showed.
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
CamerasUsine3D.Instance.Show(false);
// Each opening resets to channel 0 once the cameras are shown.
SetChannel(0);
    }
}
}
