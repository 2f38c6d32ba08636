/*
 * Adds rows to a scrollable legend: each method fetches an object from GameSceneData by a string
 * key, instantiates it, hands its two strings to the copy's LegendBloc component and attaches the
 * copy under contentToScroll.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL;

namespace IFSCL.Programs
{
    public partial class FLegendPrefab : FContentPrefab
    {
        public Transform contentToScroll;
        public Scrollbar scrollbar;

        public void CreateLegendBloc(string _linkName, string _linkValue)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("LegendBlocPrefab") as GameObject);
            bloc.GetComponent<LegendBloc>().SetValues(_linkName, _linkValue);
            // SetParent with no second argument keeps the copy's world position, and rows stack
            // under contentToScroll in call order.
            bloc.transform.SetParent(contentToScroll);
        }

        public void CreateOverheadLegendBloc(string a, string b)
        {
            GameObject bloc = GameObject.Instantiate(GameSceneData.ResourcesLoadReplacement("Engine.OverheadInMilliseconds") as GameObject);
            bloc.GetComponent<LegendBloc>().SetValues(a, b);
            bloc.transform.SetParent(contentToScroll);
        }

    }
}
