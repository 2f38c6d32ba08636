/*
 * Draws a line from a guide to its objective. SetTarget makes the target follow the guide's
 * objectif, which FixedUpdate checks every physics step. SetTargetAndObjective fixes the target
 * instead. FixedUpdate shows the line only when both ends are in the same territory, and Update
 * moves the endpoints every frame. The world's shared destroyed-tower marker is switched by
 * OnUpdateTo and SetNull and placed by Update. Once the guide is gone, Update deactivates the
 * line.
 */
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.VirtualWorld
{

    public class DestinationLine : MonoBehaviour
    {
        
        private LyokoGuide from;
        private LyokoElement to;


        
        public LineRenderer lr;
        /// <summary>
        /// Vertical offset added to the target end: 5 for an intact tower or koloss base, otherwise
        /// 0.
        /// </summary>
        private Vector3 heightBonusTo = new Vector3(0, 0, 0);
        
        /// <summary>
        /// True when the target is a tower whose status is destroyed.
        /// </summary>
        [SerializeField] private bool toDestroyedTower;
        
        private bool autoObjectiveFromGuide = true;


        /// <summary>
        /// Acts only while active, so calling it on an inactive line leaves the shared marker
        /// alone.
        /// </summary>
        public void SetNull()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
                toDestroyedTower = false;

                AbstractVirtualWorld.instance.destroyedTowerTarget.SetActive(false);
            }
        }
        /// <summary>
        /// Clearing the target means the first FixedUpdate sees a change whenever the guide already
        /// has an objective. The line stays hidden until then.
        /// </summary>
        public void SetTarget(LyokoGuide _from = null) //facultatif le deuxième mais automatique du coup 
        {
            autoObjectiveFromGuide = true;
            from = _from;
            to = null;
            gameObject.SetActive(true);
            lr.enabled = false;
        }

        /// <summary>
        /// Fixed mode: the destroyed-tower flag is worked out once here and is not rechecked later.
        /// </summary>
        public void SetTargetAndObjective(LyokoGuide _from, LyokoElement _to) //si on veut une quête, on définit les cibles
        {
            autoObjectiveFromGuide = false;
            from = _from;
            to = _to;
            gameObject.SetActive(true);
            lr.enabled = false;

            OnUpdateTo(to);
        }
        private void OnUpdateTo(LyokoElement _to)
        {
            // Only a Tour element with destroyed status sets the flag, and that element is
            // expected to carry a Tour component.
            if (_to != null && _to.elementType == ElementTypes.Tour && _to.GetComponent<Tour>().status == VirtualBuildStatus.destroyed)
            {
                toDestroyedTower = true;
            }
            else
            {
                toDestroyedTower = false;

            }
            AbstractVirtualWorld.instance.destroyedTowerTarget.SetActive(toDestroyedTower);
        }

        private void FixedUpdate()
        {
            if (from == null)
                return;


            if (autoObjectiveFromGuide)
            {
                // The change is found by comparing references. Each new objective recomputes the
                // flag, the height offset and visibility.
                if (from.objectif != to) //à chaque nouveau choix d'objectif
                {
                    to = from.objectif;
                    OnUpdateTo(to);
                    if (from.objectif != null)
                    {
                        CalculateHeightBonus();
                        lr.enabled = to.GetTerritoire() == from.GetTerritoire();
                    }
                    else
                    {
                        lr.enabled = false;
                    }
                }
                // Visibility is refreshed every step even without a new objective, so it follows
                // either end moving between territories.
                if (from.objectif == to && to != null)
                    lr.enabled = to.GetTerritoire() == from.GetTerritoire();
            }
            else
            {
                // The offset is recomputed every step, but from the flag set in
                // SetTargetAndObjective.
                CalculateHeightBonus();

                if (to != null)
                    lr.enabled = to.GetTerritoire() == from.GetTerritoire();
                else
                    lr.enabled = false;
            }
        }
        private void CalculateHeightBonus()
        {
            if (to != null)
            {
                switch (to.elementType)
                {
                    // For example, an intact tower at (10,0,20) gives an end point of (10,5,20). A
                    // destroyed one gives (10,0,20), and the marker is placed there.
                    case ElementTypes.Tour:
                    case ElementTypes.kolossBase:
                        if (toDestroyedTower)
                        { heightBonusTo = new Vector3(0, 0f, 0f); }
                        else { heightBonusTo = new Vector3(0, 5f, 0f); }
                        break;
                    default:
                        heightBonusTo = new Vector3(0, 0f, 0f);
                        break;
                }
            }
            else
            {
                heightBonusTo = new Vector3(0, 0f, 0f);
            }
        }
        private void Update()
        {
            if (from != null)
            {
                if (to != null)
                {
                    // Endpoints are updated every frame even while the renderer is disabled, so
                    // the line is in place the moment it is shown.
                    lr.SetPosition(0, from.transform.position);
                    lr.SetPosition(1, to.transform.position + heightBonusTo);

                    if (toDestroyedTower)
                    {
                        AbstractVirtualWorld.instance.destroyedTowerTarget.transform.position = to.transform.position + heightBonusTo;
                    }
                }
                else
                {
                    this.lr.enabled = false;
                }
            }
            else
            {
                // A destroyed guide also compares equal to null through Unity's overloaded
                // equality, which lands here.
                SetNull();
            }
        }
        public  bool IsFrom(LyokoGuide guide)
        {
            return from == guide;
        }
    }
}
