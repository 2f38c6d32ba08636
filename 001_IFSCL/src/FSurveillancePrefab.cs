/*
 * Extends FContentPrefab with an Animator and highlight images for other code to drive.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Programs;

namespace IFSCL
{
public class FSurveillancePrefab : FContentPrefab
{
	public Animator anim;
	public Image[] camHighlights;
}

}
