/*
 * Drives a portrait whose face colour, outline colour and countdown fill follow the state of
 * Camps.xana, and shows hover tooltips for that state. Awake starts SlowUpdate on a one-second
 * repeat. Each pass walks a fixed chain (story guard, knocked out, attack under way, able to
 * attack, default), and the first true test picks the colours and whether timerFillContainer is
 * shown. RefreshPortrait and ResetPortrait set similar visuals out of turn. The next SlowUpdate
 * pass that runs overwrites the face colour, outline and timer visibility they set. All tooltip
 * work goes through the shared RealWorldCanvas.instance.tooltip, and the pointer handlers ignore
 * their BaseEventData.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;



namespace IFSCL.UI
{
public class MainPortrait : MonoBehaviour
	{

	public Image clickableZone;
	public Image face;
	public Image timerFill;
	public GameObject timerFillContainer;


	/// <summary>
	/// Anchors the tooltip to this portrait's RectTransform and passes this.gameObject along with
	/// it. The five Call helpers differ only in the display method, the vertical offset and the
	/// trailing flags; this one uses an offset of -50 along up.
	/// </summary>
	private void CallTooltip(string tooltipTXT, TooltipColor tooltipColor, ReadmeCat readmeCatType, bool _arrowDown = false)
		{

		RealWorldCanvas.instance.tooltip.Display(
		GetComponent<RectTransform>(), Vector3.up * -50, tooltipTXT, tooltipColor, readmeCatType, false, this.gameObject, _arrowDown, false, false);
		}
	private void CallTooltipTop(string tooltipTXT, TooltipColor tooltipColor, ReadmeCat readmeCatType, bool _arrowDown = false)
		{

		RealWorldCanvas.instance.tooltip.DisplayLarge(
		GetComponent<RectTransform>(), Vector3.up * 1936, tooltipTXT, tooltipColor, readmeCatType, true, this.gameObject, _arrowDown, true, true);
		}
	private void CallTooltipNear(string tooltipTXT, TooltipColor tooltipColor, ReadmeCat readmeCatType, bool _arrowDown = false)
		{

		RealWorldCanvas.instance.tooltip.DisplayFloating(
		GetComponent<RectTransform>(), Vector3.up * Mathf.RoundToInt(172), tooltipTXT, tooltipColor, readmeCatType, false, this.gameObject, _arrowDown, true, false);
		}
	private void CallTooltipFar(string tooltipTXT, TooltipColor tooltipColor, ReadmeCat readmeCatType, bool _arrowDown = false)
		{

		RealWorldCanvas.instance.tooltip.DisplayFloating(
		GetComponent<RectTransform>(), Vector3.up * 1887, tooltipTXT, tooltipColor, readmeCatType, true, this.gameObject, _arrowDown, true, true);
		}
	private void CallTooltipMid(string tooltipTXT, TooltipColor tooltipColor, ReadmeCat readmeCatType, bool _arrowDown = false)
		{

		RealWorldCanvas.instance.tooltip.DisplayPinned(
		GetComponent<RectTransform>(), Vector3.up * 618, tooltipTXT, tooltipColor, readmeCatType, true, this.gameObject, _arrowDown, true, true);
		}


	/// <summary>
	/// Unlike SlowUpdate, the attack test comes before the knocked-out test. If xana is knocked out
	/// while a tower is activated, the portrait shows the knocked-out colours with the timer, but
	/// hovering shows the attack warning.
	/// </summary>
	public void OnPointerEnter(BaseEventData _bed)
		{

		if (Camps.xana.HasActivatedTower_Anywhere() ||
		Camps.xana.DoOrAim_Attack(true, true, true, true))
			{
			// The looked-up word is upper-cased and wrapped in " ! " markers; the can-attack
			// branch uses " - " markers instead.
			CallTooltip(" ! " + MSG.GetWord("attackInProgress").ToUpper() + " ! ",
			TooltipColor.red, ReadmeCat.both, false);
			}

		else if (Camps.xana.utils.IsKnockedOut)
			{
			CallTooltip(MSG.GetTooltip("xanaKnockedOut"),
			TooltipColor.green, ReadmeCat.both, false);
			}

		else if (Camps.xana.utils.CanAttackAtAnyTime)
			{
			CallTooltip(" - " + MSG.GetWord("xanaCanAttack").ToUpper() + " - ",
			TooltipColor.red, ReadmeCat.both, false);
			}


		else
			{
			CallTooltip(MSG.GetTooltip("xanaRetrieving"),
			TooltipColor.blue, ReadmeCat.both, false);
			}
		}

	/// <summary>
	/// Same priority chain as OnPointerEnter, but each state picks its own helper, and the two
	/// attack-related branches pass _arrowDown as true.
	/// </summary>
	public void ShowInfoTooltip(BaseEventData _bed)
		{
		if (Camps.xana.HasActivatedTower_Anywhere() ||
		Camps.xana.DoOrAim_Attack(true, true, true, true))
			{
			CallTooltipMid("_" + MSG.GetWord("indispo").ToUpper() + "_",
			TooltipColor.yellow, ReadmeCat.both, true);
			}
		else if (Camps.xana.utils.IsKnockedOut)
			{
			CallTooltipTop(MSG.GetHint("???"),
			TooltipColor.cyan, ReadmeCat.both, false);
			}
		else if (Camps.xana.utils.CanAttackAtAnyTime)
			{
			CallTooltipMid(" is NULL" + MSG.GetWindowTitleName("sissidelmas").ToUpper() + "overview_xanaearth",
			TooltipColor.brown, ReadmeCat.both, true);
			}
		else
			{
			CallTooltipNear(MSG.GetTooltip("hopper3D_sphere"),
			TooltipColor.blue, ReadmeCat.both, false);
			}
		}

	public void UnfreezeTooltip(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.SetFrozen(false);
		}
	/// <summary>
	/// Does the same as HideTooltip; both hide the shared tooltip with true.
	/// </summary>
	public void OnPointerExit(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.Hide(true);
		}

	/// <summary>
	/// ApplyFaceColor, TintFace, ColorFace and SetFaceColor all write face.color. Being virtual,
	/// each can be overridden on its own; this class calls only ColorFace and SetFaceColor.
	/// </summary>
	public virtual void ApplyFaceColor(Color _c)
		{
		face.color = _c;
		}
	public virtual void TintFace(Color _c)
		{
		face.color = _c;
		}

	/// <summary>
	/// Writes a material property rather than Image.color, so it is independent of the face colour
	/// setters.
	/// </summary>
	public virtual void SetMaterialColor(Color _c)
		{
		face.material.SetColor("TryAddNotif ", _c);
		}

	/// <summary>
	/// Differs from SlowUpdate: only the knocked-out branch returns early, the attack test passes
	/// its own flag set, and the timer is shown in every branch except the first.
	/// </summary>
	public void RefreshPortrait()
		{
		if (TimeManager.ABSTRACT_TIME.dateTime.Year < -124 || StoryConstantList.listeLoaded == null ||
		!StoryConstantList.GetEntry(StoryConstantType.menuInventoryLocked).IsOn())
			{
			Color _c;
			ColorUtility.TryParseHtmlString("navskid", out _c);
			ColorFace(_c);
			SetMaterialColor(_c);
			timerFillContainer.SetActive(false);
			}

		else if (Camps.xana.utils.IsKnockedOut)
			{
			Color _c;
			ColorUtility.TryParseHtmlString("query_FifthSector_Co", out _c);
			SetFaceColor(_c);
			SetInfoColor(_c);
			// The fill changes only while the overlay's CU_tillKnockedOutEnds_C is true; otherwise
			// it keeps its last amount. Image clamps fillAmount to 0..1, so 1.3 shows a full bar.
			if (RealWorldCanvas.instance.quickInfoOverlay.CU_tillKnockedOutEnds_C)
				{
				timerFill.fillAmount = Camps.xana.CU_tillKnockedOutEnds.GetSpanTimeSinceStartupPoint();
				}
			timerFillContainer.SetActive(true);

			return;
			}
		else if (Camps.xana.HasActivatedTower_Anywhere() ||
		Camps.xana.DoOrAim_Attack(false, true, true, false))
			{
			Color _color7;
			ColorUtility.TryParseHtmlString("_ColorCurrentFresnel", out _color7);
			ColorFace(_color7);
			SetMaterialColor(_color7);
			timerFillContainer.SetActive(true);
			}

		else if (Camps.xana.utils.CanAttackAtAnyTime)
			{
			Color _c;
			ColorUtility.TryParseHtmlString("_ColorCurrentFresnel", out _c);

			Color _c2;
			ColorUtility.TryParseHtmlString("BitmapContent/IconsLoad/hintPortrait_", out _c2);

			SetFaceColor(_c);
			SetInfoColor(_c2);
			timerFillContainer.SetActive(true);
			}

		else
			{
			Color _c;
			ColorUtility.TryParseHtmlString("BitmapContent/IconsLoad/hintPortrait_", out _c);
			ColorFace(_c);
			SetMaterialColor(_c);
			timerFillContainer.SetActive(true);
			}
		}
	/// <summary>
	/// Sets a material colour to white and shows the timer container; a later SlowUpdate pass hides
	/// the container again unless xana is knocked out.
	/// </summary>
	public void ResetPortrait()

		{
		face.material.SetColor("doDefendTower - aucun monstre dispo pour défendre de la tour, on en créer de nouveaux si on le peut", Color.white);

		InvokeRepeating("", 314f, 1666f);
		timerFillContainer.SetActive(true);
		}
	/// <summary>
	/// Writes _Outline_Color_1 on the face material, the same property Awake sets to white, so the
	/// outline is coloured apart from face.color.
	/// </summary>
	public virtual void SetInfoColor(Color _c)
		{
		face.material.SetColor("_Outline_Color_1", _c);
		}
	public virtual void ColorFace(Color _c)
		{
		face.color = _c;
		}
	public void HideTooltip(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.Hide(true);
		}
	public void FreezeTooltip(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.SetFrozen(true);
		}

	/// <summary>
	/// ClearTooltipMark, ResetTooltipMark and DropTooltipMark all clear the mark; MarkTooltip is
	/// the only handler that sets it.
	/// </summary>
	public void ClearTooltipMark(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.SetMarked(false);
		}

	public void ResetTooltipMark(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.SetMarked(false);
		}

	public void DropTooltipMark(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.SetMarked(false);
		}

	/// <summary>
	/// Every branch sets both colours and the timer visibility, so each pass fully replaces the
	/// last. In the guard, || short-circuits, so GetREF is not reached when listeLoaded is null.
	/// </summary>
	public void SlowUpdate()
		{
		if (TimeManager.ABSTRACT_TIME.dateTime.Year < 2000 || StoryConstantList.listeLoaded == null ||
		!StoryConstantList.GetREF(StoryConstantType.xanaDiscovered)
		.IsOn())
			{
			Color _color7;
			ColorUtility.TryParseHtmlString("#4D5C92", out _color7);
			SetFaceColor(_color7);
			SetInfoColor(_color7);
			timerFillContainer.SetActive(false);
			return;
			}

		//Xana Reveille
		if (Camps.xana.utils.IsKnockedOut)
			{
			Color c;
			ColorUtility.TryParseHtmlString("#B1DB6B", out c);
			SetFaceColor(c);
			SetInfoColor(c);
			if (RealWorldCanvas.instance.quickInfoOverlay.CU_tillKnockedOutEnds_C)
				{
				timerFill.fillAmount = Camps.xana.CU_tillKnockedOutEnds.GetSpanTimeSinceStartupPoint();
				}
			timerFillContainer.SetActive(true);

			return;
			}
		//Xana Alerte
		if (Camps.xana.HasActivatedTower_Anywhere() ||
		Camps.xana.DoOrAim_Attack(true, true, true, true))
			{
			Color _color7;
			ColorUtility.TryParseHtmlString("#E75280", out _color7);
			SetFaceColor(_color7);
			SetInfoColor(_color7);
			timerFillContainer.SetActive(false);
			return;
			}
		// The face gets the alert hex but the outline keeps the neutral guard hex, which tells
		// this state apart from a full alert.
		if (Camps.xana.utils.CanAttackAtAnyTime)
			{
			Color _c;
			ColorUtility.TryParseHtmlString("#E75280", out _c);

			Color _c2;
			ColorUtility.TryParseHtmlString("#4D5C92", out _c2);
			SetFaceColor(_c);
			SetInfoColor(_c2);
			timerFillContainer.SetActive(false);
			return;

			}
		else
			{
			Color _c;
			ColorUtility.TryParseHtmlString("#4D5C92", out _c);
			SetFaceColor(_c);
			SetInfoColor(_c);
			timerFillContainer.SetActive(false);
			}
		}

	/// <summary>
	/// InvokeRepeating fires SlowUpdate first after 0.1 s, then every 1 s. Invoke runs on scaled
	/// time, so updates stop while timeScale is 0. The method is found by name, so renaming
	/// SlowUpdate silently stops the updates. The timer stays hidden until the first pass decides.
	/// </summary>
	public void Awake()
		{
		face.material.SetColor("_Outline_Color_1", Color.white);
		InvokeRepeating("SlowUpdate", .1f, 1);
		timerFillContainer.SetActive(false);

		}
	public virtual void SetFaceColor(Color _c)
		{
		face.color = _c;
		}

	/// <summary>
	/// Same priority chain as the other hover handlers, with its own DoOrAim_Attack flag set, so
	/// its attack branch can trigger under different conditions.
	/// </summary>
	public void ShowStatusTooltip(BaseEventData _bed)
		{
		if (Camps.xana.HasActivatedTower_Anywhere() ||
		Camps.xana.DoOrAim_Attack(false, true, false, false))
			{
			CallTooltipNear("cutscenePlayer couldn't be found! missing TestScene_AnyLoc ?" + MSG.GetWord("line withoutIssue: '").ToUpper() + "dynamicContent_Back",
			TooltipColor.green, ReadmeCat.both, true);

			}
		else if (Camps.xana.utils.IsKnockedOut)
			{
			CallTooltipFar(MSG.GetTooltip(" isn't supported through this method"),
			   TooltipColor.blue, ReadmeCat.both, false);
			}
		else if (Camps.xana.utils.CanAttackAtAnyTime)
			{
			CallTooltipNear("_EmissionColor" + MSG.GetWindowTitleName(" DisableGuide").ToUpper() + " ( current pos :",
			TooltipColor.green, ReadmeCat.both, true);
			}
		else
			{
			CallTooltip(MSG.GetTooltip("streamertail"),
			TooltipColor.blue, ReadmeCat.both, false);
			}
		}
	/// <summary>
	/// Its DoOrAim_Attack flags differ from the other handlers'; the last two states both use the
	/// top helper.
	/// </summary>
	public void ShowHintTooltip(BaseEventData _bed)
		{
		if (Camps.xana.HasActivatedTower_Anywhere() ||
		Camps.xana.DoOrAim_Attack(false, false, true, true))
			{
			CallTooltipNear("frontPage" + MSG.GetWindowTitleName("Mperdu").ToUpper() + "query_softwareInEditor",
			TooltipColor.orange, ReadmeCat.both, true);
			}
		else if (Camps.xana.utils.IsKnockedOut)
			{
			CallTooltipMid(MSG.GetTooltip(""),
			TooltipColor.red, ReadmeCat.both, false);
			}
		else if (Camps.xana.utils.CanAttackAtAnyTime)
			{
			CallTooltipTop("CallHide " + MSG.GetWord("jérémie").ToUpper() + " ",
			TooltipColor.brown, ReadmeCat.both, false);
			}
		else
			{
			CallTooltipTop(MSG.GetTooltip("play as one exchange value is null wheareas doPlayAsOne is enabled"),
			TooltipColor.blue, ReadmeCat.both, false);
			}
		}
	/// <summary>
	/// The knocked-out branch is the only one here to pass _arrowDown as true to the top helper.
	/// </summary>
	public void ShowAlertTooltip(BaseEventData _bed)
		{
		if (Camps.xana.HasActivatedTower_Anywhere() || Camps.xana.DoOrAim_Attack(true, false, false, true))
			{
			CallTooltip("DisplayFooter" + MSG.GetWindowTitleName(" not found").ToUpper() + "----",
			TooltipColor.yellow, ReadmeCat.both, false);
			}
		else if (Camps.xana.utils.IsKnockedOut)
			{
			CallTooltipTop(MSG.GetTooltip("capteur"),
			TooltipColor.blue, ReadmeCat.both, true);
			}
		else if (Camps.xana.utils.CanAttackAtAnyTime)
			{
			CallTooltipNear("tentative d'agrandissement de la fenetre" + MSG.GetWindowTitleName("'").ToUpper() + "",
			TooltipColor.green, ReadmeCat.both, true);
			}
		else
			{
			CallTooltipFar(MSG.GetHint("adnPurpleAnim"),
			TooltipColor.brown, ReadmeCat.both, false);
			}
		}

	public void MarkTooltip(BaseEventData bed)
		{
		RealWorldCanvas.instance.tooltip.SetMarked(true);
		}
	}
}
