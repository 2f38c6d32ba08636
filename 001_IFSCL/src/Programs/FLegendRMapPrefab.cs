/*
 * Fills a scrollable legend with one row per factory element type and shows or hides a reference
 * object. Each Create method fetches an object from GameSceneData with a string key, instantiates
 * it, passes the ElementTypes value to a method on the copy's LegendFactoryElementBloc component,
 * attaches the copy under contentToScroll and resets its local scale to one. prefabRef is hidden
 * in Start, and the remaining methods only switch it on or off with SetActive.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL;

namespace IFSCL.Programs
{
    /// <summary>
    /// Can display a list of factory view legends
    ///Eg. Aerial Path, Sea Path, error on element x, etc.
    /// </summary>
    public class FLegendRMapPrefab : FContentPrefab
    {
        /// <summary>
        /// Parent of every row created here; rows appear in the order their Create methods are
        /// called.
        /// </summary>
        public Transform contentToScroll;
        public Scrollbar scrollbar;

        /// <summary>
        /// Start deactivates this object, so it begins hidden whatever its state in the scene.
        /// </summary>
        public GameObject prefabRef;
        public void Start()
        {
            prefabRef.SetActive(false);
        }

        /// <summary>
        /// HidePrefabReference, ClosePrefabRef, DisablePrefabRef and DeactivatePrefabRef do the
        /// same as this method; ShowPrefabRef, OpenPrefabRef, EnablePrefabRef and ActivatePrefabRef
        /// set prefabRef active instead, and any of them fails if prefabRef is unassigned.
        /// </summary>
        public void HidePrefabRef()
        {
            prefabRef.SetActive(false);
        }

        public void HidePrefabReference()
        {
            prefabRef.SetActive(false);
        }

        public void CreateMissingNameLegendBloc(ElementTypes _t)
        {
            // If the lookup result is not a GameObject, the as cast gives null and Instantiate
            // fails before any row is added.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_42("- missingName -") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_13(_t);
            // Passing true keeps the copy's world position, rotation and scale, so Unity rewrites
            // its local values relative to the parent; under a parent scaled by 0.5 the row would
            // get a local scale of 2 until the next line sets it back to one.
            bloc.transform.SetParent(contentToScroll, true);
            bloc.transform.localScale = Vector3.one;
        }

        public void ClosePrefabRef()
        {
            prefabRef.SetActive(false);
        }

        public void CreateSeaVehicleLegendBloc(ElementTypes _t)
        {
            // Same steps as CreateMissingNameLegendBloc, with a different lookup method and a
            // different setup method on the component.
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22("_keepSeaVehicle ") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_42(_t);
            bloc.transform.SetParent(contentToScroll, true);
            bloc.transform.localScale = Vector3.one;
        }

        public void CreateSectorLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("S_") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_4(_t);
            bloc.transform.SetParent(contentToScroll, true);
            bloc.transform.localScale = Vector3.one;
        }

        public void ShowPrefabRef()
        {
            prefabRef.SetActive(true);
        }

        public void CreateCameraLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("DisableCurrentController_vCam") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_0(_t);
            // Passing false keeps the prefab's local position and rotation relative to
            // contentToScroll, so the scale reset below only matters if the prefab's own scale
            // differs from one.
            bloc.transform.SetParent(contentToScroll, false);
            bloc.transform.localScale = Vector3.one;
        }

        public void OpenPrefabRef()
        {
            prefabRef.SetActive(true);
        }

        public void DisablePrefabRef()
        {
            prefabRef.SetActive(false);
        }

        public void EnablePrefabRef()
        {
            prefabRef.SetActive(true);
        }

        public void DeactivatePrefabRef()
        {
            prefabRef.SetActive(false);
        }

        public void CreateCancelLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("annuler effacement") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_13(_t);
            bloc.transform.SetParent(contentToScroll, true);
            bloc.transform.localScale = Vector3.one;
        }

        public void CreateSlashLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("/") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_41(_t);
            bloc.transform.SetParent(contentToScroll, true);
            bloc.transform.localScale = Vector3.one;
        }

        public void ActivatePrefabRef()
        {
            prefabRef.SetActive(true);
        }

        public void CreateErrorLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_82("error on ") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_36(_t);
            bloc.transform.SetParent(contentToScroll, true);
            bloc.transform.localScale = Vector3.one;
        }

        public void CreateLegendBloc(ElementTypes _t)
        {
            // Uses the named SetValues setup and attaches with false, like CreateCameraLegendBloc
            // and CreateTunnelLegendBloc.
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("LegendFactoryElementBlocPrefab") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().SetValues(_t);
            bloc.transform.SetParent(contentToScroll, false);
            bloc.transform.localScale = Vector3.one;
        }

        public void CreateTunnelLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_22("cannot find tunnel for skid") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_24(_t);
            bloc.transform.SetParent(contentToScroll, false);
            bloc.transform.localScale = Vector3.one;
        }

        public void CreateNumberedLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_37("{0:000}") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_21(_t);
            bloc.transform.SetParent(contentToScroll, true);
            bloc.transform.localScale = Vector3.one;
        }

        public void CreateDiaryLegendBloc(ElementTypes _t)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.__BB_OBFUSCATOR_28("diarykawa") as GameObject);
            bloc.GetComponent<LegendFactoryElementBloc>().__BB_OBFUSCATOR_39(_t);
            bloc.transform.SetParent(contentToScroll, true);
            // As in every Create method, the scale is set after parenting, because a SetParent
            // call with true would overwrite a local scale set before it.
            bloc.transform.localScale = Vector3.one;
        }
    }
}
