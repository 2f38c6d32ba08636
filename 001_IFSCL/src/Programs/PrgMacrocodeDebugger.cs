/*
 * Links a program to its window by keeping the debugger prefab component taken from the content
 * object given to Initialisation.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using DG.Tweening;
using LyokoAPI;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
namespace IFSCL.Programs
{
    public class PrgMacrocodeDebugger : ProgramsF
    {
        public FMacrocodeDebuggerPrefab graph;

        public PrgMacrocodeDebugger(params object[] args) : base(args)
        {

        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
       {
        // graph stays null until Initialisation runs, and is null if the object lacks this
        // component.
        graph=fenetreGameObject.GetComponent<FMacrocodeDebuggerPrefab>();
       }
    }
}
