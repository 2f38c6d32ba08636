/*
 * Binds the costume updater window: after the base setup it keeps the window's
 * FCostumeUpdaterPrefab component as graph and adds no other behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Save;
using IFSCL.RealWorld;
using DG.Tweening;
using IFSCL.VirtualWorld;
using I2.Loc;
using TMPro;

namespace IFSCL.Programs
{
    public class PrgCostumeUpdater : ProgramsF
    {
        public FCostumeUpdaterPrefab graph;

        public PrgCostumeUpdater(params object[] args) : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FCostumeUpdaterPrefab>();
        }
    }
}
