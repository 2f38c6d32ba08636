using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
namespace IFSCL.AbstractWorld
{
/// <summary>
/// Relays mouse input through a rendered map surface: a ray from camMain finds the UV point under
/// the cursor, and that UV is replayed as a viewport point on each inner camera to find and notify
/// the 3D object beneath it.
/// </summary>
public class RTCam_3dRaycaster : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so when more than one instance exists the last one to wake is the one
	/// reachable here.
	/// </summary>
	public static RTCam_3dRaycaster instance = null;

	/// <summary>
	/// Camera that looks at the surface showing the inner views; while it is null, Update does
	/// nothing. OnPupitreUseChanged assigns it.
	/// </summary>
	public Camera camMain = null;

	/// <summary>
	/// Inner cameras whose render output is shown on the surface; each active one is tested in list
	/// order every frame, and later cameras can overwrite lastHit set by earlier ones.
	/// </summary>
	public List<Camera> uiRaycastCams;

	/// <summary>
	/// True only in the frame the left button goes down; read through IsDown.
	/// </summary>
	bool modeDown = false;

	/// <summary>
	/// True only in the frame the left button is released.
	/// </summary>
	bool modeUp = false;

	/// <summary>
	/// Transform under the cursor after the last processed ray; comparing against it decides when
	/// to send OnMouseOverRaycast (first frame on a new object) and OnMouseExitRaycast (leaving
	/// it).
	/// </summary>
	public Transform lastHit = null;

	public LayerMask layer_triggers;

	public LayerMask layer_toursVmap;

	/// <summary>
	/// Cleared on every left-button release.
	/// </summary>
	public static bool isDoubleClick = false;

	/// <summary>
	/// Pointer data for id -1, the left-mouse pointer id used by Unity's standalone input module.
	/// </summary>
	PointerEventData mouseLeft = null;

	/// <summary>
	/// Over-check components of each program's content, fetched lazily the first time their camera
	/// is tested and kept afterwards.
	/// </summary>
	[SerializeField] OverCheck cache_vmapScOverCheck;
	[SerializeField] OverCheck cache_gmapScOverCheck;
	[SerializeField] OverCheck cache_replikaTlsPlanOverCheck;
	[SerializeField] OverCheck cache_replikaTlsMapOverCheck;
	[SerializeField] OverCheck cache_smapOverCheck;
	[SerializeField] OverCheck cache_netControlOverCheck;
	[SerializeField] OverCheck cache_skidControlOverCheck;
	[SerializeField] OverCheck cache_rmapOverCheck;
	[SerializeField] bool isMouseMiddle = false;
	[SerializeField] bool isMouseRight = false;
	[SerializeField] bool isMouseLeft = false;

	[SerializeField] bool hovering = false;
	/// <summary>
	/// When true, the over-check gating is skipped and every active inner camera is raycast whether
	/// or not its content is hovered.
	/// </summary>
	public bool ignoreCache = false;




	public void Start(){
		StartCoroutine(ReInit());
	}



	/// <summary>
	/// A null console clears camMain, which stops input processing; a console without an rtCam logs
	/// an error and camMain still ends up null.
	/// </summary>
	public void OnPupitreUseChanged(Pupitre _p){
		if(_p == null){this.camMain = null;
			return;}

		if(_p.rtCam == null){
			Debug.LogError("no RTCAM found "+this.gameObject.name);
		}
		this.camMain = _p.rtCam;
	}





	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Polls every half second until the scene has finished initialising and the VMap graph has its
	/// collider, then sets cooking options on each listed program's graph collider to None and,
	/// half a second later, to WeldColocatedVertices unless a restart is in progress.
	/// </summary>
	IEnumerator ReInit(){
		while(!GameScene.initEnd || ProgramsF.GetA_SC<PrgVMap>().graph.rawCollider == null){
			yield return new WaitForSeconds(0.5f);
		}
		List<ProgramsF> all = new List<ProgramsF>();
		all.AddRange(ProgramsF.GetActionMultipleByOS<PrgCombat>(OSTarget.SC));
		all.AddMany(new ProgramsF[]{ProgramsF.GetA_SC<PrgVMap>(),ProgramsF.GetA_SC<PrgGMap>(),ProgramsF.GetA_LP<PrgNetHack>(),ProgramsF.GetA_SC<PrgSeaMap>(),ProgramsF.GetA_SC<PrgSkidControl>()});
		foreach (var item in all)
		{
			item.GetGraph().rawCollider.cookingOptions = MeshColliderCookingOptions.None;
		}
		yield return new WaitForSeconds(0.5f);
		if(RAZ.restarting == false){
			foreach (var item in all)
			{
				item.GetGraph().rawCollider.cookingOptions = MeshColliderCookingOptions.WeldColocatedVertices;
			}
		}
	}

