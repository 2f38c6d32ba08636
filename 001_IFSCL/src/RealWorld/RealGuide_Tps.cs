/*
 * Interactive element whose OnSetInconscient and OnReveiller handlers do nothing; Awake only runs
 * the base setup.
 */
using Cinemachine;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class RealGuide_Tps : InteractiveElement
    {
        public RealGuide_Tps()
        {
        }
        public void OnSetInconscient()
        {
        }
        public void OnReveiller()
        {
        }
        public override void Awake()
        {
            base.Awake();
        }
    }
}
