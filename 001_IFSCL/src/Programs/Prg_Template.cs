/*
 * A program type with no behaviour of its own: the constructor and Initialisation just hand their
 * arguments to ProgramsF.
 */
using IFSCL.AbstractWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
    public class Prg_Template : ProgramsF
    {
        public Prg_Template(params object[] args) : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
        }
    }
}
