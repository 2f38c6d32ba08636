/*
 * Computes positions around a tower's virtualisation zone, or the zone of another element: fixed
 * points above the zone where a skid docks or flies, and ground points for entering or leaving the
 * virtual world. The ground-point methods go through VirtTargetConfig.offsetList in order. Each
 * casts a ray straight down from above the zone position plus one offset, and the first hit that
 * passes a distance test against the LyokoGuide instances of the same territory is returned. The
 * exit variants also store the chosen point in the guide's lastCrdOut, so later exits for other
 * guides keep away from it. Results are world coordinates or coordinates local to the owner's
 * territory transform, with Vector3.zero as the fallback. Every lookup goes through owner and
 * zoneVirt, which read the tower when it is set and the element pair otherwise.
 */
#pragma warning disable 109
namespace IFSCL.VirtualWorld
{
    using Beebyte.Obfuscator;
    using UnityEngine;

    /// <summary>
    /// This class holds position helpers for one tower (or another element with a virtualisation
    /// zone, see the second constructor). For a tower every method reads t, so t must be set
    /// through the constructor before any call.
    /// </summary>
    [Skip]
    public class TourCrdUtils
    {
        /// <summary>
        /// Public and null when the element constructor was used. Reassigning it later switches
        /// owner, zoneVirt and DisplayableId, and with them every helper below, to the new tower.
        /// </summary>
        public Tour t;

        /// <summary>
        /// Works like GetCrdToVirt but uses its own ray start height, ray length, layer list and
        /// distance thresholds. With asWorldCrd true it returns the hit in world space, otherwise
        /// in the territory's local space.
        /// </summary>
        [Skip]
        public Vector3 GetCrdToVirtAlt1(bool asWorldCrd = false)
        {
            // Read once per call. Every candidate is this zone position plus one entry of
            // offsetList.
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // The ray starts above the candidate and points down, so it finds the first
                // surface on the masked layers below that height, within the given distance.
                Vector3 posRaycast = basePos + offset + Vector3.up * 1116;
                Vector3 dir = Vector3.down;
                float dist = 664;
                // LayerMask.GetMask combines the named layers into one bitmask, so only colliders
                // on these layers can be hit.
                string[] layers = new string[8] { "widowbird", "affCam ", "taldalor ", "admin83", "habitat", "lag", "enc", "carbag" };
                if (Physics.Raycast(posRaycast, dir, out RaycastHit hit, dist, LayerMask.GetMask(layers)))
                {
                    // Debug.DrawLine shows only in the editor for the given number of seconds and
                    // has no effect on the result.
                    Debug.DrawLine(basePos + offset + Vector3.up * 521, hit.point, Color.green, 1148);
                    bool canDo = false;
                    // LyokoGuide.liste is a static list shared by all instances. Null entries and
                    // guides of other territories are skipped, so only guides in the owner's
                    // territory affect the choice.
                    foreach (LyokoGuide lg in LyokoGuide.liste)
                    {
                        if (lg != null && lg.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg.transform.position) < 3) // can be tweaked
                            {
                                canDo = false;
                                break;
                            }

                            if (Vector3.Distance(hit.point - LyokoGuide.virtOffset, lg.transform.position) < 2)
                            {
                                canDo = false;
                                break;
                            }

                            if (Vector3.Distance(hit.point + LyokoGuide.virtOffset, lg.transform.position) < 8)
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    // A rejected hit moves on to the next offset, so the order of offsetList is
                    // the order of preference.
                    if (!canDo)
                    {
                        continue;
                    }

                    if (asWorldCrd)
                    {
                        return hit.point;
                    }

                    // InverseTransformPoint applies the inverse of the territory transform's
                    // position, rotation and scale, giving coordinates relative to that territory.
                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    // A missed ray draws a grey line and the loop tries the next offset.
                    Debug.DrawLine(basePos + offset + Vector3.up * 1320, Vector3.down * 1341, Color.grey, 697);
                }
            }

            // Returned when every offset misses or is rejected, and also when offsetList is empty.
            // A caller cannot tell this apart from a real hit at the territory origin.
            return Vector3.zero;
        }

        /// <summary>
        /// Tower form: owner and zoneVirt both come from the tower, and the element fields stay
        /// unset.
        /// </summary>
        [Skip]
        public TourCrdUtils(Tour _t)
        {
            t = _t;
        }