	/// <summary>
	/// hovering and isMouseMiddle are cleared every frame, so they hold only what Suite sets during
	/// this frame.
	/// </summary>
	void Update(){
		hovering = false;
		isMouseMiddle = false;
		if(camMain == null){
			return;
		}
		if(StandaloneInputModuleCustom.instance == null){
			Debug.LogWarning("StandaloneInputModuleCustom.instance is Null");return;
		}
		if(Input.GetMouseButtonUp(0)){
			isDoubleClick=false;
			modeDown=false;
			modeUp=true;
			Suite();
			return;
		}
		else if(Input.GetMouseButtonDown(0)){
			modeDown=true;
		}
		else{
			modeDown=false;
		}
		modeUp=false;
		Suite();
	}
	public bool IsDown(){
		return modeDown;
	}

	/// <summary>
	/// Runs once per frame from Update and does all raycasting; it needs modeDown and modeUp
	/// already set for this frame.
	/// </summary>
	void Suite(){
		if(StandaloneInputModuleCustom.instance != null){
			mouseLeft= StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1);
		}
		// Rays are cast only while the UI pointer is over an object whose name contains
		// "RawImageCarte", the surface that shows the inner views.
		if(mouseLeft != null && mouseLeft.pointerEnter != null && mouseLeft.pointerEnter.name.Contains("RawImageCarte")){
			hovering = true;
		}
		if(Input.GetMouseButtonDown(0)){
			isMouseLeft = true;
		}
		if(hovering){
			RaycastHit tmpHit;
			// The outer ray's textureCoord is the UV of the hit on the surface mesh; for example a
			// hit at UV (0.25, 0.75) is reused below as a viewport point a quarter across and
			// three quarters up each inner camera.
			Ray ray = camMain.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out tmpHit, 2500f)){
				Debug.DrawLine(ray.origin, tmpHit.point, Color.cyan, 2f);
				Vector2 screenUV = tmpHit.textureCoord;
				for (int i = 0; i < uiRaycastCams.Count; i++)
				{
					if(uiRaycastCams[i].isActiveAndEnabled){
						// Each inner camera is matched by name ("RTCam_" plus a camera type); if
						// its program content reports isOver false, the camera is skipped with
						// continue, so only the hovered view receives events.
						if(ignoreCache == false){
							if(uiRaycastCams[i].name == "RTCam_"+RtsCameraType.VMap.ToString()){
								if(cache_vmapScOverCheck == null){
									cache_vmapScOverCheck = ProgramsF.GetA_SC<PrgVMap>().graph.GetContentOverCheck();
									if(cache_vmapScOverCheck == null){
										Debug.LogError("cache_vmapScOverCheck STILL NULL");}
								}
								if(cache_vmapScOverCheck.isOver==false){continue;}
							}
							if(uiRaycastCams[i].name == "RTCam_"+RtsCameraType.ReplikaFactoryMap.ToString()){
								if(cache_rmapOverCheck == null){
									cache_rmapOverCheck = ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.GetContentOverCheck();
									if(cache_rmapOverCheck == null){
										Debug.LogError("cache_rmapOverCheck STILL NULL");}
								}
								if(cache_rmapOverCheck.isOver==false){continue;}
							}
							if(uiRaycastCams[i].name == "RTCam_"+RtsCameraType.GMap.ToString()){
								if(cache_gmapScOverCheck == null){
									cache_gmapScOverCheck = ProgramsF.GetA_SC<PrgGMap>().graph.GetContentOverCheck();
								}
								if(cache_gmapScOverCheck.isOver==false){continue;}
							}
							if(uiRaycastCams[i].name == "RTCam_"+RtsCameraType.NetHack.ToString()){
								if(cache_netControlOverCheck == null){
									cache_netControlOverCheck = ProgramsF.GetA_LP<PrgNetHack>().graph.GetContentOverCheck();
								}
								if(cache_netControlOverCheck.isOver==false){continue;}
							}
							if(uiRaycastCams[i].name == "RTCam_"+RtsCameraType.ReplikaFactoryMap.ToString()){
								if(cache_replikaTlsMapOverCheck == null){
									cache_replikaTlsMapOverCheck = ProgramsF.GetA_SC<PrgReplikaFactoryMap>().graph.GetContentOverCheck();
								}
								if(cache_replikaTlsMapOverCheck.isOver==false){continue;}
							}
							if(uiRaycastCams[i].name == "RTCam_"+RtsCameraType.ReplikaFactoryPlan.ToString()){
								if(cache_replikaTlsPlanOverCheck == null){
									cache_replikaTlsPlanOverCheck = ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.GetContentOverCheck();
								}
								if(cache_replikaTlsPlanOverCheck.isOver==false){continue;}
							}
							if(uiRaycastCams[i].name == "RTCam_"+RtsCameraType.SMap.ToString()){
								if(cache_smapOverCheck == null){
									cache_smapOverCheck = ProgramsF.GetA_SC<PrgSeaMap>().graph.GetContentOverCheck();}
								if(cache_smapOverCheck.isOver==false){continue;}
								// The sea map is told about the hover position before its own
								// inner raycast runs.
								ProgramsF.GetA_SC<PrgSeaMap>().graph.OnRawOver(screenUV, ray.origin);
							}
							if(uiRaycastCams[i].name == "RTCam_SkidControl"){
								if(cache_skidControlOverCheck == null){
									cache_skidControlOverCheck = ProgramsF.GetA_SC<PrgSkidControl>().graph.GetContentOverCheck();
								}
								if(cache_skidControlOverCheck.isOver==false){continue;}
							}
							if(uiRaycastCams[i].name == "RTCam_CombatCARDS"){
								// The combat cards camera looks up its over-check through its
								// parent CombatScene each time rather than caching it.
								if(uiRaycastCams[i].GetComponentInParent<CombatScene>().actionCombat.graph.GetContentOverCheck().isOver==false){continue;}
							}
						}

						// From here the ray comes from the inner camera, through the same UV used
						// as a viewport point.
						ray = uiRaycastCams[i].ViewportPointToRay(screenUV);
						Debug.DrawRay(ray.origin, ray.direction * 2500f, Color.grey, 1f);
						// Middle-click on the VMap moves a debug marker 0.5 units above the hit
						// point and ends Suite for this frame; the sphere cast, radius 5 from 10
						// units above the hit and 30 units down on the territoireVmap layer, only
						// draws debug shapes.
						if(isMouseMiddle && cache_vmapScOverCheck != null && cache_vmapScOverCheck.isOver && Physics.Raycast(ray, out tmpHit, 3500f) && tmpHit.transform.GetComponent<Collider>() != null){
							Vector3 tmp1 = tmpHit.point + Vector3.up*10;
							Vector3 tmp2 = tmpHit.point + Vector3.up*10 + Vector3.down*30;
							RaycastHit tmpHit2;
							if(Physics.SphereCast(tmp1, 5f, Vector3.down, out tmpHit2, 30f, LayerMask.GetMask("territoireVmap"))){
								DebugExtension.DebugWireSphere(tmpHit2.point, Color.green, 5f, 2f, false);}
							else{
								DebugExtension.DebugCapsule(tmp1, tmp2, Color.red, 5f, 2f, false);
							}
							GameScene.Instance.vmapDbgTarget.SetActive(true);
							GameScene.Instance.vmapDbgTarget.transform.parent = ProgramsF.GetA_SC<PrgVMap>().displayedTerritoire.transform;
							GameScene.Instance.vmapDbgTarget.transform.position = tmpHit.point + Vector3.up * 0.5f;
							return;
						}
						else if(isMouseMiddle && cache_rmapOverCheck != null && cache_rmapOverCheck.isOver && Physics.Raycast(ray, out tmpHit, 3500f) && tmpHit.transform.GetComponent<Collider>() != null){
							Vector3 tmp1 = tmpHit.point + Vector3.up*10;
							Vector3 tmp2 = tmpHit.point + Vector3.up*10 + Vector3.down*30;
							RaycastHit tmpHit2;
							if(Physics.SphereCast(tmp1, 5f, Vector3.down, out tmpHit2, 30f)){
								DebugExtension.DebugWireSphere(tmpHit2.point, Color.green, 5f, 2f, false);}
							else{
								DebugExtension.DebugCapsule(tmp1, tmp2, Color.red, 5f, 2f, false);
							}
							GameScene.Instance.rmapDbgTarget.SetActive(true);
							GameScene.Instance.rmapDbgTarget.transform.parent = ReplikaFactoryAsset.instance.transform;
							GameScene.Instance.rmapDbgTarget.transform.position = tmpHit.point + Vector3.up * 0.5f;
							GameScene.Instance.rmapDbgTarget.GetComponent<ReplikaFactoryElement>().factoryLevel = ReplikaGuide.groupLeader.factoryLevel;
							return;
						}
						else if(cache_vmapScOverCheck != null && cache_vmapScOverCheck.isOver && Physics.Raycast(ray, out tmpHit, 2500f, layer_toursVmap)){
							Debug.DrawRay(ray.origin, ray.direction * 2500f, Color.red, 1f);
							if(modeDown){
								tmpHit.transform.GetComponent<Tour>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
							}
							else if(modeUp){
								tmpHit.transform.GetComponent<Tour>().OnMouseUpRaycast();
							}
							if(lastHit != tmpHit.transform){
								tmpHit.transform.GetComponent<Tour>().OnMouseOverRaycast();
							}
							MouseExitCheck(tmpHit, false);
							lastHit = tmpHit.transform;
						}
						else if(Physics.Raycast(ray, out tmpHit, 2500f, layer_triggers)){
							if(tmpHit.transform.GetComponent<TriggerCollider>() != null){
								Debug.DrawRay(ray.origin, ray.direction * 2500f, Color.green, 1f);
								if(modeDown){
									tmpHit.transform.GetComponent<TriggerCollider>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
								}
								else if(modeUp){
									tmpHit.transform.GetComponent<TriggerCollider>().OnMouseUpRaycast();
								}
								if(lastHit != tmpHit.transform){
									tmpHit.transform.GetComponent<TriggerCollider>().OnMouseOverRaycast();
								}
							}
							if(modeDown && tmpHit.transform.GetComponent<PhoneGuide>() != null){
								tmpHit.transform.GetComponent<PhoneGuide>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
							}
							MouseExitCheck(tmpHit, false);
							lastHit = tmpHit.transform;
						}		
						else if((cache_replikaTlsMapOverCheck != null && cache_replikaTlsMapOverCheck.isOver) || (cache_replikaTlsPlanOverCheck != null && cache_replikaTlsPlanOverCheck.isOver)){
							if(Physics.Raycast(ray, out tmpHit, 1000f)){
								if(tmpHit.transform.GetComponent<ReplikaFactoryElement>() != null){
									Debug.DrawLine(ray.origin, tmpHit.point, Color.green, 1f);
									if(modeDown){
										tmpHit.transform.GetComponent<ReplikaFactoryElement>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
									}
									else if(modeUp){
										tmpHit.transform.GetComponent<ReplikaFactoryElement>().OnMouseUpRaycast();
									}
									if(lastHit != tmpHit.transform){
										tmpHit.transform.GetComponent<ReplikaFactoryElement>().OnMouseOverRaycast();
									}
								}
								MouseExitCheck(tmpHit, false);
								lastHit = tmpHit.transform;
							}
							else{
								Debug.DrawRay(ray.origin, ray.direction * 1000f, Color.red, 1f);
							}
						}
						else if(Physics.Raycast(ray, out tmpHit, 2500f)){
							if(tmpHit.transform.GetComponent<TriggerCollider>() != null){
								Debug.DrawLine(ray.origin, tmpHit.point, Color.green, 1f);
								if(modeDown){
									tmpHit.transform.GetComponent<TriggerCollider>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
								}
								else if(modeUp){
									tmpHit.transform.GetComponent<TriggerCollider>().OnMouseUpRaycast();
								}
								if(lastHit != tmpHit.transform){
									tmpHit.transform.GetComponent<TriggerCollider>().OnMouseOverRaycast();
								}
							}
							else if(tmpHit.transform.GetComponent<LyokoElement>() != null){
								Debug.DrawLine(ray.origin, tmpHit.point, Color.yellow, 1f);
								if(modeDown){
									tmpHit.transform.GetComponent<LyokoElement>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
								}
								else if(modeUp){
									tmpHit.transform.GetComponent<LyokoElement>().OnMouseUpRaycast();
								}
								if(lastHit != tmpHit.transform){
									tmpHit.transform.GetComponent<LyokoElement>().OnMouseOverRaycast();
								}
							}
							else if(tmpHit.transform.GetComponent<UI3D_Element>() != null){
								Debug.DrawLine(ray.origin, tmpHit.point, Color.green, 1f);
								if(modeDown){
									tmpHit.transform.GetComponent<UI3D_Element>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
								}
								else if(modeUp){
									tmpHit.transform.GetComponent<UI3D_Element>().OnMouseUpRaycast();
								}
								if(lastHit != tmpHit.transform){
									tmpHit.transform.GetComponent<UI3D_Element>().OnMouseOverRaycast();
								}
							}
							else if(tmpHit.transform.GetComponentInParent<UI3D_Element>() != null){
								Debug.DrawLine(ray.origin, tmpHit.point, Color.green, 1f);
								if(modeDown){
									tmpHit.transform.GetComponentInParent<UI3D_Element>().OnMouseDownRaycast(isDoubleClick, isMouseRight, isMouseLeft);
								}
								else if(modeUp){
									tmpHit.transform.GetComponentInParent<UI3D_Element>().OnMouseUpRaycast();
								}
								if(lastHit != tmpHit.transform){
									tmpHit.transform.GetComponentInParent<UI3D_Element>().OnMouseOverRaycast();
								}
							}
							else{
								Debug.DrawLine(ray.origin, tmpHit.point, Color.grey, 1f);
							}
							MouseExitCheck(tmpHit, false);
							lastHit = tmpHit.transform;
						}
						else{
							Debug.DrawRay(ray.origin, ray.direction * 2500f, Color.grey, 1f);
							// A miss sends exit to the previous object and clears lastHit; for the
							// sea map camera OnRawHit then runs, and lastHit is set from the
							// missed hit, whose transform is null.
							MouseExitCheck(tmpHit, true);
							if(uiRaycastCams[i].name.ToLower().Contains("rtcam_smap")){
								ProgramsF.GetA_SC<PrgSeaMap>().graph.OnRawHit(modeDown, ray.origin);
								lastHit = tmpHit.transform;
							}
						}
					}
				}
			}
			else{
				// The outer ray missed the surface entirely, so the previous object gets its exit
				// and lastHit is cleared.
				Debug.DrawRay(ray.origin, ray.direction * 2000f, Color.grey, 1f);
				MouseExitCheck(tmpHit, true);
			}
		}

	}



	/// <summary>
	/// Sends OnMouseExitRaycast to lastHit when the new hit is a different transform or nothing;
	/// kill true clears lastHit afterwards, while the other callers overwrite it themselves.
	/// </summary>
	void MouseExitCheck(RaycastHit hit, bool kill){
		if(lastHit != null){
			if(hit.transform == null || lastHit != hit.transform){
				bool goOK = true;
				if(hit.transform != null){
					// Moving between a tower and its own long-distance trigger, in either
					// direction, does not count as leaving, so the tower gets no exit event; the
					// second check covers the reverse direction.
					if(lastHit.GetComponent<Tour>() != null && lastHit.GetComponent<Tour>().longDistanceTrigger.GetComponent<TriggerCollider>().transform == hit.transform){
						goOK = false;
					}
					if(hit.transform.gameObject.GetComponent<Tour>() != null && hit.transform.gameObject.GetComponent<Tour>().longDistanceTrigger.GetComponent<TriggerCollider>().transform == lastHit.transform){
						goOK = false;
					}
				}
				if(goOK){
					// A ReplikaFactoryElement receives only its own exit and returns early; other
					// objects can receive exits for several component types in turn.
					if(lastHit.GetComponent<ReplikaFactoryElement>() != null){
						lastHit.GetComponent<ReplikaFactoryElement>().OnMouseExitRaycast();
						if(kill){lastHit = null;}
						return;
					}
					else if(lastHit.GetComponent<LyokoElement>() != null){
						lastHit.GetComponent<LyokoElement>().OnMouseExitRaycast();
					}
					if(lastHit.GetComponent<TriggerCollider>() != null){
						lastHit.GetComponent<TriggerCollider>().OnMouseExitRaycast();
					}
					if(lastHit.GetComponent<UI3D_Element>() != null){
						lastHit.GetComponent<UI3D_Element>().OnMouseExitRaycast();
					}
					if(lastHit.GetComponentInParent<UI3D_Element>() != null){
						lastHit.GetComponentInParent<UI3D_Element>().OnMouseExitRaycast();
					}
					if(kill){lastHit = null;}
				}
			}
		}
	}
}
}
