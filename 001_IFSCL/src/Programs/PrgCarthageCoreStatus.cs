using DG.Tweening;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Program window showing the hit points of Lyoko's core and its two shields, with the
    /// damage and regeneration effects that the core asks for.
    /// </summary>
    public class PrgCarthageCoreStatus : ProgramsF
    {
        public FCarthageCoreStatusPrefab graph;

        /// <summary>
        /// Set once the window has opened by itself on a hit; reset when a shield falls, so the
        /// next hit opens it again.
        /// </summary>
        public bool openedOnce;

        public PrgCarthageCoreStatus(params object[] args) : base(args) { }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FCarthageCoreStatusPrefab>();
        }

        public override void OnOpenStarted()
        {
            base.OnOpenStarted();
            if (graph == null) return;
            if (VarG.scLyoko != null) graph.linkedCore = VarG.scLyoko.core;
            if (graph.damageGradients != null) graph.damageGradients.alpha = 0f;
        }

        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            if (etat == OpenCloseStatus.Closed)
            {
                if (VarG.scLyoko.IsShellConnected())
                {
                    OpenWin(_withErrorMessage, _direct);
                }
                else if (_withErrorMessage)
                {
                    CompositeDetailled(MSG.GetAnomaly("shellNotConnected"), this, true);
                }
            }
            else if (_withErrorMessage)
            {
                AffDejaOuvert(MSGcolor.blue);
            }
        }

        /// <summary>
        /// A hit on the core: the window opens once by itself; a fallen shield flashes the damage
        /// gradient and, with withFX, plays the shield-down sound.
        /// </summary>
        public void DoDamageFX(bool shieldDown, bool withFX = false)
        {
            if (!openedOnce && !IsOpen())
            {
                openedOnce = true;
                Execution(false);
            }
            if (!shieldDown || graph == null) return;
            if (withFX)
            {
                PlayOneShot(BanqueSonore.instance.data.shieldDown);
            }
            if (graph.damageGradients != null)
            {
                graph.damageGradients.DOFade(1, 2).OnComplete(() => { graph.damageGradients.DOFade(0, 3); });
            }
        }

        public void ResetOpenedOnce()
        {
            openedOnce = false;
        }

        public void StartRegenFX()
        {
            if (graph != null && graph.regenFX != null) graph.regenFX.SetActive(true);
        }

        public void StopRegenFX()
        {
            if (graph != null && graph.regenFX != null) graph.regenFX.SetActive(false);
        }

        /// <summary>
        /// Carthage is gone, and its core with it: the window closes.
        /// </summary>
        public void OnCarthageDestruction()
        {
            StopRegenFX();
            if (IsOpen()) CloseWin(false);
        }

        public override void Raz_FromFenleren()
        {
            openedOnce = false;
            StopRegenFX();
        }
    }
}
