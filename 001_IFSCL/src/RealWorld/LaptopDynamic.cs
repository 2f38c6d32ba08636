/*
 * Places one laptop object in the 3D world at a spawn point and returns it to the player's
 * inventory, along with whatever sits in its two drives. Init stores the component in the static
 * instance and hides it, and the static helpers act only once that instance exists. OnSpawnCalled
 * takes the laptop item out of the inventory, shows the object at the spawn point and sets the
 * camera from the current location. RemoveLaptopEntirely, OnAddedToInventory and
 * GrabBackToInventory disable the camera, and the first two also hide the object. The currentPos
 * field links these paths: spawning sets it, and removal re-enables its trigger zone and clears
 * it.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public class LaptopDynamic : MonoBehaviour
	{
		/// <summary>
		/// Set by Init; GrabBack and BringBack_MissionFadeEnds_OrTimeSkip_OrFenleren do nothing
		/// while it is null.
		/// </summary>
		public static LaptopDynamic instance;
		public LaptopSpawnPos    currentPos;
		public GameObject        chairObject;
		public InteractiveElement interactiveOpenClose;
		public GameObject        mainObjectContainer;
		public Chair             lpChair;
		public IndicatorTriggers indicatorCD_trigger;
		public IndicatorTriggers indicatorFD_trigger;
		public void Init()
		{
			instance = this;
			gameObject.SetActive( false );
			indicatorCD_trigger.gameObject.SetActive( true );
			indicatorFD_trigger.gameObject.SetActive( true );
		}
		/// <summary>
		/// Adds the laptop only if it is not already possessed, then returns each drive's item and
		/// empties that drive. lecteurCd is emptied and awaited before lecteurFd is checked.
		/// </summary>
		[SerializeField] async  void GrabBackToInventory(bool withFeedback = true)
		{
			PupitreLp.instance.EnableCam( false );
			if( !InventoryManager.IsItemInstancePossessed( "laptop" ) )
			{
				if( withFeedback )
				{
					RealWorldCanvas.instance.DisplayItemRetrievedNotifier( InventoryItem.GetByName( "laptop" ) );
				}
				InventoryManager.AddItem( InventoryItem.GetByName( "laptop" ) );
			}
			// The item is added to the inventory and notified before the slot is set to null.
			if( PupitreLp.instance.lecteurCd.currentItem != null )
			{
				InventoryManager.AddItem( PupitreLp.instance.lecteurCd.currentItem.item );
				if( withFeedback )
				{
					RealWorldCanvas.instance.DisplayItemRetrievedNotifier( PupitreLp.instance.lecteurCd.currentItem.item );
				}
				await PupitreLp.instance.lecteurCd.SetItem( null, true );
			}
			if( PupitreLp.instance.lecteurFd.currentItem != null )
			{
				InventoryManager.AddItem( PupitreLp.instance.lecteurFd.currentItem.item );
				if( withFeedback )
				{
					RealWorldCanvas.instance.DisplayItemRetrievedNotifier( PupitreLp.instance.lecteurFd.currentItem.item );
				}
				await PupitreLp.instance.lecteurFd.SetItem( null, true );
			}
		}
		/// <summary>
		/// Unlike GrabBackToInventory, withFeedback defaults to false here, so no notifier appears
		/// unless the caller asks for one.
		/// </summary>
		public static void GrabBack( bool withFeedback = false )
		{
			if( instance != null )
			{
				instance.GrabBackToInventory( withFeedback );
			}
		}
		public static void BringBack_MissionFadeEnds_OrTimeSkip_OrFenleren()
		{
			// Acts only while a plug order is pending; clearing the order makes a repeat call do
			// nothing.
			if( instance != null && LyokoGuerrier.hasOrderToPlugLaptop != null )
			{
				RealWorldStage.instance.ConnectKadicAntenna( false, false );
				LyokoGuerrier.hasOrderToPlugLaptop = null;
				instance.GrabBackToInventory( false );
			}
		}
		/// <summary>
		/// This is when :
		/// -> Quitting
		/// -> Entering un liu on 3d
		/// 
		/// Called through script too
		/// </summary>
		public void RemoveLaptopEntirely()
		{
			PupitreLp.instance.EnableCam( false );
			InventoryManager.RemoveAnyItem( InventoryItem.GetByName( "laptop" ), true );
			gameObject.SetActive( false );
			if( currentPos != null )
			{
				currentPos.triggerZone.SetActive( true );
			}
			currentPos = null;
		}
		/// <summary>
		/// Unlike RemoveLaptopEntirely, this leaves the inventory untouched and closes both
		/// macrocode windows on the laptop's OS.
		/// </summary>
		public void OnAddedToInventory()
		{
			PupitreLp.instance.EnableCam( false );
			ProgramsF.GetAByOS<PrgMacrocodeCompiler>( OSTarget.LP ).CloseWin( true );
			ProgramsF.GetAByOS<PrgMacrocodeEditeur>( OSTarget.LP ).CloseWin( true );
			gameObject.SetActive( false );
			if( currentPos != null )
			{
				currentPos.triggerZone.SetActive( true );
			}
			currentPos = null;
		}
		public void OnAddingCd()
		{
			indicatorCD_trigger.feedback.SetActive( false );
		}
		public void OnAddingFd()
		{
			indicatorFD_trigger.feedback.SetActive( false );
		}
		public void OnSpawnCalled( LaptopSpawnPos pos, bool asOpened, bool manually, bool overrideChairWithUse )
		{
			// When the laptop moves to a different spawn point, the previous point's object is
			// shown again.
			if( ( currentPos != null ) && ( currentPos != pos ) )
			{
				currentPos.gameObject.SetActive( true );
			}
			if( pos == null )
			{
				MSG.AffCriticalInfo( "laptopSpawnPos is NULL" );
			}
			PupitreLp.instance.infos.enablingCamLoc = pos.loc;
			// The camera is enabled only when the last camera location equals the spawn location;
			// without a CameraBrain the camera state is left unchanged.
			if( CameraBrain.instance )
			{
				if( CameraBrain.instance.latestCamLocation == pos.loc )
				{
					PupitreLp.instance.EnableCam( true );
				}
				else
				{
					Debug.Log( "CameraBrain.instance.latestCamLocation = " + CameraBrain.instance.latestCamLocation.ToString() );
					Debug.Log( "Laptop.pos.loc = " + pos.loc.ToString() );
					PupitreLp.instance.EnableCam( false );
				}
			}
			// Sets the chair's item reference and hover pointer, so hovering the chair shows the
			// laptop with a Use pointer or the default chair with no pointer.
			if( overrideChairWithUse )
			{
				lpChair.itemRef                    = InventoryItem.GetByName( "laptop" );
				lpChair.overrideDefaultPointerOnHover = PointerStyle.Use;
			}
			else
			{
				lpChair.itemRef                    = InventoryItem.GetByName( "chairDefault" );
				lpChair.overrideDefaultPointerOnHover = PointerStyle.None;
			}
			// Removing the item before showing the object keeps the laptop from being in the
			// inventory and in the world at once.
			InventoryManager.RemoveAnyItem( InventoryItem.GetByName( "laptop" ), true ); // should be removed first
			gameObject.SetActive( true );
			currentPos = pos;
			transform.position = pos.transform.position;
			transform.rotation = pos.transform.rotation;
			// Example: manually true and asOpened false start the container at local z 0.2 and
			// slide it to 0 over 0.5 seconds; any other combination places it at zero at once.
			if( manually && !asOpened )
			{
				mainObjectContainer.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.2f );
				mainObjectContainer.transform.DOLocalMoveZ( 0.0f, 0.5f );
			}
			else
			{
				mainObjectContainer.transform.localPosition = Vector3.zero;
			}
			chairObject.SetActive( !pos.hideChair );
			PupitreLp.instance.linkedChair.leavePos = pos.leavePos;
			if( asOpened )
			{
				DebugLogList.LogInteractive( "laptop as opened" );
				interactiveOpenClose.Open( true );
			}
			else
			{
				DebugLogList.LogInteractive( "laptop as closed" );
				interactiveOpenClose.Close( true );
			}
		}
		public void OnExitCdIndicator()
		{
			indicatorCD_trigger.feedback.SetActive( false );
		}
		public void OnEnterFdIndicator()
		{
			// On entering, the hint shows only while that drive is empty; leaving a drive's zone
			// always hides its hint.
			indicatorFD_trigger.feedback.SetActive( ( PupitreLp.instance.lecteurFd.currentItem == null ) );
		}
		public void OnEnterCdIndicator()
		{
			indicatorCD_trigger.feedback.SetActive( ( PupitreLp.instance.lecteurCd.currentItem == null ) );
		} 
		public void OnExitFdIndicator()
		{
			indicatorFD_trigger.feedback.SetActive( false );
		}

		public void OnPlayerExitLoc( LocationProperty loc )
		{
			// Retrieval needs play mode, a player leaving the laptop's own location and the
			// laptopAutoRetrieval setting; the lid is closed first, and the default withFeedback
			// shows notifiers.
			if( Application.isPlaying && ( currentPos != null ) && ( currentPos.loc == loc ) )
			{
				if( VarG.otherData.laptopAutoRetrieval )
				{
					interactiveOpenClose.Close( true );
					GrabBackToInventory();
				}
			}
		}
	}
}
