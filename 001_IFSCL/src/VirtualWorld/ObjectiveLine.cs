/*
 * Draws a two-point line from a guide to whatever element that guide currently targets. SetTarget
 * binds the guide and activates the object with the line hidden. FixedUpdate then notices target
 * changes, picks a height offset for the end point and shows the line only while guide and target
 * share a territory. Update moves both line points every frame and switches the object off once no
 * guide is bound.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    // Token: 0x020001DB RID: 475
    public class ObjectiveLine : MonoBehaviour
    {
        // Token: 0x060014AA RID: 5290 RVA: 0x000700C6 File Offset: 0x0006E2C6
        public void SetTarget(LyokoGuide _from = null)
        {
            this.from = _from;
            // Clearing the cached target makes the next FixedUpdate treat the guide's current
            // target as a change; if that target is null, the line just stays hidden.
            this.to = null;
            base.gameObject.SetActive(true);
            this.lr.enabled = false;
        }

        // Token: 0x060014BF RID: 5311 RVA: 0x000711F8 File Offset: 0x0006F3F8
        private void FixedUpdate()
        {
            if (this.from != null)
            {
                LyokoGuide lyokoGuide = this.from;
                if (lyokoGuide.objectif != this.to)
                {
                    this.to = lyokoGuide.objectif;
                    if (lyokoGuide.objectif != null)
                    {
                        switch (to.elementType)
                        {
                            case ElementTypes.LyokoGuide:
                                // A guide target's end point is lifted 5 units, so a target guide
                                // at (10, 0, 3) gets the line ending at (10, 5, 3).
                                this.heightBonusTo = new global::UnityEngine.Vector3(0f, 5f, 0f);
                                break;
                            default:
                                this.heightBonusTo = new global::UnityEngine.Vector3(0f, 0f, 0f);
                                break;
                        }
                        this.lr.enabled = (this.to.GetTerritoire() == lyokoGuide.GetTerritoire());
                        return;
                    }
                    this.lr.enabled = false;
                    return;
                }
                else if (this.to != null && lyokoGuide != null)
                {
                    // This is rechecked every physics step, so the line hides or reappears when
                    // either side changes territory while the target stays the same.
                    this.lr.enabled = (this.to.GetTerritoire() == lyokoGuide.GetTerritoire());
                }
            }
        }

        // Token: 0x060014C6 RID: 5318 RVA: 0x00071424 File Offset: 0x0006F624
        public void SetNull()
        {
            if (base.gameObject.activeSelf)
            {
                base.gameObject.SetActive(false);
            }
        }

        // Token: 0x060014ED RID: 5357 RVA: 0x00072BEC File Offset: 0x00070DEC
        private void Update()
        {
            if (this.from != null)
            {
                if (this.to != null)
                {
                    this.lr.SetPosition(0, this.from.transform.position);
                    // Only the points are set here; FixedUpdate decides whether the line is
                    // visible.
                    this.lr.SetPosition(1, this.to.transform.position + this.heightBonusTo);
                    return;
                }
                this.lr.enabled = false;
                return;
            }
            else
            {
                // Without a bound guide there is nothing to draw, so the whole object is switched
                // off.
                this.SetNull();
            }
        }

        // Token: 0x04000FC4 RID: 4036
        private LyokoGuide from;

        // Token: 0x04000FC5 RID: 4037
        private LyokoElement to;

        // Token: 0x04000FC6 RID: 4038
        public LineRenderer lr;

        // Token: 0x04000FC7 RID: 4039
        private global::UnityEngine.Vector3 heightBonusTo = new global::UnityEngine.Vector3(0f, 0f, 0f);

        // Token: 0x04000FC8 RID: 4040
        public bool ModeObjectif;
    }
}
