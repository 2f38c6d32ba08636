/*
 * Shows the window for a cocoon's virtual core and plays damage effects on it. DisplayCocoon looks
 * up the cocoon by its universe ID and passes its core to the window. DoDamageFX fades and scales
 * the damage gradient in and then out. Execution opens the window only while VarG.scLyoko reports
 * a connected shell.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public class PrgEphemeralCreation : ProgramsF
    {
        public FEphemeralCreationPrefab graph;

        /// <summary>
        /// Neither particle system is assigned in this class, so DoDamageFX skips them while
        /// they are unset.
        /// </summary>
        ParticleSystem hitParticleSystem;
        ParticleSystem shieldDownParticleSystem;

        VirtualCore linkedCore;
        /// <summary>
        /// Stays -1 until DisplayCocoon records the universe ID on display.
        /// </summary>
        public int IDUniv_aff = -1;

        public PrgEphemeralCreation(params object[] args) : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FEphemeralCreationPrefab>();
        }

        public void DisplayCocoon(int _IDuniv)
        {
            IDUniv_aff = _IDuniv;
            // A cocoon must exist for this ID; the core of its GetSuperc() result becomes the
            // linked core.
            linkedCore = VmapCocoon.GetByUnivID(_IDuniv).GetSuperc().core;
            graph.linkedCore = linkedCore;
        }

        /// <summary>
        /// Empty override, so this reset runs none of the base behavior for this window.
        /// </summary>
        public override void Raz_FromFenleren()
        {
        }

        /// <summary>
        /// Empty override, so a restart runs none of the base behavior for this window.
        /// </summary>
        public override void Raz_FromRestart()
        {
        }

        public void DoDamageFX(bool animBringDownShield, bool withFX = false)
        {
            if (withFX)
            {
                hitParticleSystem?.Play();
            }

            if (animBringDownShield)
            {
                shieldDownParticleSystem?.Play();
                // Over 2 seconds the gradient fades in fully and grows to 1.3×; then over 3
                // seconds it fades out and shrinks to 0.5×.
                graph.damageGradients.DOFade(1, 2).OnComplete(() => { graph.damageGradients.DOFade(0, 3); });
                graph.damageGradients.transform.DOScale(1.3f, 2).OnComplete(() => { graph.damageGradients.transform.DOScale(.5f, 3); });
            }
        }

        public override void OnOpenStarted()
        {
            // Starts transparent, so the first damage fade begins from nothing.
            graph.damageGradients.DOFade(0, 0);
        }
        public override void OnOpenFinished()
        {
            graph.PlayOneShot(BanqueSonore.instance.data.annexe);
            base.OnOpenFinished();
        }
        public override void OnCloseStarted(bool direct = false)
        {
            graph.PlayOneShot(BanqueSonore.instance.data.annexe);
        }


        /// <summary>
        /// A closed window opens only when the shell is connected, and otherwise reports
        /// shellNotConnected if messages are on. An open or moving window only reports that it is
        /// already open, again if messages are on.
        /// </summary>
        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            if (etat == OpenCloseStatus.Closed)
            {
                if (VarG.scLyoko.IsShellConnected())
                {
                    OpenWin(_withErrorMessage, _direct);
                    return;
                }

                if (_withErrorMessage)
                {
                    CompositeAnomaly(AnomalyString.shellNotConnected);
                }
                return;
            }
            else if (_withErrorMessage)
            {
                MSG.AffDejaOuvert(GetFenetre_TranslatedName(), osTarget, MSGcolor.blue);
                return;
            }
        }
    }
}