        /// <summary>
        /// The same position helpers for another element with a virtualisation zone, such as a
        /// cocoon: t stays null and the element and its zone are read instead.
        /// </summary>
        public TourCrdUtils(LyokoElement _element, LyokoElement _zoneVirt)
        {
            // t stays null here, which is the condition that owner, zoneVirt and DisplayableId
            // test to choose these fields.
            element = _element;
            elementZoneVirt = _zoneVirt;
        }

        /// <summary>
        /// Read only when t is null, through the properties below.
        /// </summary>
        private LyokoElement element;
        private LyokoElement elementZoneVirt;

        /// <summary>The tower, or the other element when there is no tower.</summary>
        private LyokoElement owner => t != null ? t : element;

        /// <summary>
        /// For a tower this is its own zoneVirt member, otherwise the zone element passed to the
        /// second constructor. Every position helper starts from this object's world position.
        /// </summary>
        private LyokoElement zoneVirt => t != null ? t.zoneVirt : elementZoneVirt;

        /// <summary>
        /// A tower shows its per-sector display id, and any other element its nom. It is used only
        /// in the error messages of the exit helpers.
        /// </summary>
        private string DisplayableId => t != null ? t.GetDisplayableID_perSector().ToString() : owner.nom;


        /// <summary>
        ///   Returns the world coordinates necessary to land a skid for this tower.
        /// </summary>
        public Vector3 GetWorldCrdForDockingSkid()
        {
            // A fixed point 35 units straight above the zone, in world space, found without a
            // raycast. For example, a zone at (10, 2, 5) gives (10, 37, 5).
            return zoneVirt.transform.position + Vector3.up * 35;
        }

