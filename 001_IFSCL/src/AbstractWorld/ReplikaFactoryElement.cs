/*
 * Makes a factory element respond to the pointer in two views, a map program and a plan program,
 * and keeps shared progress flags. Hover and click handlers check which program's content the
 * pointer is over. Click routes to SelectOnMap or SelectOnPlan, and hover and exit show or hide a
 * label in that view. Per-view static fields remember the last hovered element, so an exit only
 * clears feedback shown by the same element. Sprites come from GetSprite_ByElementType, which maps
 * an element type to a row of the sprite table.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using PathCreation;

namespace IFSCL.AbstractWorld
{
	public class ReplikaFactoryElement : LyokoElement
	{
		/// <summary>
		/// SelectOnPlan compares this with the plan graph's current level and scrolls the plan when
		/// they differ.
		/// </summary>
		public int factoryLevel = -99;

		public Sprite destinationSprite;
		public SpriteRenderer planSprite;
		public SpriteRenderer mapSprite;

		/// <summary>
		/// When set and locked, map selection and map hover aim at this door instead of the element
		/// itself.
		/// </summary>
		public ReplikaFactoryDoor cached_relatedRoomDoor;

		/// <summary>
		/// Static flags are shared by every element and cleared together by RAZ_GlobalValues; only
		/// hasLocatedEnemySignatures is set in this class.
		/// </summary>
		public static bool
			hasHackedTranslationTime,
			hasLaunchedReboot,
			hasLocatedEnemySignatures;

		public static float
			endReachDistance = 3.5f,
			endReachDistanceDoor = 1f,
			interactMaxDistance = 5f;

		/// <summary>
		/// Set on map hover while a group leader exists, and reset to Vector3.zero when the hovered
		/// element is exited.
		/// </summary>
		public static Vector3 drawPathOverrideHovered_inRmap = Vector3.zero;

		// ================== CUSTOM FUNCTIONS =============================

		static ReplikaFactoryElement
			lastHovered_RMAP = null,
			lastHovered_RPLAN = null;

		// ------------------------ REFERENCES METHODS -------------------------------
		public ReplikaFactoryAsset GetCurrentFactory()
		{
			return ReplikaFactoryAsset.instance;
		}


		public Sprite GetDestinationSprite()
		{
			return destinationSprite;
		}


		public bool IsSelectedInPlan()
		{
			return ReplikaFactoryPlan3D.instance.lastSelectedElement == this;
		}


		/// <summary>
		/// The base element always reports unlocked; overriding classes can change this.
		/// </summary>
		public virtual bool IsLocked()
		{
			return false;
		}


		// ------------------------ INIT/RESET -------------------------------


		public static void RAZ_GlobalValues()
		{
			hasHackedTranslationTime = false;
			hasLaunchedReboot = false;
			hasLocatedEnemySignatures = false;
		}


		/// <summary>
		/// Reads one row three times: index 0 for the destination sprite, 1 for the plan renderer
		/// and 2 for the map renderer.
		/// </summary>
		public void AutoSetSprite()
		{
			destinationSprite = GetSprite_ByElementType( elementType , 0 );
			planSprite.sprite = GetSprite_ByElementType( elementType , 1 );
			mapSprite.sprite = GetSprite_ByElementType( elementType , 2 );
		}


		public override void Init()
		{
			nomTraduit = MSG.GetWord( elementType.ToString() );
		}


		// ------------------------ VISUALS -------------------------------


		public void CryptSprites()
		{
			// Outside play mode nothing happens, so sprites stay as they are while editing.
			if( !Application.isPlaying ) return;

			if( GetComponent<ReplikaFactoryDestructibleLink>() != null )
				GetComponent<ReplikaFactoryDestructibleLink>().Crypt();
		}


		public void UnCryptSprites()
		{
			// Sprites are restored from the element type before the link undoes its own crypting.
			AutoSetSprite();

			if( GetComponent<ReplikaFactoryDestructibleLink>() != null )
				GetComponent<ReplikaFactoryDestructibleLink>().UnCrypt();
		}


		public void Anm_OnForceFieldDisappeared()
		{
			GetComponent<ReplikaFactoryDestructibleLink>().OnForceFieldDisappeared();
		}


		// ------------------------ ACTIONS  -------------------------------

		public void SelectOnMap()
		{
			// Impassable servers can't be chosen on the map; map hover ignores them too.
			if( elementType == ElementTypes.SERVER_5_IMPASSABLE ) return;

			ReplikaFactoryMap3D.instance.rkFeedback.ShowOnMap( this );

			// A locked related door takes priority as the leader's objective over the element
			// behind it.
			if( ReplikaGuide.groupLeader != null )
			{
				if( cached_relatedRoomDoor != null && cached_relatedRoomDoor.IsLocked() )
					ReplikaGuide.groupLeader.SetObjectif( cached_relatedRoomDoor );
				else
					ReplikaGuide.groupLeader.SetObjectif( this );
			}

			// Refreshes the destination display after the objective may have changed.
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.destinationArray.UpdateDestinationDisplay();
		}


		public void SelectOnPlan()
		{
			// Plan selection is ignored while doors are being unlocked or while the plan or target
			// array doesn't exist yet.
			if( FReplikaFactoryMapPrefab.isUnlockingDoors ) return;
			if( ReplikaFactoryPlan3D.instance == null || FactoryTargetArray.array == null ) return;

			ReplikaFactoryPlan3D.instance.rkFeedback.ShowOnPlan( this );
			ReplikaFactoryPlan3D.instance.lastSelectedElement = this;

			ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.infoDescriptor.Display( this );

			ReplikaFactoryPlan3D.instance.DisplayDarkLayer( false );
			ReplikaFactoryPlan3D.instance.pathDrawer.HidePaths();


			// These two type checks are independent. For an impassable server, the path is drawn
			// between this element and its door's linked terminal, so it needs a
			// ReplikaFactoryDoor component.
			if( elementType == ElementTypes.TERMINAL_MANUAL )
				FactoryTargetArray.array.DrawDoorsPathsFromTerminal( GetComponent<ReplikaFactoryTerminalLink>() );

			if( elementType == ElementTypes.SERVER_5_IMPASSABLE )
				FactoryTargetArray.array.DrawAPathFromB( this , GetComponent<ReplikaFactoryDoor>().linkedTerminal.GetComponent<ReplikaFactoryElement>() );

			// Scrolls only when the element sits on another level than the one shown.
			if( ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.currentFactoryLevel != factoryLevel )
				ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.ScrollPlan( factoryLevel, false );


			ReplikaFactoryPlan3D.instance.rtsCam.Follow( this.transform, true );
			FactoryTargetArray.array.UpdateOutlineDisplay();
		}


		public void TeleportLeaderToThis()
		{
			ReplikaGuide.groupLeader.TeleportToElement( this );
		}


		public static void LocateEnemySignatures()
		{
			ReplikaGuide.LocateAll();
			hasLocatedEnemySignatures = true;
		}


		// FEEDBACK UI
		public override void OnMouseOverRaycast()
		{
			base.OnMouseOverRaycast();

			// Elements of type nothing get no feedback or selection.
			if( elementType == ElementTypes.nothing )
				return;

			//----- MAP
			if( ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.GetContentOverCheck().isOver )
			{
				if( elementType == ElementTypes.SERVER_5_IMPASSABLE )
					return;

				lastHovered_RMAP = this;

				ReplikaFactoryMap3D.instance.rkFeedback.Show( this.transform.position , MSG.GetWord( elementType.ToString() ) );

				if( ReplikaGuide.groupLeader != null )
				{
					// A locked door moves the hover path target to the door's entrance position.
					if( cached_relatedRoomDoor != null && cached_relatedRoomDoor.IsLocked() )
						drawPathOverrideHovered_inRmap = cached_relatedRoomDoor.entrancePos.transform.position;
					else
						drawPathOverrideHovered_inRmap = this.transform.position;
				}
			}

			//----- PLAN
			if( ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.GetContentOverCheck().isOver )
			{
				// Matches SelectOnPlan, so no plan hover happens during door unlocking.
				if( FReplikaFactoryMapPrefab.isUnlockingDoors ) return;

				lastHovered_RPLAN = this;

				ReplikaFactoryPlan3D.instance.rkFeedback.Show( this.transform.position , MSG.GetWord( elementType.ToString() ) );
			}
		}


		public override void OnMouseExitRaycast()
		{
			base.OnMouseExitRaycast();

			//----- MAP
			if( ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.GetContentOverCheck().isOver && lastHovered_RMAP == this )
			{
				Debug.Log( "OnMouseExitRaycast " + gameObject.name );
				// Runs only if this element was the last one hovered on the map. It hides the
				// label, clears the path override and paths, and frees the slot.
				ReplikaFactoryMap3D.instance.rkFeedback.Hide();
				drawPathOverrideHovered_inRmap = Vector3.zero;
				ReplikaFactoryMap3D.instance.pathDrawer.HidePaths();
				lastHovered_RMAP = null;
			}

			//----- PLAN
			if( ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.GetContentOverCheck().isOver && lastHovered_RPLAN == this )
			{
				lastHovered_RPLAN = null;
				
				// A plan element that is still selected keeps its label after the pointer leaves.
				if( !IsSelectedInPlan() )
					ReplikaFactoryPlan3D.instance.rkFeedback.Hide();
				
			}
		}


		public void OnExitProximity( ReplikaGuide _rg )
		{
			ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.OnLwExitProximityFromElement( this );
		}


		// CLICK SELECTION
		public override void OnMouseDownRaycast( bool isDoubleClick , bool isRight , bool isLeft )
		{
			// Map and plan are checked separately, so both selections run if both programs report
			// the pointer over them.
			base.OnMouseDownRaycast( isDoubleClick , isRight , isLeft );

			if( elementType == ElementTypes.nothing )
				return;

			//----- MAP
			if( ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.GetContentOverCheck().isOver )
				SelectOnMap();

			//----- PLAN
			if( ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.GetContentOverCheck().isOver )
				SelectOnPlan();
		}


		public static Sprite GetSprite_ByElementType( ElementTypes _t , int spriteType )
		{
			// Types outside the switch, including nothing, use row 0. The row and spriteType are
			// passed to GameSceneData.GetRKsprite.
			int mapLine = 0; // 0 for default

			switch( _t )
			{
				case ElementTypes.TERMINAL_ACTIVATION: mapLine = 1; break;
				case ElementTypes.TERMINAL_MANUAL: mapLine = 2; break;
				case ElementTypes.TERMINAL_MATERIALIZATION: mapLine = 4; break;
				case ElementTypes.DOORS_CTRL: mapLine = 3; break;
				case ElementTypes.SERVER_WC2: mapLine = 5; break;
				case ElementTypes.DOOR: mapLine = 6; break;
				case ElementTypes.SERVER_SC_MOVE: mapLine = 7; break;
				case ElementTypes.SERVER_WC1: mapLine = 9; break;
				case ElementTypes.DIGITIZATION_PHASE: mapLine = 10; break;
				case ElementTypes.TERMINAL_ENEMIES: mapLine = 13; break;
				case ElementTypes.SERVER_CODE: mapLine = 14; break;
				case ElementTypes.SERVER_5_IMPASSABLE: mapLine = 15; break; //2017 add
				default: break;
			}

			return GameSceneData.GetRKsprite( mapLine , spriteType );
		}
	}
}
