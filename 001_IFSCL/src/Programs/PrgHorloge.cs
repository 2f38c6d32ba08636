/*
 * Drives a clock window: Initialisation fetches its FHorlogePrefab and sets its size, and the date
 * display refreshes when opening starts and on each abstract date change while open.
 */
namespace IFSCL.Programs
{
    public class PrgHorloge : ProgramsF
    {
        public FHorlogePrefab graph;

		public PrgHorloge(params object[] args) : base(args)
		{
        }

		public override void OnOpenCall()
		{
		}

		public void OnAbstractDateChanged()
		{
			// A closed window skips the refresh, and OnOpenStarted catches up on the next open.
			if (IsOpen(false))
			{
				graph.UpdateDate();
			}
		}

		public override void OnOpenFinished()
		{
			base.OnOpenFinished();
		}

		/// <summary>
		/// Returning false keeps this window open when the game rewinds; Raz_FromFenleren then resets
		/// it instead.
		/// </summary>
		public override bool CanCloseOnFenleren()
		{
			return false;
		}

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			// graph is set only here, so date updates need Initialisation first.
			graph = fenetreGameObject.GetComponent<FHorlogePrefab>();
			ChangerTailleOriginelle(370f, 175f, true, false);
		}

		public override void OnOpenStarted()
		{
			base.OnOpenStarted();
			graph.UpdateDate();
		}

		public override void Raz_FromFenleren()
		{
			// A rewind resets the window the same way a restart does.
			Raz_FromRestart();
		}
	}
}
