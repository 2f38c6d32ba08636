using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgBubbleTaldalor : ProgramsF
    {
        /// <summary>
        /// Contenu de la fenêtre
        /// </summary>
        public FBubbleTaldalorPrefab graph;

        /// <summary>
        /// Indique si l'animation de disparition du cadre a été lancée
        /// </summary>
        public bool isDisappearing = false;

        /// <summary>
        /// Gardien sur lequel s'attache le cadre de Taldalor
        /// </summary>
        public LyokoGuide target = null;

        /// <summary>
        /// Constructeur PrgBubbleTaldalor
        /// </summary>
        public PrgBubbleTaldalor(params object[] args) : base(args)
        {
        }

        /// <summary>
        /// Méthode appelée chaque seconde
        /// </summary>
        public override void UpdateTimers()
        {
            if (IsOpen(false))
            {
                // The window starts its disappear animation once the guardian is gone or the bar
                // has emptied; isDisappearing makes sure the animation is started only once.
                if (target == null || graph.hpBar.fillAmount <= 0f)
                {
                    if (!isDisappearing)
                    {
                        isDisappearing = true;
                        graph.GetComponent<Animator>().Play("hopperStateDisappear");
                    }
                }
                else
                {
                    if (target != null)
                    {
                        // Moves the bar 0.01 per tick towards PV/100, scaled by Time.timeScale, so
                        // a pause (timeScale 0) freezes it. At timeScale 1, a drop from 80 to 50
                        // PV takes 30 ticks. The step can overshoot the target, so the bar may end
                        // a little off it.
                        if (graph.hpBar.fillAmount > target.PV / 100f)
                            graph.hpBar.fillAmount -= 0.01f * Time.timeScale;
                        else if (graph.hpBar.fillAmount < target.PV / 100f)
                            graph.hpBar.fillAmount += 0.01f * Time.timeScale;
                    }
                    else
                    {
                        // This branch is reached only when target is not null, because of the
                        // check above, so it never runs.
                        if (graph.hpBar.fillAmount > 0.04f)
                            graph.hpBar.fillAmount -= 0.01f * Time.timeScale;
                        else
                            graph.hpBar.fillAmount = 0f;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode appelée lorsque l'ouverture commence
        /// </summary>
        public override void OnOpenStarted()
        {
            graph.GetComponent<Animator>().Play("hopperStateAppear");
        }

        /// <summary>
        /// Méthode appele lorsque l'on essaie d'activer le programme
        /// </summary>
        /// <param name="_withErrorMsg"></param>
        /// <returns></returns>
        public override bool CanExecute(bool _withErrorMsg = false)
        {
            // Opening is refused when Taldalor has no guardian; the guardian found here becomes the
            // target before the base checks run.
            if (VarG.taldalor.GetGuide(true) != null)
            {
                target = VarG.taldalor.GetGuide(true);
                return (base.CanExecute(_withErrorMsg));
            }

            return false;
        }

        /// <summary>
        /// Méthode appelée lors de l'ouverture
        /// </summary>
        public override void OnOpenCall()
        {
            target = VarG.taldalor.GetGuide(true);
            isDisappearing = false;
            // The bar jumps straight to the current health on opening, so it does not slide in
            // from its previous value.
            graph.hpBar.fillAmount = (target.PV / 100f);
        }

        /// <summary>
        /// Méthode appelée avant le démarrage du programme (click unique)
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = (fenetreGameObject.GetComponent<FBubbleTaldalorPrefab>());
            // The bar starts full until an opening sets its real value.
            graph.hpBar.fillAmount = 1f;
        }

        /// <summary>
        /// Méthode appelée en fermeture
        /// </summary>
        public override void OnCloseFinished()
        {
            // The window is put back in its visible state and the flag is cleared, so it can be
            // opened again.
            graph.GetComponent<Animator>().Play("hopperStateAppear");
            isDisappearing = false;
            base.OnCloseFinished();
        }
    }
}
