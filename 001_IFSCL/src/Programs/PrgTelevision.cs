/*
 * Drives a television window: a flag picks an 800x450 or 600x450 layout, and the window's open and
 * close events are forwarded to the shared Television3D instance. The flag comes from savegame
 * data before opening and then sets both the window size and the 3D display's variation mode.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using IFSCL.Save;

namespace IFSCL.Programs
{
	/// <summary>
	/// Classe de gestion de la Télévision
	/// </summary>
	public class PrgTelevision : ProgramsF
	{
		public FTelevisionPrefab graph;
        /// <summary>
        /// When true the window is 800 wide, otherwise 600; the height is 450 either way.
        /// </summary>
        public bool futureTV = false;

        public PrgTelevision(params object[] args) : base(args)
        {
        }

        public void RazALL()
        {

        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // graph is only assigned here, so Initialisation must run before OnOpenStarted, which
            // uses it.
            graph = fenetreGameObject.GetComponent<FTelevisionPrefab>();
        }

        public override void OnCloseStarted(bool direct = false)
        {
            Television3D.Instance.OnWindowClose();
        }

        public override void OnCloseFinished()
        {
            Television3D.Instance.Hide(false);
        }

        public override void OnOpenStarted()
        {
            if (futureTV)
            {
                graph.GetComponent<RectTransform>().sizeDelta = new Vector2(800f, 450f);
                // Root and ensemble get the same size so the inner container matches the frame.
                graph.ensemble.sizeDelta = new Vector2(800f, 450f);
            }
            else
            {
                graph.GetComponent<RectTransform>().sizeDelta = new Vector2(600f, 450f);
                graph.ensemble.sizeDelta = new Vector2(600f, 450f);
            }

            Television3D.Instance.SetFutureVariationMode(futureTV);
            Television3D.Instance.Show(true);

            graph.UpdateSoundBars();
            graph.OnChannelSet();
        }

        public override void Load_Param_FromSavegame_PRE_OPEN(ProgramsFData data)
        {
            base.Load_Param_FromSavegame_PRE_OPEN(data);
            // Set before opening so that OnOpenCall and OnOpenStarted size the window for this
            // save.
            futureTV = data.televisionFuture;
        }

        public override void Raz_FromFenleren()
        {
            Television3D.Instance.Raz_FromFenleren();
        }

        public override void OnOpenCall()
        {
            if (futureTV)
            {
                ChangerTailleOriginelle(800f, 450f, false, true);
                return;
            }
            ChangerTailleOriginelle(600f, 450f, false, true);
        }
    }
}
