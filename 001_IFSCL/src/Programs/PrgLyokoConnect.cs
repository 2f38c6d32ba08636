/*
 * Tracks one terminal's connection status and moves it between NOT_CONNECTED, CONNECTING,
 * CONNECTED and DISCONNECTING, keeping the window's animations, messages and game state in step.
 * Console commands come in through CheckCMDmultiple, which checks install, story locks and the
 * connect procedure before it calls DoConnexion, OnCmd_Exe or the floppy-disc sync path.
 * DoConnexion either starts the window's connection coroutine or, when direct, calls
 * OnConnexionFinished at once, and every status change goes through SetStatus. The floppy sync
 * runs AskSyncInfoFrom, then the sync window's callback Sync_InfoComplete, then
 * UploadSoftwareForRevision, whose delayed callback marks the disc's software as uploaded. The
 * static upload list and danger flag are shared by all instances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Save;

namespace IFSCL.Programs
{
	public class PrgLyokoConnect : ProgramsF
	{
		/// <summary>
		/// Static, so all terminals share it. UploadSoftwareForRevision adds each content type only
		/// once. Load_Param_FromSavegame replaces the whole list, and Raz_FromRestart clears it.
		/// </summary>
		public static List<CdContentType> softwareUploadSpace = new List<CdContentType>();

		//------------------------------------------------------------------------------------------------

		public FLyokoConnectPrefab graph;

		/// <summary>
		/// Assigned only in SetStatus and Raz_FromRestart. The command handler, the open and close
		/// callbacks and IsActing read it.
		/// </summary>
		private ConnexionStatus status;

		public bool autoConnexion;

		/// <summary>
		/// Reset to 0 when a connection starts and on a reboot without forced connection.
		/// </summary>
		public int index;

		/// <summary>
		/// Static gate that lets the danger bubble show at most once across all instances.
		/// Initialisation of any instance clears it.
		/// </summary>
		public static bool dangerDisplayedOnce;

		//------------------------------------------------------------------------------------------------

		private MiniWindow syncWindow = null;

		/// <summary>
		/// Holds the software read from the floppy reader when the sync window opens. The upload
		/// callback checks it again and then sets it back to null.
		/// </summary>
		public SoftwareCode injectedSoftwareToRevisionInfo;

		//------------------------------------------------------------------------------------------------

		public PrgLyokoConnect ( params object[] args ) : base ( args ) { hasSyncWindow = true; }

		//------------------------------------------------------------------------------------------------

		public override MiniWindow GetSyncWindow () {
			// AskSyncInfoFrom treats a non-null window here as a pending request and refuses a
			// second one.
			return syncWindow;
		}

		//------------------------------------------------------------------------------------------------

		public ConnexionStatus GetStatus () { return status; }


		/// <summary>
		/// The coroutine runs on graph, so Initialisation must have set graph before this is
		/// called. onComplete fires after the delay in UploadSequence.
		/// </summary>
		public void UploadSoftwareForRevision ( CdContentType cdContent, UnityAction onComplete ) {
			if ( !softwareUploadSpace.Contains ( cdContent ) ) {softwareUploadSpace.Add ( cdContent ); }

			// Plays the upload state on animator layer 1 from normalized time 0.
			graph.grille.animator.Play ( "grillesUpload", 1, 0 );

			AffSentence ( "uploadingFd", MSGcolor.blue );
			ASF_PlayOneShot ( BanqueSonore.instance.data.connectLyokoUpload );

			graph.StartCoroutine ( UploadSequence (onComplete) );
		}

		IEnumerator UploadSequence ( UnityAction onComplete ) {

			yield return new WaitForSeconds ( 1.5f );

			// onComplete may be null. The 1.5 second wait only delays this call.
			if (onComplete != null) {onComplete(); }

		}



		//------------------------------------------------------------------------------------------------
		public override void AskSyncInfoFrom( SyncInfoOrigin origin )
		{
			// A second sync request while a window exists reports a timeout anomaly and opens no
			// new window.
			if ( GetSyncWindow () != null ) {
				CompositeAnomaly ( AnomalyString.timeout );
				return;
			}

			// Syncing needs CONNECTED. A terminal that is CONNECTING is also reported unavailable.
			if ( GetStatus () != ConnexionStatus.CONNECTED ) {
				AffMultiple ( MSG.GetWord ( "indispo" ) + " " + MSG.GetWord ( "connexionLyoko" ) + " " + MSG.GetWord ( "noinit" ), MSGcolor.yellow );
				return;
			}

			switch ( origin ) {
				case SyncInfoOrigin.floppydisc: // LYOKO CONNECT 
					// The reader is found by closest OS, not by this instance's osTarget.
					if ( ProgramsF.GetAByClosestOS<PrgLecteurFD>().IsOpen() ) {

						injectedSoftwareToRevisionInfo = ProgramsF.GetAByClosestOS<PrgLecteurFD>().software;

						if ( injectedSoftwareToRevisionInfo != null ) {
							// The completion callback captures origin and passes it on to
							// Sync_InfoComplete. The tooltip comes from the reader's window.
							syncWindow = MiniWindow.CreateInWindow ( this.graph.transform, audioSourceFenetre, new Color32 ( 55, 30, 65, 255 ), new Color32 ( 83, 47, 90, 255 ), new Color32 ( 235, 110, 155, 255 ), () => { Sync_InfoComplete ( origin ); }, ProgramsF.GetAByClosestOS<PrgLecteurFD>().graph.syncReadyTooltip );
						} else {
							CompositeAnomaly ( AnomalyString.bootCorrupted );
						}

						// Runs whenever the reader is open, whether or not a window was created.
						PushFront ();
					} else {
						CompositeAnomaly ( AnomalyString.bootCorrupted );
					}
					break;
				// Origins other than floppydisc do nothing.
				default:
					break;
			}
		}

		//------------------------------------------------------------------------------------------------
		public override void Sync_InfoComplete( SyncInfoOrigin origin, params object[] args )
		{
			switch ( origin ) {
				case SyncInfoOrigin.floppydisc: // LYOKO CONNECT ("lyokoc -syncfrom fd")
					// Outside play mode no upload starts.
					if ( !Application.isPlaying ) {return; }
					// The content type is read from the console's current reader item now. The
					// callback runs 1.5 s later and checks injectedSoftwareToRevisionInfo again.
					UploadSoftwareForRevision ( RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.GetSoftwareCode ().codeType, () => {

						if ( injectedSoftwareToRevisionInfo != null ) {

							// These checks log a missing link; the calls below then run only when
							// every link is present.
							if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd == null)                  { MSG.AffCriticalInfo ( "floppyDisc reader is NULL but shouldn't", null ); }
							else if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.currentItem == null) { MSG.AffCriticalInfo ( "lecteurFd.currentItem is NULL but shouldn't", null ); }
							else if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.GetSoftwareCode () == null) { MSG.AffCriticalInfo ( "currentItem.GetSoftwareCode() is NULL but shouldn't", null ); }
							else {
								// Marks the disc's software as uploaded, then calls CallOpen on
								// the reader.
								RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.GetSoftwareCode ().OnUploadedToAelita ();
								RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.CallOpen ();
							}
						} else {
							CompositeAnomaly ( AnomalyString.bootCorrupted );
						}

						// Cleared in every branch, so the next sync starts from a fresh read.
						injectedSoftwareToRevisionInfo = null;

					} );
					return;
				default:
					break;
			}
		}

		//------------------------------------------------------------------------------------------------

		public override void Initialisation ( FContentPrefab fenetreGameObject )
		{
			base.Initialisation ( fenetreGameObject );
			// Static, so initialising any terminal's window lets the danger bubble appear again.
			dangerDisplayedOnce = false;
			graph = fenetreGameObject.GetComponent<FLyokoConnectPrefab>();
			graph.SetAction ( this );

			// The grid is looked up by this program's osTarget, and its render texture is shown in
			// the window's raw image.
			graph.grille = IFSCL.AbstractWorld.GrilleConnexion3D.GetByOS ( osTarget );
			graph.rawImg.texture = graph.grille.rawImg;

			if ( graph.grille == null ) { Debug.LogError ( "graph grille not found" ); }
		}

		//------------------------------------------------------------------------------------------------

		public static bool CheckCMDmultiple ( OSTarget fromOs, string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1 )
		{
			// Any other command word returns false so the caller can try other programs. True
			// means the command was consumed, even when it only printed an error.
			if ( cutDebut != "lyokoc" && cutDebut != "lyokoconnect" ) { return false; }

			// Only the instance on the issuing OS handles the command. If that program is not
			// installed, the command falls through.
			PrgLyokoConnect prg = ProgramsF.GetAByOS<PrgLyokoConnect> ( fromOs ); if ( !prg.installed ) { return false; }

			// This story lock blocks every lyokoc form, including a bare open.
			if ( StoryConstantList.GetREF ( StoryConstantType.connexionLyokoLocked ).IsOn ()) { BubbleThoughtManager.Call (BubbleT.connexionLyokoLocked); return true; }

			// Min and max sub-commands are handled before the bare-command check.
			if ( prg.OnCmd_MinMax ( cutValeur0, cmdValues.Length ) ) { return true; }

			// A bare lyokoc toggles the window and needs no active procedure.
			if ( cmdValues.Length == 1 ) {
				prg.ExecuteOrClose ();
				return true;
			}

			// Every remaining form needs the connect procedure to be active. Otherwise the
			// not-initialised message is shown and the command is still consumed.
			if ( !GestionnaireProcedures.connectLyoko.IsActivated () ) {
				GestionnaireProcedures.connectLyoko.Msg_pas_init ();
				return true;
			}

			switch ( cmdValues.Length ) {
				case 2:
					switch ( cutValeur0 ) {
						case "reset":
						// "reset" and "exe" both go to OnCmd_Exe.
						case "exe": prg.OnCmd_Exe ();
							return true;
						// Uses the default arguments, so with the window closed DoConnexion only
						// prints the not-initialised message.
						case "on" : ProgramsF.GetAByOS<PrgLyokoConnect> ( fromOs ).DoConnexion ( true ); return true;
						case "off":
							// A second story lock, separate from the one above, blocks only off.
							if ( StoryConstantList.GetREF ( StoryConstantType.lyokoConnectLocked ).IsOn () ) { BubbleThoughtManager.Call (BubbleT.connexionLyokoLocked); return true; }

							// Off is refused while CONNECTING. Otherwise DoConnexion() disconnects
							// if CONNECTED and resets the window if it is open.
							if ( prg.status == ConnexionStatus.CONNECTING ) {
								prg.AffMultiple ( MSG.GetWord ( "indispo" ) + ":" + MSG.GetWord ( "connectionInProgress" ), MSGcolor.blue );
							} else {
								prg.DoConnexion ();
							}
							return true;
						case "vcom" : PrgVirtualCom.ExecuteFromCMD ("", new string[] {"vcom"}); return true;
						default:
							prg.Aff ( "incorrectValue", MSGcolor.yellow );
							return true;
					}
				// Only "syncfrom fd" from the asc or hacker OS is handled. Any other three-word
				// form breaks out and returns false.
				case 3:
					if ( cutValeur0 == "syncfrom" ) {
						if ( fromOs == OSTarget.asc || fromOs == OSTarget.hacker ) {
							if ( cutValeur1 == "fd" ) {

								// No playing software reports a corrupted boot. A structurable
								// item gets a message before the uploadable check, and an item
								// that cannot be uploaded shows a thought bubble.
								if(ProgramsF.GetAByOS<PrgLecteurFD>( fromOs ).GetPlayingSoftwareCode () != null){
									if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.CanBeStructured ()) {
										prg.AffSentence ( "uploadingStructuredFd", MSGcolor.yellow );
										return true;
									}
									if (RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.currentItem.CanBeUploaded ()) {
										prg.AskSyncInfoFrom ( SyncInfoOrigin.floppydisc );
									} else {
										BubbleThoughtManager.Call (BubbleT.FdIncorrectToLyokoConnect);
									}
								} else {
									prg.CompositeAnomaly ( AnomalyString.bootCorrupted );
								}

								return true;
							} else {
								return false;
							}
						}
					}
					break;
			}

			return false;
		}
		//------------------------------------------------------------------------------------------------

		public override void OnOpenStarted()
		{
			// Initialises the connect procedure for this OS each time the window opens. It then
			// sets the visuals to match status without animating: CONNECTED jumps the connect
			// animation to its end (normalized time 1), and any other state jumps the reverse
			// animation to its end.
			GestionnaireProcedures.connectLyoko.Initialiser ( osTarget );

			graph.carreaux.relatedAudioSource = audioSourceFenetre;

			graph.grille.Show (false);

			graph.UpdateTXT();
			if(status == ConnexionStatus.CONNECTED)
			{
				graph.carreaux.Complete( false );
				graph.toile.Complete (false);
				graph.grille.animator.Play ( "grillesConnexionAnim", -1, 1f );
			}
			else
			{
				graph.carreaux.Raz();
				graph.toile.Raz(false);
				graph.grille.animator.Play ( "grillesConnexionAnimReverse", -1, 1f );
			}
		}
		//------------------------------------------------------------------------------------------------

		public override void Raz_FromRestart(){
			// The shared list is cleared even while the application quits. Everything after it is
			// skipped then.
			softwareUploadSpace.Clear ();

			if ( VarG.isQuittingApplication ) { return; }

			RealWorld.LabLocManager.instance.holoManager.DesactiverHolomap ();
			// Status is set directly, not through SetStatus, so no text, holo or objective updates
			// run. The connexionLyokoLocked constant is set again.
			status = ConnexionStatus.NOT_CONNECTED;
			StoryConstantList.GetREF ( StoryConstantType.connexionLyokoLocked ).Set ();
		}

		//------------------------------------------------------------------------------------------------

		public override void OnCloseStarted(bool direct = false)
		{
			graph.StopConnexionCoroutine ();

		}
		//------------------------------------------------------------------------------------------------

		public override void OnCloseFinished()
		{
			// Closing during CONNECTING reverts to NOT_CONNECTED and stops the procedure. In any
			// other state, including CONNECTED, the procedure is ended with Terminer and status is
			// kept.
			if(status == ConnexionStatus.CONNECTING)
			{
				SetStatus( ConnexionStatus.NOT_CONNECTED, true );
				graph.StopConnexionCoroutine ();
				GestionnaireProcedures.connectLyoko.Stopper( true );
			}
			else
			{
				GestionnaireProcedures.connectLyoko.Terminer( true );
			}

			graph.grille.Hide ();
			base.OnCloseFinished();
		}

		//------------------------------------------------------------------------------------------------

		public void SetStatus( ConnexionStatus cc, bool direct )
		{
			Debug.Log ( "CONNEXIONLYOKO " + osTarget + " setStatus to: " + cc +" | direct="+direct );
			this.status = cc;

			graph.UpdateTXT();
			// Status and text are updated before the side effects. NOT_CONNECTED notifies holo on
			// the holo OS and may add the connect objective. Of the other states, only CONNECTED
			// has effects: an auto superscan if the tower exists, holo notifications, and removal
			// of the objective. CONNECTING and DISCONNECTING only refresh the text.
			switch (cc) {
				case ConnexionStatus.NOT_CONNECTED:
					if ( osTarget == OSTarget.holo ) { LabLocManager.instance.holoManager.OnLyokoDeconnexionCompleted ( direct ); ProgramsF.GetAByOS<PrgHolo> ( OSTarget.holo ).OnLyokoDeconnexionCompleted (); }

					// The objective is added only when no alert is running and
					// Get_AlertOrObjective_Condition holds.
					if (!MissionManager.HasAnyAlert () && Get_AlertOrObjective_Condition () ) { GameObjectiveREF.AddNew (GameObjective.connectLyoko); }
					break;
				default:
					if ( status == ConnexionStatus.CONNECTED ) {
						if (TourSuperscan3D.instance != null) {
							ProgramsF.GetA_SC<PrgSuperscan> ().DoAutoSuperscanOnConnect ();
						} else {
							Debug.LogWarning ( "TourSuperscan3D.instance = NULL" );
						}

						if ( osTarget == OSTarget.holo ) { LabLocManager.instance.holoManager.OnLyokoConnexionCompleted ( direct ); ProgramsF.GetAByOS<PrgHolo> ( OSTarget.holo ).OnLyokoConnexionCompleted (); }

						GameObjectiveREF.RemoveIfAdded ( GameObjective.connectLyoko );
					}

					break;
			}
		}

		public void On_BootUpSequenceFinished () {
			// Shows the bubble only while disconnected and not during save loading, and only if no
			// earlier call has shown it.
			if ( !dangerDisplayedOnce && status == ConnexionStatus.NOT_CONNECTED && !SaveGameManager.isLoadingSavedGameData ) {
				dangerDisplayedOnce = true;
				BubbleThoughtManager.Call (BubbleT.danger);
			}
		}
		
		public void OnConnexionFinished(bool direct)
		{
			this.SetStatus( ConnexionStatus.CONNECTED, direct );
			this.AffMultiple( MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("completed"), MSGcolor.blue );
			
		    // When direct, the web and grid jump to their end states without sound, and the grid
		    // plays only if its object is active. Otherwise both animate from the start with the
		    // connect sound. In both cases the coroutine is stopped.
		    if ( direct ) {
				graph.toile.Complete (false);
				if ( graph.grille.animator.gameObject.activeInHierarchy ) { graph.grille.animator.Play ( "grillesConnexionAnim", -1, 1f ); }
			} else {
				graph.toile.Complete ();
				graph.grille.animator.Play ( "grillesConnexionAnim", -1, 0 );
				PlayOneShot ( BanqueSonore.instance.data.connectLyoko );
			}
			 

			graph.StopConnexionCoroutine();
		}

		//--------------------------------------------------------------------------------------------------

		public void ConnexionObligatoire_et_Directe ( bool _keepStartupHoloAnm = false )
		{
			switch ( status ) {
				case ConnexionStatus.CONNECTED:
				case ConnexionStatus.CONNECTING:
					// déjà dans le bon état, on ne fait rien
					return;
			}

			Debug.Log ( "TryConnexionObligatoire_et_Directe "+ osTarget  );

			// On the holo OS, _keepStartupHoloAnm makes the holo manager receive a non-direct
			// connection. Unlike TryFastConnexion, no window visuals are touched here.
			if(_keepStartupHoloAnm) {
				SetStatus ( ConnexionStatus.CONNECTED, false );
			}else {
				SetStatus ( ConnexionStatus.CONNECTED, true );
			}
			
		}

		//------------------------------------------------------------------------------------------------
		public void TryFastConnexion()
		{
			switch ( status ) {
				case ConnexionStatus.CONNECTED:
				case ConnexionStatus.CONNECTING:
					// déjà dans le bon état, on ne fait rien
					return;
			}

			Debug.Log ( "TryFastConnexion " + osTarget );

			// Skips CONNECTING and goes straight to CONNECTED with direct true. The web is
			// completed only if the window is open.
			this.AffMultiple( MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("started"), MSGcolor.blue );
			this.SetStatus( ConnexionStatus.CONNECTED,true );
			this.AffMultiple( MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("completed"), MSGcolor.blue );
			graph.StopConnexionCoroutine();
			if( IsOpen () ) { graph.toile.Complete ( false );}
		}

		//------------------------------------------------------------------------------------------------

		public void ConnexionFromReboot ( bool onOFF = false )
		{
			// onOFF forces a connection. Otherwise the transfer bar is moved back if it is up,
			// programs are closed by reboot and status drops to NOT_CONNECTED.
			if ( onOFF ) { ConnexionObligatoire_et_Directe( true ); return;}

			if ( TransferBar.movedUp ) { TransferBar.MoveTransfBar (); }
			ProgramsF.CloseAllByReboot ();
			SetStatus ( ConnexionStatus.NOT_CONNECTED, false);
			index = 0;
		}
		//------------------------------------------------------------------------------------------------

		public override void OnCutsceneStarts()
		{
			// Only an open window in a transitional state is resolved. CONNECTING finishes
			// directly. DISCONNECTING goes through DoConnexion(false, ...), which only resets the
			// visuals because status is not CONNECTED.
			if(IsOpen())
			{
				switch ( status ) {
					case ConnexionStatus.CONNECTING:
					case ConnexionStatus.DISCONNECTING:
						graph.StopConnexionCoroutine();

						graph.toile.Raz(true);

					   break;
				}

				switch ( status ) {
					case ConnexionStatus.CONNECTING: OnConnexionFinished(true); break;
					case ConnexionStatus.DISCONNECTING: DoConnexion(false, false, false, true); break;
				}
			}
		}

		
		//------------------------------------------------------------------------------------------------
		
		public void DoConnexion(bool onOFF = false, bool withMsg = true, bool withBubbleWarn = true, bool direct = false, bool bypassOpen = false )
		{
			// Without bypassOpen, a closed window refuses both directions. Save loading passes
			// bypassOpen so status can change while the window is closed.
			if(!IsOpen() && !bypassOpen)
			{
				GestionnaireProcedures.connectLyoko.Msg_pas_init();
				return;
			}

			if ( onOFF ) {
				// Connecting starts only from NOT_CONNECTED. When direct, it finishes at once
				// through OnConnexionFinished, otherwise the window's coroutine starts.
				if ( status == ConnexionStatus.NOT_CONNECTED) {
					SetStatus( ConnexionStatus.CONNECTING, direct );//c'est l'endroit où le status est passé à CONNECTING
					index = 0;
					if(withMsg) { AffMultiple( MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("enabled"), MSGcolor.blue ); }
					if(direct)  { OnConnexionFinished(true); }
					else        { graph.StartTheCoroutine(); }
				}
			} else {
				// From CONNECTED this plays the sound only when the window is open and the call is
				// not direct. It closes the programs that depend on the connection and sets
				// NOT_CONNECTED with direct false, whatever the argument.
				if(status == ConnexionStatus.CONNECTED) {
					if (TransferBar.movedUp) { TransferBar.MoveTransfBar (); }

					if (IsOpen (true) && !direct) {PlayOneShot (BanqueSonore.instance.data.deconnectLyoko);}

					ProgramsF.CloseByLyokoDeconnexion ();

					if (withMsg) { AffMultiple (MSG.GetWord ("connexionLyoko") + " " + MSG.GetWord ("disabled"), MSGcolor.blue); }

					SetStatus (ConnexionStatus.NOT_CONNECTED, false);
					if (withBubbleWarn && !dangerDisplayedOnce && !SaveGameManager.isLoadingSavedGameData) {
						dangerDisplayedOnce = true;
						BubbleThoughtManager.Call (BubbleT.danger);
					}
				}

				// The open window is reset even if status was not CONNECTED. Direct jumps the
				// reverse animation to its end; otherwise it plays from the start.
				if(IsOpen()) {
					graph.StopConnexionCoroutine();
					graph.actionLink.index = 0;
					graph.carreaux.Raz();
					graph.toile.Raz(true);

					if(direct) {
						graph.grille.animator.Play("grillesConnexionAnimReverse", -1, 1f);
					}
					else {
						graph.grille.GetComponent<Animator>().Play("grillesConnexionAnimReverse", -1, 0f);
					}
				}
			}
		}

		//------------------------------------------------------------------------------------------------
		public override void Load_Param_FromSavegame ( ProgramsFData data )
		{
			if ( data == null ) { return; }
			
			int intConnStatus;
		    // Status is stored per OS under (int)osTarget; a missing key leaves status alone.
		    // Example: saved CONNECTING, loaded over NOT_CONNECTED, sets CONNECTING and then
		    // OnConnexionFinished(true), ending CONNECTED with no sound.
		    if (data.lyokoConnectStatus.TryGetValue((int) osTarget, out intConnStatus)) {

				switch((ConnexionStatus) intConnStatus)
				{
					case ConnexionStatus.NOT_CONNECTED:
					case ConnexionStatus.DISCONNECTING:
						DoConnexion(false, false, false, true, true);
						break;

					case ConnexionStatus.CONNECTED:
					case ConnexionStatus.CONNECTING:
						DoConnexion(true, false, false, true, true);
						break;

				}
		    }

		    if (data.uploadSpaceSoftwares != null) {
			    // Saved ints are cast back to CdContentType and replace the shared list. A null
			    // list keeps the current one.
			    softwareUploadSpace = new List<CdContentType> ( System.Array.ConvertAll ( data.uploadSpaceSoftwares.ToArray(), (int value) => (CdContentType)value ) );
		    }
		}
		
		//------------------------------------------------------------------------------------------------
		
		// indique si l'état lyokoconnect de n'importe quel terminal est en train de changer (connexion ou déconnexion en cours)
		public static bool IsAnyActing()
		{
			// Checks exactly these five OS targets.
			return ProgramsF.GetAByOS<PrgLyokoConnect> ( OSTarget.asc ).IsActing()
				|| ProgramsF.GetAByOS<PrgLyokoConnect>( OSTarget.asc_h ).IsActing()
				|| ProgramsF.GetAByOS<PrgLyokoConnect>( OSTarget.asc_v ).IsActing()
				|| ProgramsF.GetAByOS<PrgLyokoConnect>( OSTarget.holo ).IsActing()
				|| ProgramsF.GetAByOS<PrgLyokoConnect>( OSTarget.hacker ).IsActing();
		}
		
		private bool IsActing() { return GetStatus() == ConnexionStatus.CONNECTING || GetStatus() == ConnexionStatus.DISCONNECTING; }



		public static bool Get_AlertOrObjective_Condition () {
			// SetStatus uses this to decide on the objective. It needs the scLyoko build created,
			// Custom mode, and the holo terminal not CONNECTED.
			return VarG.scLyoko.GetStatus() == VirtualBuildStatus.created
				&& VarG.gameMode == GameMode.Custom
				&& ProgramsF.GetAByOS<PrgLyokoConnect>( OSTarget.holo ).GetStatus () != ConnexionStatus.CONNECTED;
		}
	}
}
