using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using Pathfinding;
using TMPro;
using UnityEngine.UI;

namespace IFSCL.AbstractWorld{
	/// <summary>A class for creating a path evaluated by a certain drawer</summary>
	public class ReplikaPathDrawer: MonoBehaviour
	{
        [ Header("Assignable Objects")]
        /// <summary>Seeker to access a pathfinding file</summary>
        public Seeker seeker;
        /// <summary>LineRenderer for drawing a certain path</summary>
        public LineRenderer[] pathDraw;
       
        /// <summary>Index of the LineRenderer to use for the next path</summary>
        public int lastPathUsed;
        /// <summary>Simple circle to draw at the end of the path</summary>
        public GameObject destinationCircle;
        /// <summary>Select if destination circle will be drawn</summary>
        public bool useDestinationCircle;

		/// <summary>Coroutine for the process of calculating the pathfinding information</summary>
		public Coroutine calculateCC;
		/// <summary>Coroutine for the progressive displaying of the path</summary>
		public Coroutine drawCC;
        /// <summary>progressive draw speed</summary>
        public float progressiveDraw = 0.01f;
        /// <summary>simplify right after creating the path</summary>
       
        public bool doSimplifyAuto = true;
        /// <summary>the intensity of point removal</summary>
        public float simplifyTolerance = 1;
        /// <summary>Whether the paths are currently hidden</summary>
        public bool hidden;
        /// <summary>
        /// The end position where the circle was last shown. DisplayCircle compares against it to
        /// skip redundant animations.
        /// </summary>
        public Vector3 lastCirclePos;

        /// <summary>
        /// The main function for drawing a path
        /// </summary>
        /// <param name="origin">Path start</param>
        /// <param name="target">Path end</param>
        /// <param name="progressive">Display progressively or do it all at once</param>
        /// <param name="usePathfinding">Use A* Pathfinding a more resourceful way to choose a path</param>
        /// <param name="pathStyle">Material style of the path</param>
        public void DrawPath(Vector3 origin, Vector3 target, bool progressive, bool usePathfinding, ReplikaPathStyle pathStyle = ReplikaPathStyle.none)
        {
            // Clears the flag first so the next HidePaths call actually hides this path instead of
            // being skipped by its guard.
            hidden = false;
            Material styleMat = null;
            switch (pathStyle)
            {
                case ReplikaPathStyle.normal:
                    break;
                case ReplikaPathStyle.lockedDoor:
                    // The material is set on the renderer that draws this path, and it stays there.
                    // Normal and none leave whatever material that renderer had last.
                    styleMat = GameSceneData.instance.replika_LockedDoorMat;
                    break;
                case ReplikaPathStyle.unlockedDoor:
                    styleMat = GameSceneData.instance.replika_UnlockedDoorMat;
                    break;
                case ReplikaPathStyle.none:
                    break;
            }
            if (usePathfinding)
            {
                calculateCC = StartCoroutine(calculatePath(origin, target, progressive, styleMat));
            }
            else
            {
                ApplyPathStyle(styleMat);
                DrawCalculatedPath(new List<Vector3>() { origin, target }, progressive);
            }
        }

		/// <summary>
        /// Draws a list of world space points on the next available LineRenderer
        /// </summary>
        /// <param name="currentVectorPath">The points of the path</param>
        /// <param name="progressive">Display progressively or do it all at once</param>
        private void DrawCalculatedPath(List<Vector3> currentVectorPath, bool progressive)
        {
            // Keeps the index before it advances, so this path draws on the current renderer while
            // the next call gets the following one.
            int currentPath = lastPathUsed;
            pathDraw[currentPath].gameObject.SetActive(true);
            pathDraw[currentPath].useWorldSpace = true;
            // Clears any points left from the renderer's previous use before it is drawn again.
            pathDraw[currentPath].positionCount = 0;
            // Cycles through the renderers in turn: with 3 renderers the indices go 0, 1, 2, 0.
            // With a single renderer the index always stays at 0.
            if (pathDraw.Length > 1 && lastPathUsed < pathDraw.Length - 1)
            {
                lastPathUsed++;
            }
            else
            {
                lastPathUsed = 0;
            }
            // A delay of zero or less falls back to drawing the whole path at once.
            if (progressive && progressiveDraw > 0)
            {
                drawCC = StartCoroutine(Pd_DrawProgressive_worldSpace(currentPath, currentVectorPath));
            }
            else
            {
                pathDraw[currentPath].positionCount = currentVectorPath.Count;
                pathDraw[currentPath].SetPositions(currentVectorPath.ToArray());
                if (doSimplifyAuto) //simplify right after creating the path
                {
                    pathDraw[currentPath].Simplify(simplifyTolerance);
                }

				//Place a circle at the last position of the path
                if (pathDraw[currentPath].positionCount > 1)
                {
                    DisplayCircle(pathDraw[currentPath].GetPosition(pathDraw[currentPath].positionCount - 1));
                }
            }
        }
        
