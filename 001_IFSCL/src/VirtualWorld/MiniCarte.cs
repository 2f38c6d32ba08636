/*
 * Each frame this component places a floating card for one map element (a guide, a tower or a
 * target) and draws a line from the card to that element. LateUpdate waits for scene setup and
 * skips pauses, then runs UpdateCardProperties. That method picks the card's parent from selection
 * and nesting, then either parks the card in front of the camera, leaves it to UpdateDynamicPos,
 * or tweens it back to rest with RevertToOriginalPos. The flags updatePos, dynamicPos and
 * isMovedBack carry these decisions from one frame to the next. fadingStatus stops fades from
 * restarting and lets SetFalse hide a card once its fade-out and move-back are done.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class MiniCarte : MonoBehaviour
    {
        /// <summary>
        /// The element this card belongs to; when it is null, UpdateCardProperties only sends the
        /// card back to rest.
        /// </summary>
        public LyokoElement linkedPoint;
        /// <summary>
        /// Moved to the same parent as the card in SetTheParent; most methods use it without a null
        /// check, though SetLineColor returns early when it is null.
        /// </summary>
        public LineRenderer line;

        [HideInInspector]
        SpriteRenderer bgSprite;

        [HideInInspector]
        public SpriteRenderer symbSprite;
        public GameObject McarteSYMB;

        public bool hasLinkedGuide;
        /// <summary>
        /// Filled from a parent LyokoGuide in Awake, then set again every frame from linkedPoint,
        /// so a change of linkedPoint takes effect on the next frame.
        /// </summary>
        public LyokoGuide linkedGuide;

        public TextMeshPro moreInfoTXT;

        public CanvasGroup cgTXT;

        /// <summary>
        /// Set once a return-to-rest tween has begun; RevertToOriginalPos only acts while it is
        /// false, so calling it every frame does not restart the tween. It is cleared when the card
        /// is brought forward, by ForceResetMoveBack and by Start.
        /// </summary>
        [SerializeField]
        protected bool isMovedBack = true;

        /// <summary>
        /// The tower value stops SetPosInsideTower from restarting its tween; ResetStatusM sets it
        /// back to selected or nothing.
        /// </summary>
        protected internal mCarteStatus mStatus = mCarteStatus.nothing;
        /// <summary>
        /// Records the fade in progress; FadeIN and FadeOUT return early when the same fade is
        /// already running, and SetFalse only hides the card during fadeOut.
        /// </summary>
        FadingStatus fadingStatus;

        public bool DBGenabled;
        public bool printParent;

        public static Vector3 offsetTower = new Vector3(0, 10, 0);

        protected static Vector3 offsetOverV = new Vector3(0, 3, 0);
        public static Vector3 offsetSkidbladnir = new Vector3(0, 0, 0);
        public static Vector3 offsetVol = new Vector3(0, 1, 0);
        public static Vector3 offsetFloatingSphere = new Vector3(0, 3, 0);

        /// <summary>
        /// Resting local position of a guide card; GetBaseHeight_V3 adds offsetOverV to it, giving
        /// (1.2, 5.6, 0) for an Overv guide.
        /// </summary>
        protected static Vector3 basicHeight = new Vector3(1.2f, 2.6f, 0);

        protected static float speedCardTranslate = 0.3f;
        /// <summary>
        /// Sideways spacing between grouped cards: a card in slot n = 3 is placed at local x = -2.5
        /// * 3 = -7.5.
        /// </summary>
        static float ecartMiniCard_Nested = 2.5f;
        static float ecartMiniCard_NestedSelect = 2.5f;
       
        public Color32 opaqueColor = Color.red;
        public Color32 alphaColor = Color.magenta;

        public bool updatePos = true;
        /// <summary>
        /// Camera-up lift for a hovered card when the camera is not following, giving +4.4 along
        /// camera up; offsetFollowCard_Y of -2.5 gives +2.5 while following.
        /// </summary>
        public static float baseYcard = 4.4f;
        /// <summary>
        /// Tower slot index last given by SetPosInsideTower; the starting value of 9999 matches no
        /// real slot, so the first placement always runs.
        /// </summary>
        public int lastHeight = 9999;
        public float offsetFollowCard_Y = -2.5f;

        /// <summary>
        /// Asks UpdateDynamicPos to place the card relative to the camera; it is cleared once the
        /// card is parked in front of the camera.
        /// </summary>
        public bool dynamicPos;

        /// <summary>
        /// The nesting state saved when the card was last placed; comparing it with the live guide
        /// shows whether the guide was grouped or ungrouped since then.
        /// </summary>
        int lastSaveNestedNumber;
        private bool lastSaveWasNestedIn;

        /// <summary>
        /// Runs once per frame and chooses the card's parent, whether it is parked in front of the
        /// camera, and whether UpdateDynamicPos or RevertToOriginalPos should place it this frame.
        /// </summary>
        void UpdateCardProperties()
        {            
            if (linkedPoint)
            {                
                if (linkedPoint.elementType == ElementTypes.LyokoGuide)
                {
                    hasLinkedGuide = true;
                    linkedGuide = linkedPoint as LyokoGuide;
                }
                else
                {
                    hasLinkedGuide = false;
                    linkedGuide = null;
                }
                bool nested = false;
                // Only for a guide card parked at the camera. && binds tighter than ||, so nested
                // is true during a transition, when the nested count changed, or when the guide
                // sits in a container other than the skidbladnir guide or is not Seav.
                if (!updatePos && hasLinkedGuide)
                {
                    if (linkedGuide.lgTransition != LgTransitions.none || linkedGuide.nestedLG.Count != lastSaveNestedNumber || linkedGuide.nestedIN != null && (linkedGuide.nestedIN != VarG.skidbladnir.GetGuide() || linkedGuide.lgType!= LgTypes.Seav))
                    {
                        nested = true;
                    }
                    // The guide has just entered a container, so the camera follows the container.
                    // An unselected guide is also flagged for placement again so that it moves
                    // back.
                    if (lastSaveWasNestedIn != (bool)linkedGuide.nestedIN && linkedGuide.nestedIN != null)
                    {
                        VmapCam.instance.rtsCam.EndFollow(false);
                        VmapCam.instance.rtsCam.Follow(linkedGuide.nestedIN.gameObject.transform, false);
                        if (!linkedGuide.IsSelected())
                        {
                            nested = false;
                            updatePos = true;
                            dynamicPos = true;
                        }
                        RevertToOriginalPos(speedCardTranslate);
                        
                    }                   
                }

                // An inactive target snaps back at once under its own transform. An active target
                // fades in and is parked at camera-local (6, 3.5, 13.5).
                if (linkedPoint.elementType == ElementTypes.Cible)
                {
                    if (!linkedPoint.gameObject.activeSelf)
                    {
                        RevertToOriginalPos(0.0f);
                        SetTheParent(linkedPoint.transform);
                    }
                    else
                    {
                        FadeIN(speedCardTranslate);
                        isMovedBack = false;
                        // Reparents only when placement was asked for or the card still hangs
                        // under the target, so a card already at the camera is not moved again
                        // each frame.
                        if (updatePos || dynamicPos || transform.parent == linkedPoint.transform)
                        {
                            ResetStatusM();
                            // Stops any move tween still running so the old and new moves do not
                            // compete.
                            DOTween.Kill(transform);
                            SetTheParent(VmapCam.instance.rtCam.transform);
                            transform.DOLocalMove(new Vector3(6, 3.5f, 13.5f), 0.1f);
                        }
                    }
                }
               
                // A parked card whose element is no longer selected returns under its container's
                // card or its element. Setting updatePos makes the next frame take the placement
                // branch.
                if (!updatePos && !nested)
                {
                    if (!linkedPoint.IsSelected() && linkedPoint.elementType != ElementTypes.Cible)
                    {
                        if (hasLinkedGuide && linkedGuide.nestedIN != null)
                        {
                            SetTheParent(linkedGuide.nestedIN.Mcarte.transform);
                        }
                        else
                        {
                            SetTheParent(linkedPoint.transform);
                        }
                        isMovedBack = false;
                        RevertToOriginalPos(speedCardTranslate);
                        updatePos = true;
                        return;
                    }
                }
                else
                {
                    if(DBGenabled)Debug.Log("UpdateCardProperties");
               
                    dynamicPos = false;
                    
                    // A point 16 units in front of the camera, used as the anchor for a hovered
                    // card in UpdateDynamicPos.
                    var forwardOrigin = VmapCam.instance.rtCam.gameObject.transform.position + VmapCam.instance.rtCam.gameObject.transform.forward * 16;

                    if (hasLinkedGuide)
                    {
                        // Saves the nesting state that the checks at the top compare against on
                        // later frames.
                        lastSaveNestedNumber = linkedGuide.nestedLG.Count;
                        lastSaveWasNestedIn = (bool)linkedGuide.nestedIN;
                        // An ungrouped or Seav guide stays under its own element unless selected,
                        // and is handed to UpdateDynamicPos.
                        if (linkedGuide.nestedIN == null || linkedGuide.lgType == LgTypes.Seav)
                        {
                            if (!linkedPoint.IsSelected())
                            {
                                SetTheParent(linkedPoint.transform);
                            }
                            updatePos = true;
                            dynamicPos = true;
                        }
                        else if (linkedGuide.nestedIN)
                        {
                            // Counts the slots used by earlier siblings: each non-navskid sibling
                            // ahead of this guide takes one slot plus one per guide nested in it.
                            // With one sibling holding one guide, n = 1 + 1 + 1 = 3.
                            int n = 1;
                            foreach (LyokoGuide lg in linkedGuide.nestedIN.nestedLG)
                            {
                                if (lg == linkedGuide)
                                {
                                    break;
                                }
                                else if (!lg.nom.Contains("navskid"))
                                {
                                    n += 1;
                                    n += lg.nestedLG.Count;
                                }
                            }
                            linkedGuide.Mcarte.transform.localPosition = (Vector3.right * -ecartMiniCard_Nested) * n;
                            SetTheParent(linkedGuide.nestedIN.Mcarte.transform);
                        }
                        

                    }
                    else
                    {
                        // Towers and other non-guide elements except targets go under their
                        // element; all non-guide elements are placed dynamically.
                        if (linkedPoint.elementType != ElementTypes.Cible)
                        {
                            SetTheParent(linkedPoint.transform);
                            updatePos = true;
                        }
                        dynamicPos = true;
                    }
                    if (dynamicPos )
                    {
                        UpdateDynamicPos(forwardOrigin);
                        return;
                    }
                }                
            }
            else
            {
                // With no linked element the card goes back to rest, using a 0.2 s longer tween.
                RevertToOriginalPos(speedCardTranslate + 0.2f);
            }
        }

        /// <summary>
        /// Places the card for a selected or hovered element and otherwise sends it back. Active
        /// targets are skipped here because UpdateCardProperties parks them, but every card still
        /// copies the camera rotation at the end.
        /// </summary>
        private void UpdateDynamicPos(Vector3 baseForward)
        {
            if (linkedPoint.elementType != ElementTypes.Cible || !linkedPoint.gameObject.activeSelf)
            {
                if (DBGenabled) Debug.Log("UpdateDynamicPos");
                Vector3 offsetNumber = Vector3.zero;
                int nestedCardCountOnThisLG = 0;

                // Counts the cards grouped under this guide in the same way as the slot count
                // above. Two nested guides, one of them holding two more, give 1 + 1 + 2 = 4.
                if (hasLinkedGuide)
                {
                    foreach (LyokoGuide lg in linkedGuide.nestedLG)
                    {
                        if (lg.nom.Contains("navskid"))
                        {
                            continue;
                        }
                        else
                        {
                            nestedCardCountOnThisLG += 1;
                            nestedCardCountOnThisLG += lg.nestedLG.Count;
                        }
                    }
                }

                // Shifts a grouped card along camera right by count * 2.5 - 6, so a count of 4
                // gives +4 and leaves room for the cards beside it; an ungrouped card gets -6.
                if (linkedPoint.elementType == ElementTypes.LyokoGuide && nestedCardCountOnThisLG > 0)
                {                    
                    offsetNumber = VmapCam.instance.rtCam.gameObject.transform.right * (nestedCardCountOnThisLG * ecartMiniCard_NestedSelect-6);
                }
                else
                {
                    offsetNumber = VmapCam.instance.rtCam.gameObject.transform.right * -6;
                }

                ResetStatusM();

                // A selected card is parked under the camera once. Clearing both flags keeps the
                // parking from running again on later frames.
                if (linkedPoint.IsSelected())
                {
                    if (DBGenabled) Debug.Log("UpdateDynamicPos as SELECTED");
                    isMovedBack = false;

                    if (linkedPoint.elementType == ElementTypes.Tour)
                    {
                        FadeIN(speedCardTranslate);
                    }

                    if (updatePos || dynamicPos)//si updatePos est FALSE ça va poser le pb d'overlap
                    {
                        updatePos = false;
                        dynamicPos = false;
                        ResetStatusM();
                        DOTween.Kill(transform);
                        bool hereDepatch = false;
                        // Notes when the skidbladnir guide's card moves to the camera from another
                        // parent, so that dlh runs after the move.
                        if (hasLinkedGuide && linkedGuide.nom.Contains("skidbladnir") && this.transform.parent != VmapCam.instance.rtCam.gameObject.transform)
                        {
                            hereDepatch = true;
                        }                     
                        SetTheParent(VmapCam.instance.rtCam.gameObject.transform);
                        // Sets scale to one under the camera; for skidbladnir and navskid guides,
                        // every child card is also set to scale one.
                        transform.localScale = Vector3.one;
                        if (hasLinkedGuide)
                        {
                            if (linkedGuide.nom.Contains("navskid") || linkedGuide.nom.Contains("skidbladnir"))
                            {
                                foreach (var g in transform.GetComponentsInChildren<MiniCarte>())
                                {
                                    g.transform.localScale = Vector3.one;
                                }
                            }

                        } 

                        // Local x under the camera, which the nested count widens: a count of 4
                        // gives -6 + 4 * 2.5 = 4.
                        float Pos_XFinal = -6;
                        // The taldalor guide keeps the base x of -6 whatever its nested count, while
                        // the camera-right offset above still includes the count.
                        if (hasLinkedGuide && nestedCardCountOnThisLG > 0 && linkedGuide.nom != "taldalor")
                        {                            
                            Pos_XFinal += nestedCardCountOnThisLG * ecartMiniCard_NestedSelect;
                        }
                        if (hereDepatch)
                        {                       
                            transform.DOLocalMove(new Vector3(Pos_XFinal,3.5f,13.5f), 0.1f).OnComplete(dlh);
                        }
                        else
                        {
                            transform.DOLocalMove(new Vector3(Pos_XFinal, 3.5f, 13.5f), 0.1f);
                        }
                    }
                }
                else if (linkedPoint && linkedPoint.HasMouseOver())
                {
                    isMovedBack = false;

                    if (linkedPoint.elementType == ElementTypes.Tour)
                    {
                        FadeIN(speedCardTranslate);
                    }

                    if (VmapCam.instance.rtsCam.IsFollowing)
                    {
                        transform.DOMove(baseForward + offsetNumber - VmapCam.instance.rtCam.gameObject.transform.up * offsetFollowCard_Y, speedCardTranslate);
                    }
                    else
                    {
                        transform.DOMove(baseForward + offsetNumber - VmapCam.instance.rtCam.gameObject.transform.up * (baseYcard * -1), speedCardTranslate);
                    }
                }
                else
                {
                    // Neither selected nor hovered, so the card goes back to rest with a 0.2 s
                    // longer tween.
                    RevertToOriginalPos(speedCardTranslate + 0.2f);
                }
            }

            // Every card is turned to match the camera each frame so it faces the viewer.
            transform.rotation = VmapCam.instance.rtCam.gameObject.transform.rotation;
        }


        /// <summary>
        /// Only runs when the card has not already gone back and has an element. A navskid guide
        /// fades out and hides when the move ends; a guide in a tower takes a tower slot; other
        /// guides move to base height. Towers and targets fade out and hide at Vector3.one +
        /// offsetTower, which is (1, 11, 1).
        /// </summary>
        public virtual void RevertToOriginalPos(float t = 0)
        {
            if (DBGenabled) Debug.Log("RevertToOriginalPos | isMovedBack = " + isMovedBack);
            if (!isMovedBack && linkedPoint)
            {
                if (hasLinkedGuide)
                {
                    if (linkedGuide.nom.Contains("navskid"))
                    {
                        if (DBGenabled) Debug.Log("RevertToOriginalPos " + linkedGuide.nom);
                        isMovedBack = true;
                        FadeOUT(t);
                        transform.DOLocalMove(GetBaseHeight_V3(), t).OnComplete(SetFalse);
                    }                
                    else if (linkedGuide.inTour)
                    {
                        // isMovedBack is not set on this path, so later calls reach
                        // SetPosInsideTower again, and its mStatus check stops the tween from
                        // repeating.
                        SetPosInsideTower(t);
                    }
                    else
                    {
                        if (DBGenabled) Debug.Log("isMovedBack to TRUE");
                        isMovedBack = true;
                        transform.DOLocalMove(GetBaseHeight_V3(), t);
                    }
                }
                else if (linkedPoint.elementType == ElementTypes.Tour|| linkedPoint.elementType == ElementTypes.Cible)
                {
                    if (DBGenabled) Debug.Log("isMovedBack to TRUE");
                    isMovedBack = true;
                    FadeOUT(t);
                    transform.DOLocalMove(Vector3.one + offsetTower, t).OnComplete(SetFalse);
                }                
            }
        }

        /// <summary>
        /// Runs when the return tween ends. It hides the card only if the card is still moved back
        /// and fading out, so a card brought forward during the tween stays visible.
        /// </summary>
        protected void SetFalse()
        {
            if (isMovedBack && fadingStatus == FadingStatus.fadeOut)
            {
                if (linkedPoint.elementType == ElementTypes.Tour || linkedPoint.elementType == ElementTypes.Cible || linkedGuide != null && linkedGuide.nom.Contains("navskid"))
                {
                    gameObject.SetActive(false);
                    // The object is now inactive, so this turns the line off.
                    CheckLineVisibility();
                }
            }
        }

        /// <summary>
        /// Expects linkedGuide to be set. The Overv check comes first; the skidbladnir guide
        /// outside the reseau territory adds offsetSkidbladnir.
        /// </summary>
        public Vector3 GetBaseHeight_V3()
        {
            if (linkedGuide.lgType == LgTypes.Overv)
            {
                return basicHeight + offsetOverV;
            }
            else if (linkedGuide == VarG.skidbladnir.GetGuide() && linkedGuide.GetTerritoire() != VarG.reseau)
            {
                return basicHeight + offsetSkidbladnir;
            }

            return basicHeight;
        }

        void UpdateOrderDisplay()
        {

        }

        /// <summary>
        /// Called when the skidbladnir card's move to the camera ends; it starts the element's
        /// coroutine with this card.
        /// </summary>
        private void dlh()
        {
            linkedPoint.StartCoroutine(linkedPoint.MCardLagFix(this));
        }

        /// <summary>
        /// Runs after all Update calls, so it sees this frame's camera and element positions. It
        /// does nothing until scene setup ends or while the game is paused.
        /// </summary>
        public virtual void LateUpdate()
        {
            if (!GameScene.initEnd || VarG.modePause) return;
            UpdateCardProperties();
            if (line != null)
            {
                // Visibility is worked out first, and line ends are only updated while the line is
                // shown.
                CheckLineVisibility();
                if (line.enabled)
                {
                    UpdateLinePos();
                }
            }

            if (printParent) Debug.Log("mcardParent = " + transform.parent.name);
        }

        /// <summary>
        /// Seav guides other than skidbladnir draw from the guide's card straight to the element
        /// and keep dynamicPos set every frame.
        /// </summary>
        private void UpdateLinePos()
        {
            if (hasLinkedGuide && linkedGuide.lgType == LgTypes.Seav && linkedGuide.nom != "skidbladnir")
            {
                dynamicPos = true;
                line.SetPosition(0, linkedGuide.Mcarte.transform.position);
                line.SetPosition(1, linkedPoint.transform.position);
                return;
            }

            // A grouped card inside a container that is not Overv starts its line at the
            // container's card, so the cards in a group share one line origin.
            if (!dynamicPos && hasLinkedGuide && linkedGuide.nestedIN != null && linkedGuide.nestedIN.lgType != LgTypes.Overv)
            {
                line.SetPosition(0, linkedGuide.nestedIN.Mcarte.transform.position);
            }
            else
            {
                line.SetPosition(0, transform.position);
            }

            // The line end is raised to match where each kind of element is drawn: tower height
            // for abilities, the floating sphere for gardien and taldalor, and the flight offset for
            // guides that can fly.
            switch (linkedPoint.elementType)
            {
                case ElementTypes.Tour:
                    line.SetPosition(1, linkedPoint.transform.position + offsetTower);
                    break;

                case ElementTypes.Cible:
                    if (line == null) Debug.LogError("LINE Cible is Lost");
                    if (linkedPoint == null) Debug.LogError("linkedPoint Cible is Lost");
                    line.SetPosition(1, linkedPoint.transform.position);
                    break;

                // This branch reads linkedGuide directly, so only guides are expected to reach it.
                default:
                    if (linkedGuide == VarG.skidbladnir.GetGuide() && linkedGuide.GetTerritoire() != VarG.reseau)
                    {
                        line.SetPosition(1, linkedPoint.transform.position + offsetSkidbladnir);
                    }
                    else if (linkedGuide.nom == "gardien" || linkedGuide.nom == "taldalor")
                    {
                        line.SetPosition(1, linkedPoint.transform.position + offsetFloatingSphere);
                    }
                    else if (linkedGuide.HasVol())
                    {
                        line.SetPosition(1, linkedPoint.transform.position + offsetVol);
                    }
                    else
                    {
                        line.SetPosition(1, linkedPoint.transform.position);
                    }
                    break;
            }
        }

        /// <summary>
        /// Caches the background sprite and takes the guide from the parent chain; it logs only
        /// when neither a guide nor a tower is found above it. It also hides the extra-info text
        /// and caches the symbol sprite.
        /// </summary>
        protected void Awake()
        {
            bgSprite = GetComponent<SpriteRenderer>();
            LyokoGuide lg = GetComponentInParent<LyokoGuide>();
            if (lg)
            {
                linkedGuide = lg;
            }
            else if (!GetComponentInParent<Tour>())
            {
                Debug.Log("miniCard - relatingElement not found on parent: " + transform.parent.name);
            }

            if (moreInfoTXT != null)
            {
                moreInfoTXT.gameObject.SetActive(false);
            }
            if(McarteSYMB) symbSprite = McarteSYMB.GetComponent<SpriteRenderer>();
        }

        //cet objet est nested à un minicarte, qui peut elle aussi etre nested à son tour
        public void OnGrouping(MiniCarte _Mcarte)
        {
            // Sits at the origin of the parent card and takes its rotation.
            SetTheParent(_Mcarte.transform);
            transform.localRotation = Quaternion.identity;
            transform.localPosition = Vector3.zero;
        }

        public void OnDegrouping(LyokoGuide _lg)
        {
            SetTheParent(_lg.transform);
        }

        /// <summary>
        /// Does nothing when _t is already the parent. The world position is kept, so the card does
        /// not jump, and later tweens move it. The line is moved with it so both share one parent.
        /// </summary>
        public void SetTheParent(Transform _t)
        {
            if (transform.parent != _t)
            {
                if (hasLinkedGuide && linkedGuide.nom.Contains("skidbladnir") && transform.parent != _t)
                {
                    Debug.Log("Current parent of SkidMCard is " + transform.parent.name + ", now set to be: " + _t.name);
                }
                transform.SetParent(_t, true);
                line.transform.SetParent(_t, true);
            }
        }

        /// <summary>
        /// The line shows only while the card is active in the hierarchy with its background shown.
        /// It is hidden for non-Seav guides nested in a container whose name contains "skid".
        /// </summary>
        public void CheckLineVisibility()
        {
            if (gameObject.activeInHierarchy && bgSprite.enabled)
            {
                if (hasLinkedGuide && linkedGuide.IsNested() && linkedGuide.lgType != LgTypes.Seav && linkedGuide.nestedIN.nom.Contains("skid"))
                {
                    line.enabled = false;
                }
                else
                {
                    line.enabled = true;
                }
            }
            else
            {
                line.enabled = false;
            }
        }

        /// <summary>
        /// Tweens both line ends over one second to a fully transparent copy of the opaque color.
        /// </summary>
        public void LineFadeFromLG()
        {
            Debug.Log("LineFadeFromLG");
            alphaColor = opaqueColor; alphaColor.a = 0;
            Color2 a = new Color2(line.startColor, line.endColor);
            Color2 b = new Color2(alphaColor, alphaColor);
            line.DOKill();
            line.DOColor(a, b, 1);
        }

        /// <summary>
        /// Tweens over one second to an opaque start and a transparent end, the same gradient
        /// SetLineColor sets.
        /// </summary>
        public void LineFadeInFromLG()
        {
            Debug.Log("LineFadeInFromLG");
            alphaColor = opaqueColor;
            alphaColor.a = 0;
            Color2 a = new Color2(line.startColor, line.endColor);
            Color2 b = new Color2(opaqueColor, alphaColor);
            line.DOKill();
            line.DOColor(a, b, 1);
        }

        /// <summary>
        /// Skips the work if a fade-in is already running. Otherwise it tweens the background, text
        /// and symbol to full alpha and turns on the symbol's animator. The line goes fully opaque,
        /// except for in-tower guides and towers, which get an opaque-to-clear line. The status
        /// returns to none when the line tween ends, so a later FadeIN can run again.
        /// </summary>
        public void FadeIN(float duration)
        {
            if (fadingStatus == FadingStatus.fadeIn)
            {
                return;
            }

            SetFading(FadingStatus.fadeIn);

            if (bgSprite != null)
            {
                bgSprite.DOKill();
                bgSprite.DOFade(1, duration);
            }

            if (cgTXT != null)
            {
                cgTXT.DOKill();
                cgTXT.DOFade(1, duration);
            }

            if (symbSprite != null)
            {
                symbSprite.GetComponent<Animator>().enabled = true;
                symbSprite.DOKill();
                symbSprite.DOFade(1, duration);
            }

            alphaColor = opaqueColor; alphaColor.a = 0;
            Color2 a = new Color2(line.startColor, line.endColor);
            Color2 b = new Color2(opaqueColor, opaqueColor);
            if ((linkedGuide != null && linkedGuide.inTour) || (linkedPoint != null && linkedPoint.elementType == ElementTypes.Tour))
            {
                b = new Color2(opaqueColor, alphaColor);
            }
            line.DOColor(a, b, duration).OnComplete(() => { SetFading(FadingStatus.none); });

            CheckLineVisibility();
        }

        /// <summary>
        /// Only records the status and refreshes alphaColor; no tween starts here, and SetFalse
        /// reads the status when the return move ends.
        /// </summary>
        public void FadeOUT(float duration)
        {
            if (fadingStatus == FadingStatus.fadeOut)
            {
                return;
            }

            SetFading(FadingStatus.fadeOut);
            alphaColor = opaqueColor; alphaColor.a = 0;
        }

        /// <summary>
        /// Any status change also kills running line color tweens, so the next line fade starts
        /// from the current colors.
        /// </summary>
        public void SetFading(FadingStatus _fade)
        {
            line.DOKill();
            fadingStatus = _fade;
        }

        /*Change couleur Line*/
        public void LineDoColorFromLG(Color2 a, Color2 b, float time)
        {
            Debug.Log("LineDoColorFromLG");
            line.DOColor(a, b, time);
        }

        /// <summary>
        /// Clearing the tower status here lets a later SetPosInsideTower call move the card again.
        /// </summary>
        public virtual void ResetStatusM()
        {
            if (hasLinkedGuide && linkedGuide.IsSelected())
            {
                mStatus = mCarteStatus.selected;
            }
            else
            {
                mStatus = mCarteStatus.nothing;
            }
        }

        /// <summary>
        /// Stacks unselected guide cards inside towers. Each other eligible guide with the same
        /// tower proximity gets the next slot index; a guide is moved only if its lastHeight
        /// differs, and this card takes the slot after them. With two such guides, they get slots 0
        /// and 1, and this card moves to local (6, 13, 0) turned 140 degrees about y.
        /// </summary>
        public void SetPosInsideTower(float t = 0, int unvailableHeights =0, bool withLoop = true)
        {
            if (!hasLinkedGuide || linkedGuide.vehicleProfile.current || linkedGuide.IsSelected())
            {
                return;
            }

            if (withLoop)
            {
                for (int i = 0; i < LyokoGuide.liste.Count; i++)
                {
                    LyokoGuide lg = LyokoGuide.liste[i];
                    if (lg != null)
                    {
                        if (!lg.IsSelected() && lg != linkedGuide && !lg.vehicleProfile.current && lg.status != VirtualBuildStatus.inDestruction && lg.inTour && lg.lgTransition != LgTransitions.tour)
                        {
                            if (lg.towerProfile.HasTowerProximity() == linkedGuide.towerProfile.HasTowerProximity())
                            {
                                if (lg.Mcarte.lastHeight != unvailableHeights)
                                {
                                    lg.Mcarte.ResetStatusM();
                                    // The inner call passes withLoop false, so the placement does
                                    // not recurse again.
                                    lg.Mcarte.SetPosInsideTower(0.6f, unvailableHeights, false);
                                }

                                unvailableHeights++;
                            }
                        }
                    }
                }
            }
         
            // Tweens only when the card first enters tower status, so repeated calls leave a
            // placed card alone.
            if (mStatus != mCarteStatus.tower)
            {
                mStatus = mCarteStatus.tower;
                lastHeight = unvailableHeights;
                DOTween.Kill(transform);
                transform.DOLocalMove(new Vector3(6, 7 + 3 * unvailableHeights, 0), t);
                transform.DOLocalRotate(new Vector3(0, 70 * unvailableHeights, 0), t);
            }
        }

        public void SetBg(string _bgColor)
        {
            bgSprite.sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, _bgColor, true);
        }

        /// <summary>
        /// An empty name hides the symbol object. Navskid names use a fixed symbol, names
        /// containing "2D" clear the sprite, and any other name is looked up in the mini-card
        /// sprite sheet.
        /// </summary>
        public void SetSymbol(string _symbolName)
        {
            if (_symbolName == "")
            {
                McarteSYMB.SetActive(false);
            }
            else
            {
                McarteSYMB.SetActive(true);
                if (_symbolName.Contains("navskid"))
                {
                    symbSprite.sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, "symbole_navskid", true);
                }
                else if (_symbolName.Contains("2D"))
                {
                    symbSprite.sprite = null;
                }
                else
                {
                    symbSprite.sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, _symbolName, true);
                }
            }
        }

        /// <summary>
        /// Lets the next RevertToOriginalPos call run again even if the card had already gone back.
        /// </summary>
        public void ForceResetMoveBack()
        {
            isMovedBack = false;
        }

        /// <summary>
        /// Ignores isMovedBack and reads linkedGuide directly, so it expects a guide card. An
        /// unselected card not in a tower is moved to base height and put back under its container
        /// or element. Both placement flags are set even when the element is selected.
        /// </summary>
        public void RevertToOriginalPos_Forced()
        {
            if (!linkedPoint.IsSelected())
            {
                if (!linkedGuide.inTour)
                {
                    ResetStatusM();
                    DOTween.Kill(transform);
                    if (linkedGuide.nom.Contains("navskid"))
                    {
                        Debug.Log("RevertToOriginalPos " + linkedGuide.nom);
                        transform.DOLocalMove(GetBaseHeight_V3(), speedCardTranslate).OnComplete(SetFalse);
                    }
                    else
                    {
                        transform.DOLocalMove(GetBaseHeight_V3(), speedCardTranslate);
                    }
                }
                if (hasLinkedGuide && linkedGuide.nestedIN != null)
                {
                    SetTheParent(linkedGuide.nestedIN.Mcarte.transform);
                }
                else
                {
                    SetTheParent(linkedPoint.transform);
                }
            }
            updatePos = true;
            dynamicPos = true;
        }

        void Start()
        {
            // Clears the flag so the first return to rest actually runs, taking 0.1 s.
            isMovedBack = false;
            RevertToOriginalPos(0.1f);
        }

        /// <summary>
        /// Hides the background and symbol but leaves the object active, then works out the line's
        /// visibility again.
        /// </summary>
        public void Disappear(bool direct = false)
        {
            bgSprite.enabled = false;
            CheckLineVisibility();
            if (McarteSYMB)
            {
                symbSprite.enabled = false;
            }
        }

        public void Appear(bool direct = false)
        {
            // Reactivates the object as well, since SetFalse may have hidden it.
            gameObject.SetActive(true);
            bgSprite.enabled = true;
            
            CheckLineVisibility();
            if (McarteSYMB)
            {
                symbSprite.enabled = true;
            }
        }

        public Color32 GetBgColor()
        {
            return bgSprite.color;
        }

        public void SetBgColor(Color32 _color)
        {
            bgSprite.color = _color;
        }

        /// <summary>
        /// Maps each named color to the shared palette; any value not listed falls back to blue.
        /// </summary>
        public void SetLineColor(MiniCardColor _color)
        {
            switch (_color)
            {
                case MiniCardColor.red:
                    SetLineColor(ColorParameterList.instance.LGuideColorRed);
                    break;

                case MiniCardColor.yellow:
                    SetLineColor(ColorParameterList.instance.LGuideColorYellow);
                    break;

                case MiniCardColor.green:
                    SetLineColor(ColorParameterList.instance.LGuideColorGreen);
                    break;

                case MiniCardColor.purple:
                    SetLineColor(ColorParameterList.instance.LGuideColorPurple);
                    break;

                case MiniCardColor.orange:
                    SetLineColor(ColorParameterList.instance.LGuideColorOrange);
                    break;

                case MiniCardColor.white:
                    SetLineColor(ColorParameterList.instance.LGuideColorWhite);
                    break;

                default:
                    SetLineColor(ColorParameterList.instance.LGuideColorBlue);
                    break;
            }
        }

        /// <summary>
        /// Does nothing without a line. Otherwise it cancels fading and running line tweens, stores
        /// the color as opaqueColor for later fades and GetLineColor, and sets an
        /// opaque-to-transparent gradient.
        /// </summary>
        public void SetLineColor(Color32 _c)
        {
            if (line == null) { return; }
            SetFading(FadingStatus.none);
            opaqueColor = _c;
            line.startColor = opaqueColor;
            alphaColor = opaqueColor; alphaColor.a = 0;
            line.endColor = alphaColor;
        }

        public Color32 GetLineColor()
        {
            return opaqueColor;
        }
    }
}
