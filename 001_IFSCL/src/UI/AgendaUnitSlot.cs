using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class AgendaUnitSlot : MonoBehaviour
    {
        /// <summary>
        /// Overflow indicator, slot background and hour bar; the overflow indicator is tinted to
        /// match the background.
        /// </summary>
        public UnityEngine.UI.Image overflow, bg, hourBar;
        /// <summary>
        /// When set, each child counted toward overflow has its name logged.
        /// </summary>
        public bool logChild;
        /// <summary>
        /// Shared by every slot: when true, possible attacks get a darker red than current ones,
        /// otherwise both use the same red.
        /// </summary>
        public static bool canSeeTrueXanaSlot;
        public UnityEngine.UI.Image xanaRedLine;
        /// <summary>
        /// Counts children except overflow, icon, plusSign and names containing UnitSlot, so nine
        /// counted children show the overflow marker. In Custom mode, markers set the colour: a
        /// current attack beats a possible one, then activity (brown) beats none (blue). The red
        /// line shows only for attacks.
        /// </summary>
        public void UpdateOverflowAndColor() { int countedChildren = 0; bool hasActivity = false; bool currentAttack = false; bool possibleAttack = false; bool isCustomMode = (VarG.gameMode == GameMode.Custom); foreach (Transform child in GetComponentsInChildren<Transform>()) { AgendaTimeMarker agendaTimeMarker; if (child.name != "overflow" && !child.name.Contains("UnitSlot") && child.name != "icon" && child.name != "plusSign") { if (logChild) { Debug.Log("LOGCHILD: " + child.name); } countedChildren++; } agendaTimeMarker = child.GetComponent<AgendaTimeMarker>(); if (!currentAttack && agendaTimeMarker != null && isCustomMode) { switch (agendaTimeMarker.markerType) { case AgendaTimeMarkerType.xanaCanReattack: case AgendaTimeMarkerType.xanaIsAttacking: currentAttack = true; break; case AgendaTimeMarkerType.xanaPossibleAttack: case AgendaTimeMarkerType.xanaPossibleReattack: possibleAttack = true; break; } } if (child.name.Contains("activity") && child.name != AgendaActivityUnit.noneName) { hasActivity = true; } } overflow.gameObject.SetActive(countedChildren > 8); if (!ColorParameterList.instance) { ColorParameterList.PRE_LOAD(); } if (currentAttack) { bg.color = ColorParameterList.instance.agendaUnitSlot_red; xanaRedLine.gameObject.SetActive(true); } else if (possibleAttack) { bg.color = (canSeeTrueXanaSlot ? ColorParameterList.instance.agendaUnitSlot_redDarker : ColorParameterList.instance.agendaUnitSlot_red); xanaRedLine.gameObject.SetActive(true); } else { bg.color = (hasActivity ? ColorParameterList.instance.agendaUnitSlot_brown : ColorParameterList.instance.agendaUnitSlot_blue); xanaRedLine.gameObject.SetActive(false); } overflow.color = bg.color; }
        /// <summary>
        /// Rebuilds this slot's layout at once instead of waiting for the next layout pass.
        /// </summary>
        public void ForceRebuildLayoutImmediate() { LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>()); }
    }
}