        public void Awake()
        {
            destinationCircle.SetActive(false);
            // hidden starts false, so this call runs fully and disables every renderer at startup.
            HidePaths();
        }

        private void DisplayCircle(Vector3 _finalPos)
        {
            if (useDestinationCircle)
            {
                // Restarts the grow animation only when the circle is hidden or has moved, so
                // redrawing to the same end does not make it pop again.
                if (!destinationCircle.gameObject.activeSelf || lastCirclePos != _finalPos)
                {
                    destinationCircle.gameObject.SetActive(true);
                    destinationCircle.gameObject.transform.position = _finalPos;
                    destinationCircle.transform.localScale = Vector3.zero;
                    // Grows the circle from zero to a uniform scale of 6 over half a second.
                    destinationCircle.transform.DOScale(6, 0.5f);
    
                    lastCirclePos = _finalPos;
                }
            }
            else
            {
                // Resets the stored position so that, once the circle is enabled again, the next
                // call always shows it.
                lastCirclePos = Vector3.zero;
                destinationCircle.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sets the sorting order of every path LineRenderer
        /// </summary>
        /// <param name="_a">The sorting order</param>
        public void SetupSorting(int _a)
        {
            foreach (LineRenderer lineRenderer in pathDraw)
            {
                lineRenderer.sortingOrder = _a;
            }
        }
        
        /// <summary>
        /// Hides every path and the destination circle and stops any drawing in progress
        /// </summary>
        public void HidePaths()
        {
            // Repeated calls do nothing until DrawPath clears the flag.
            if (!hidden)
            {
                foreach (var draw in pathDraw)
                {
                    draw.gameObject.SetActive(false);
                }
                Debug.Log("HidePaths");
                // Stops pending work so that a path still being computed or drawn cannot reappear
                // after hiding.
                if (calculateCC != null)
                    StopCoroutine(calculateCC);
                if (drawCC != null)
                    StopCoroutine(drawCC);
                StopAllCoroutines();
                if(destinationCircle.gameObject.activeSelf)
                    destinationCircle.transform.DOKill();
                    destinationCircle.gameObject.SetActive(false);
                hidden = true;
            }

        }

        private void ApplyPathStyle(Material styleMat)
        {
            if (styleMat != null)
                pathDraw[lastPathUsed].material = styleMat;
        }

        private IEnumerator calculatePath(Vector3 origin, Vector3 target, bool progressive, Material styleMat)
        {
            // Start the path:
            Path p = seeker.StartPath(origin, target);
            // Wait for the path to finish calculating:
            yield return StartCoroutine(p.WaitForPath());
            // Draws only a path that finished without error and holds points.
            if (p.error || p.vectorPath.Count == 0)
                yield break;
            ApplyPathStyle(styleMat);
            DrawCalculatedPath(p.vectorPath, progressive);
        }

        #region Progressive Drawing
		/// <summary>
        /// Adds the points of the path one by one, then places the destination circle
        /// </summary>
        /// <param name="currentPath">Index of the LineRenderer used</param>
        /// <param name="currentVectorPath">The points of the path</param>
        /// <returns></returns>
        IEnumerator Pd_DrawProgressive_worldSpace(int currentPath, List<Vector3> currentVectorPath)
        {
        	pathDraw[currentPath].positionCount = 1;
            // The list must hold at least one point, since the first point is placed before the
            // loop.
            pathDraw[currentPath].SetPosition(0, currentVectorPath[0]);
            for (int i = 1; i < currentVectorPath.Count; i++)
            {
        		pathDraw[currentPath].positionCount = i + 1;
				pathDraw[currentPath].SetPosition(i, currentVectorPath[i]);
                // Waits once per added point. For example, 50 points at 0.01 s each take about
                // 0.49 s, because there are 49 waits.
                yield return new WaitForSeconds(progressiveDraw);
            }
            DisplayCircle(currentVectorPath[currentVectorPath.Count - 1]);
        }
        #endregion
	}
}