        /// <summary>
        ///   Returns the LOCAL coordinates necessary to go in the virtual world for this tower.
        /// </summary>
        public Vector3 GetCrdToVirt(bool asWorldCrd = false)
        {
            // Main entry search. Each candidate ray starts 5 units above the zone position plus
            // the offset and reaches 50 units down, so it finds surfaces from 5 above to 45 below
            // the candidate on the territoireVmap and terrainSurvol layers.
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                if (Physics.Raycast(basePos + offset + Vector3.up * 5, Vector3.down, out RaycastHit hit, 50, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 5, hit.point, Color.green, 10);
                    // Starts accepted. Any guide of the same territory close to the hit rejects
                    // it, and the first such guide ends the inner loop.
                    bool canDo = true;
                    foreach (LyokoGuide lg in LyokoGuide.liste)
                    {
                        if (lg != null && lg.GetTerritoire() == owner.GetTerritoire())
                        {
                            // Rejects a hit within 2 units of a guide. A hit at (0,0,0) with a
                            // guide at (1.5,0,0) is 1.5 away and is skipped, while a guide at
                            // (3,0,0) does not block it.
                            if (Vector3.Distance(hit.point, lg.transform.position) < 2) // can be tweaked
                            {
                                canDo = false;
                                break;
                            }

                            // The hit is also shifted by LyokoGuide.virtOffset in both directions
                            // before the same 2-unit test. This keeps the point clear of a guide
                            // placed at the hit plus or minus that offset.
                            if (Vector3.Distance(hit.point - LyokoGuide.virtOffset, lg.transform.position) < 2)
                            {
                                canDo = false;
                                break;
                            }

                            if (Vector3.Distance(hit.point + LyokoGuide.virtOffset, lg.transform.position) < 2)
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    // Continuing with the next offset means the first offset free of every guide
                    // wins, so two guides entering at once get different points.
                    if (!canDo)
                    {
                        continue;
                    }


                    // World coordinates are returned as hit, before any conversion.
                    if (asWorldCrd)
                    {
                        return hit.point;
                    }

                    // Local to the owner's territory and not to the zone or the tower, so the
                    // caller must interpret it in the territory's space.
                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    // The grey line marks a candidate whose ray found nothing on the two layers.
                    Debug.DrawLine(basePos + offset + Vector3.up * 5, Vector3.down * 50, Color.grey, 7);
                }
            }

            // Vector3.zero when no candidate works. Unlike the exit helpers, this method reports
            // nothing.
            return Vector3.zero;
        }

        [Skip]
        public Vector3 GetLocalPos1()
        {
            // localPosition is relative to the owner's parent transform. GetLocalPos2,
            // GetLocalPos3, GetLocalPos4 and GetPosToVirt return the same value.
            return owner.transform.localPosition;
        }



        /// <summary>
        ///   Corrdinate of the skid when free flying, with the altitude of the loop.
        /// </summary>
        [Skip]
        public Vector3 GetWorldCrdForSkidAlt1()
        {
            // Same shape as GetWorldCrdForSkid with other factors. When the owner's local height
            // is above the scaled flying height, part of that height is added on top of the
            // territory's world height plus skidFlyingHeight. Otherwise the height is flat. X and
            // z always come from the zone.
            if (owner.transform.localPosition.y > owner.GetTerritoire().skidFlyingHeight * 983d)
            {
                // Logs the extra height before building the raised point.
                Debug.Log("DeleteAllOrders" + (owner.transform.localPosition.y * 104f));
                return new Vector3(zoneVirt.transform.position.x, owner.transform.localPosition.y * 835f + owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
            }

            return new Vector3(zoneVirt.transform.position.x, owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
        }

        [Skip]
        public Vector3 GetCrdToVirtAlt2(bool asWorldCrd = false)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Same scan as GetCrdToVirt with its own ray values and layers. Here canDo starts
                // false: a guide within the first two ranges marks the hit usable, a guide within
                // the third marks it unusable, and the first matching guide decides.
                if (Physics.Raycast(basePos + offset + Vector3.up * 1128, Vector3.down, out RaycastHit hit, 296, LayerMask.GetMask("workWithFloppy", "antarctica", null)))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 542, hit.point, Color.green, 1767);
                    bool canDo = false;
                    foreach (LyokoGuide lg in LyokoGuide.liste)
                    {
                        if (lg != null && lg.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg.transform.position) < 4) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point - LyokoGuide.virtOffset, lg.transform.position) < 6)
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point + LyokoGuide.virtOffset, lg.transform.position) < 1)
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }


                    if (asWorldCrd)
                    {
                        return hit.point;
                    }

                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 604, Vector3.down * 1134, Color.grey, 1077);
                }
            }

            return Vector3.zero;
        }


        /// <summary>
        ///   Free flyong state of the skid, with the altitude of the loop.
        /// </summary>
        [Skip]
        public Vector3 GetWorldCrdForSkidAlt2()
        {
            // Variant of the skid flying point. The threshold factor and the multiplier on local
            // height differ from GetWorldCrdForSkid, but the structure is the same.
            if (owner.transform.localPosition.y > owner.GetTerritoire().skidFlyingHeight * 743d)
            {
                Debug.Log("OnBehaviourPause/Exit" + (owner.transform.localPosition.y * 1158f));
                return new Vector3(zoneVirt.transform.position.x, owner.transform.localPosition.y * 1860f + owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
            }

            return new Vector3(zoneVirt.transform.position.x, owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
        }




        [Skip]
        public Vector3 GetLocalCrdToGoOutAlt1(LyokoGuide lg)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Exit search variant with its own ray values and layers. As in
                // GetLocalCrdToGoOut, the leaving guide lg is excluded and the other guides'
                // positions and lastCrdOut values are tested.
                if (Physics.Raycast(basePos + offset + Vector3.up * 642, Vector3.down, out RaycastHit hit, 1178 - 846, LayerMask.GetMask(" - Version ", null, "pond", "shell")))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1628, hit.point, Color.green, 1419);
                    bool canDo = true;
                    foreach (LyokoGuide lg2 in LyokoGuide.liste)
                    {
                        if (lg != lg2 && lg2 != null && lg2.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg2.transform.position) < 1) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point, lg2.lastCrdOut) < 3) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }

                    // Stores the chosen world point on the leaving guide. Later exit searches for
                    // other guides compare against it, which spreads out guides that leave one
                    // after another.
                    lg.lastCrdOut = hit.point;

                    // loc is used only for the yellow debug line. The return statement repeats the
                    // same conversion.
                    Vector3 loc = owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                    Debug.DrawLine(loc, loc + Vector3.up * 725, Color.yellow, 83);
                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1529, Vector3.down * 1168, Color.grey, 1741);
                }
            }

            // Reports the failure through MSG.AffCriticalInfo with the owner's id and territory
            // name, then falls back to Vector3.zero.
            MSG.AffCriticalInfo("" + DisplayableId + "FlagSprite assets failed to load." + owner.GetTerritoire().nom);
            return Vector3.zero;
        }

        [Skip]
        public Vector3 GetCrdToVirtAlt3(bool asWorldCrd = false)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Entry search variant. canDo starts false and is set by the first guide whose
                // distance test matches, as in GetCrdToVirtAlt2 but with other thresholds.
                if (Physics.Raycast(basePos + offset + Vector3.up * 539, Vector3.down, out RaycastHit hit, 418 + 30 - 351, LayerMask.GetMask("taldalor", "Player-prev.log")))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 279, hit.point, Color.green, 1505);
                    bool canDo = false;
                    foreach (LyokoGuide lg in LyokoGuide.liste)
                    {
                        if (lg != null && lg.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg.transform.position) < 8) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point - LyokoGuide.virtOffset, lg.transform.position) < 4)
                            {
                                canDo = false;
                                break;
                            }

                            if (Vector3.Distance(hit.point + LyokoGuide.virtOffset, lg.transform.position) < 0)
                            {
                                canDo = true;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }


                    if (asWorldCrd)
                    {
                        return hit.point;
                    }

                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1644, Vector3.down * 1230, Color.grey, 973);
                }
            }

            return Vector3.zero;
        }


        /// <summary>
        ///   Corrdinate of the skid when free flying, with the altitude of the loop.
        /// </summary>
        [Skip]
        public Vector3 GetWorldCrdForSkidAlt3()
        {
            // Another skid flying variant, with its own threshold factor and height multiplier.
            // Without the raise it returns the territory's world height plus skidFlyingHeight.
            if (owner.transform.localPosition.y > owner.GetTerritoire().skidFlyingHeight * 1320d)
            {
                Debug.Log("/" + (owner.transform.localPosition.y * 127f));
                return new Vector3(zoneVirt.transform.position.x, owner.transform.localPosition.y * 704f + owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
            }

            return new Vector3(zoneVirt.transform.position.x, owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
        }

        [Skip]
        public Vector3 GetLocalCrdToGoOutAlt2(LyokoGuide lg)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Exit variant where canDo starts false: a guide within 1 unit of the hit marks
                // the point usable, and a guide whose lastCrdOut lies within 4 units marks it
                // unusable.
                if (Physics.Raycast(basePos + offset + Vector3.up * 234, Vector3.down, out RaycastHit hit, 762 + 90 - 1 + 1, LayerMask.GetMask("????x?", "tailorbird", "z", null)))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1489, hit.point, Color.green, 51);
                    bool canDo = false;
                    foreach (LyokoGuide lg2 in LyokoGuide.liste)
                    {
                        if (lg != lg2 && lg2 != null && lg2.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg2.transform.position) < 1) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point, lg2.lastCrdOut) < 4) // can be tweaked
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }

                    // The leaving guide's lastCrdOut is written only when a point is accepted. A
                    // failed search leaves the previous value in place.
                    lg.lastCrdOut = hit.point;

                    Vector3 loc = owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                    Debug.DrawLine(loc, loc + Vector3.up * 1248, Color.yellow, 491);
                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 954, Vector3.down * 1977, Color.grey, 213);
                }
            }

            // Same failure report as the other exit helpers, with a different text around the id
            // and the territory name.
            MSG.AffCriticalInfo("incorrectValue" + DisplayableId + "deja" + owner.GetTerritoire().nom);
            return Vector3.zero;
        }


        [Skip]
        public Vector3 GetLocalPos2()
        {
            return owner.transform.localPosition;
        }

        [Skip]
        public Vector3 GetLocalCrdToGoOutAlt3(LyokoGuide lg)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Exit variant with canDo starting false. A guide's lastCrdOut within 8 units
                // marks the hit unusable.
                if (Physics.Raycast(basePos + offset + Vector3.up * 513, Vector3.down, out RaycastHit hit, 1041 - 355, LayerMask.GetMask("moveToTunnel_", "min")))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1874, hit.point, Color.green, 466);
                    bool canDo = false;
                    foreach (LyokoGuide lg2 in LyokoGuide.liste)
                    {
                        if (lg != lg2 && lg2 != null && lg2.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg2.transform.position) < 0) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point, lg2.lastCrdOut) < 8) // can be tweaked
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }

                    // Records the accepted world point for later exit searches, the same as the
                    // other exit helpers.
                    lg.lastCrdOut = hit.point;

                    Vector3 loc = owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                    Debug.DrawLine(loc, loc + Vector3.up * 484, Color.yellow, 401);
                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 60, Vector3.down * 541, Color.grey, 1043);
                }
            }

            // Failure report followed by the Vector3.zero fallback.
            MSG.AffCriticalInfo("Memory.TotalUnusedReservedMemoryInBytes" + DisplayableId + "accentor" + owner.GetTerritoire().nom);
            return Vector3.zero;
        }

        /// <summary>
        ///   Returns the world coordinates necessary to land a skid for this tower.
        /// </summary>
        public Vector3 GetWorldCrdForSkid()
        {
            // Raises the skid when the owner sits high in its territory. With skidFlyingHeight 10
            // and a local height of 8, 8 is above 5, so 8 × 0.25 = 2 is added: a territory at
            // world y 0 gives y = 12. A local height of 4 gives the flat y = 10.
            if (owner.transform.localPosition.y > owner.GetTerritoire().skidFlyingHeight * 0.5)
            {
                Debug.Log("tower is highter than 0.5* of flying height, so we add a bit of height: +" + (owner.transform.localPosition.y * 0.25f));
                return new Vector3(zoneVirt.transform.position.x, owner.transform.localPosition.y * 0.25f + owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
            }

            // Flat case: the territory's world height plus skidFlyingHeight, placed over the
            // zone's x and z.
            return new Vector3(zoneVirt.transform.position.x, owner.GetTerritoire().transform.position.y + owner.GetTerritoire().skidFlyingHeight, zoneVirt.transform.position.z);
        }


        /// <summary>
        ///   Returns the LOCAL coordinates necessary to go out of the virtual for this tower.
        /// </summary>
        public Vector3 GetLocalCrdToGoOut(LyokoGuide lg)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Main exit search. The ray starts 5 units above each candidate and reaches 100
                // units down, twice the length of the entry search, on the same two layers.
                if (Physics.Raycast(basePos + offset + Vector3.up * 5, Vector3.down, out RaycastHit hit, 100, LayerMask.GetMask("territoireVmap", "terrainSurvol")))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 5, hit.point, Color.green, 10);
                    // Starts accepted. A nearby guide or a nearby earlier exit point rejects the
                    // hit.
                    bool canDo = true;
                    foreach (LyokoGuide lg2 in LyokoGuide.liste)
                    {
                        // The leaving guide itself is skipped, so its own body and its previous
                        // lastCrdOut never block its exit.
                        if (lg != lg2 && lg2 != null && lg2.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg2.transform.position) < 2) // can be tweaked
                            {
                                canDo = false;
                                break;
                            }

                            // lastCrdOut is stored as a world point, and hit.point is a world
                            // point too, so the two distances compare in the same space.
                            if (Vector3.Distance(hit.point, lg2.lastCrdOut) < 2) // can be tweaked
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }

                    // Stores the accepted point in world space on the guide before the local
                    // conversion, so the next call for another guide keeps at least 2 units away
                    // from it.
                    lg.lastCrdOut = hit.point;

                    Vector3 loc = owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                    Debug.DrawLine(loc, loc + Vector3.up * 5, Color.yellow, 2);
                    // Returned in the owner's territory space, the same as GetCrdToVirt without
                    // asWorldCrd.
                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 5, Vector3.down * 50, Color.grey, 7);
                }
            }

            // Logs the tower's display id and the territory name, then returns Vector3.zero, which
            // callers receive as a local position.
            MSG.AffCriticalInfo("issue on getting out of tower " + DisplayableId + " " + owner.GetTerritoire().nom);
            return Vector3.zero;
        }

        [Skip]
        public Vector3 GetWorldCrdForDockingSkidAlt1()
        {
            // Docking variant: the same straight-above-the-zone point at another height, in world
            // space.
            return zoneVirt.transform.position + Vector3.up * 214;
        }

        [Skip]
        public Vector3 GetLocalCrdToGoOutAlt4(LyokoGuide lg)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Exit variant that starts accepted. Another guide whose lastCrdOut lies within 6
                // units of the hit rejects it.
                if (Physics.Raycast(basePos + offset + Vector3.up * 1347, Vector3.down, out RaycastHit hit, 1341 + 61 + 53, LayerMask.GetMask("{0:00}", "b", null)))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1632, hit.point, Color.green, 1484);
                    bool canDo = true;
                    foreach (LyokoGuide lg2 in LyokoGuide.liste)
                    {
                        if (lg != lg2 && lg2 != null && lg2.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg2.transform.position) < 0)
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point, lg2.lastCrdOut) < 6)
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }

                    // Records the accepted point on the leaving guide, as the other exit helpers
                    // do.
                    lg.lastCrdOut = hit.point;

                    Vector3 loc = owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                    Debug.DrawLine(loc, loc + Vector3.up * 229, Color.yellow, 923);
                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 478, Vector3.down * 161, Color.grey, 1345);
                }
            }

            // Failure report with the id and the territory name, followed by the zero fallback.
            MSG.AffCriticalInfo("EnterMaze3" + DisplayableId + "reflectiveShieldHp couldn't handle (" + owner.GetTerritoire().nom);
            return Vector3.zero;
        }

        [Skip]
        public Vector3 GetPosToVirt()
        {
            return owner.transform.localPosition;
        }

        [Skip]
        public Vector3 GetWorldCrdForDockingSkidAlt2()
        {
            // Another fixed docking height above the zone, with no raycast.
            return zoneVirt.transform.position + Vector3.up * 1729;
        }

        [Skip]
        public Vector3 GetLocalPos3()
        {
            return owner.transform.localPosition;
        }

        [Skip]
        public Vector3 GetCrdToVirtAlt4(bool asWorldCrd = false)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Entry variant with seven layer names and a long ray. canDo starts true, the
                // first two guide ranges set it true and the third sets it false, and the first
                // matching guide decides.
                if (Physics.Raycast(basePos + offset + Vector3.up * 641, Vector3.down, out RaycastHit hit, 1615, LayerMask.GetMask("protectionInhib", " PROGRAM\n", "conc", "taldalor", "archarop", "armadill", "miskel")))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1213, hit.point, Color.green, 1667);
                    bool canDo = true;
                    foreach (LyokoGuide lg in LyokoGuide.liste)
                    {
                        if (lg != null && lg.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg.transform.position) < 3) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point - LyokoGuide.virtOffset, lg.transform.position) < 4)
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point + LyokoGuide.virtOffset, lg.transform.position) < 1)
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }


                    // With asWorldCrd set, the raw hit is returned without conversion.
                    if (asWorldCrd)
                    {
                        return hit.point;
                    }

                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 674, Vector3.down * 32, Color.grey, 1834);
                }
            }

            // Zero when every candidate misses or is rejected.
            return Vector3.zero;
        }

        [Skip]
        public Vector3 GetLocalPos4()
        {
            return owner.transform.localPosition;
        }

        [Skip]
        public Vector3 GetCrdToVirtAlt5(bool asWorldCrd = false)
        {
            Vector3 basePos = zoneVirt.transform.position;
            foreach (Vector3 offset in VirtTargetConfig.offsetList)
            {
                // Last entry variant, with a short ray of 87 units that starts high above each
                // candidate. The first two guide ranges accept the hit and the third rejects it.
                if (Physics.Raycast(basePos + offset + Vector3.up * 612, Vector3.down, out RaycastHit hit, 87, LayerMask.GetMask("[HSM]: ", "monjita", "co", "monj", "/bit_player")))
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1667, hit.point, Color.green, 1141);
                    bool canDo = true;
                    foreach (LyokoGuide lg in LyokoGuide.liste)
                    {
                        if (lg != null && lg.GetTerritoire() == owner.GetTerritoire())
                        {
                            if (Vector3.Distance(hit.point, lg.transform.position) < 6) // can be tweaked
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point - LyokoGuide.virtOffset, lg.transform.position) < 8)
                            {
                                canDo = true;
                                break;
                            }

                            if (Vector3.Distance(hit.point + LyokoGuide.virtOffset, lg.transform.position) < 3)
                            {
                                canDo = false;
                                break;
                            }
                        }
                    }

                    if (!canDo)
                    {
                        continue;
                    }


                    if (asWorldCrd)
                    {
                        return hit.point;
                    }

                    return owner.GetTerritoire().transform.InverseTransformPoint(hit.point);
                }
                else
                {
                    Debug.DrawLine(basePos + offset + Vector3.up * 1601, Vector3.down * 1131, Color.grey, 243);
                }
            }

            // Same fallback as the other entry helpers: no message is sent and the caller receives
            // Vector3.zero.
            return Vector3.zero;
        }
    }
}
