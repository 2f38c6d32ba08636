using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    /// <summary>
    /// One hour slot of the agenda; its children are the activities and time markers placed in it.
    /// </summary>
    public class AgendaUnitSlot : MonoBehaviour
    {
        public UnityEngine.UI.Image overflow, bg, hourBar;
        public bool logChild;
        public static bool canSeeTrueXanaSlot;
        public UnityEngine.UI.Image xanaRedLine;
        /// <summary>
        /// Counts every child transform except ones named overflow, icon or plusSign and any whose
        /// name contains UnitSlot; the slot's own transform is returned by GetComponentsInChildren,
        /// so that name filter keeps it out. Above eight counted children the overflow marker
        /// shows. Attack markers only colour the slot in Custom mode, and red from a current attack
        /// or reattack outranks the possible-attack shade. Overflow copies the final background
        /// colour.
        /// </summary>
        public void UpdateOverflowAndColor() { int num = 0; bool flag = false; bool flag2 = false; bool flag3 = false; bool flag4 = (VarG.gameMode == GameMode.Custom); foreach (Transform transform in GetComponentsInChildren<Transform>()) { AgendaTimeMarker agendaTimeMarker; if (transform.name != "overflow" && !transform.name.Contains("UnitSlot") && transform.name != "icon" && transform.name != "plusSign") { if (logChild) { Debug.Log("LOGCHILD: " + transform.name); } num++; } agendaTimeMarker = transform.GetComponent<AgendaTimeMarker>(); if (!flag2 && agendaTimeMarker != null && flag4) { switch (agendaTimeMarker.markerType) { case AgendaTimeMarkerType.xanaCanReattack: case AgendaTimeMarkerType.xanaIsAttacking: flag2 = true; break; case AgendaTimeMarkerType.xanaPossibleAttack: case AgendaTimeMarkerType.xanaPossibleReattack: flag3 = true; break; } } if (transform.name.Contains("activity") && transform.name != AgendaActivityUnit.noneName) { flag = true; } } overflow.gameObject.SetActive(num > 8); if (!ColorParameterList.instance) { ColorParameterList.PRE_LOAD(); } if (flag2) { bg.color = ColorParameterList.instance.agendaUnitSlot_red; xanaRedLine.gameObject.SetActive(true); } else if (flag3) { bg.color = (canSeeTrueXanaSlot ? ColorParameterList.instance.agendaUnitSlot_redDarker : ColorParameterList.instance.agendaUnitSlot_red); xanaRedLine.gameObject.SetActive(true); } else { bg.color = (flag ? ColorParameterList.instance.agendaUnitSlot_brown : ColorParameterList.instance.agendaUnitSlot_blue); xanaRedLine.gameObject.SetActive(false); } overflow.color = bg.color; }
        /// <summary>
        /// Rebuilds this slot's layout at once instead of waiting for the next layout pass.
        /// </summary>
        public void ForceRebuildLayoutImmediate() { LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>()); }
    }
}
