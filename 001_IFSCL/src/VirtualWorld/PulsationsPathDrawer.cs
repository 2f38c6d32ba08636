/*
 * Finds a route between two points or scene elements with a Seeker and draws it on a pool of
 * LineRenderers, moving to the next renderer for each new path. DrawPath starts a coroutine that
 * waits for the pathfinder and then copies the route's points into one line. HidePaths turns off
 * every line and stops running coroutines, and Awake calls it so all lines start hidden.
 */
using Pathfinding;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
   public class PulsationsPathDrawer : MonoBehaviour
   {
      public Seeker seeker;
      public float progressiveDraw = 0.01f;

      public bool doSimplifyAuto = true;
      public float simplifyTolerance = 1f;
      public LineRenderer[] pathDraw;

      public int lastPathUsed = 0;
      public Coroutine calculateCC;
      public Coroutine drawCC;

      public PulsationsPathDrawer pulsationsPathDrawer;
      
      public void DrawPath(LyokoElement _origin, LyokoElement _target,Territoire level)
      {
         LyokoElement origin = _origin;
         LyokoElement target = _target;

         if(origin == null)
         {
            Debug.Log("no path to draw: origin not found");
            return;
         }

         if(target == null)
         {
            Debug.Log("no path to draw: target not found");
            return;
         }

         DrawPath(origin.transform.position, target.transform.position,level);
      }
   

      public void DrawPath(Vector3 origin, Vector3 target,Territoire level)
      {
         // Only the latest handle is kept here, so HidePaths can stop this coroutine.
         calculateCC = StartCoroutine(CalculateAndDrawPath (origin, target,level));
      }

      //draw whole path at once
      IEnumerator CalculateAndDrawPath(Vector3 origin, Vector3 target,Territoire level)
      {
         Path p = seeker.StartPath(origin, target);
         // Waits until the pathfinder has finished this request; a request that failed or was
         // cancelled by a newer one draws nothing.
         yield return StartCoroutine(p.WaitForPath());
         if (p.error) yield break;
         DrawCalculatedPath(p.vectorPath);
      }

      void DrawCalculatedPath(List<Vector3> currentVectorPath)
      {
         // The index is read before lastPathUsed advances, so the rotation goes round the pool:
         // with three renderers, calls use 0, 1, 2, then 0 again. A pool of one always reuses
         // index 0.
         int dpIndex = lastPathUsed;
         pathDraw[dpIndex].gameObject.SetActive(true);
         pathDraw[dpIndex].useWorldSpace = true;
         pathDraw[dpIndex].positionCount = 0;
         if(pathDraw.Length > 1 && lastPathUsed < pathDraw.Length - 1)
            lastPathUsed++;
         else
            lastPathUsed = 0;

         // The count is set to match the array so that every route point is placed.
         pathDraw[dpIndex].positionCount = currentVectorPath.Count;
         pathDraw[dpIndex].SetPositions(currentVectorPath.ToArray());

         // This drops points that lie within simplifyTolerance of the line.
         if (doSimplifyAuto)
            pathDraw[dpIndex].Simplify(simplifyTolerance);
      }

      public void HidePaths()
      {
         foreach(LineRenderer p in pathDraw)
         {
            p.gameObject.SetActive(false);
         }
         if(calculateCC != null) StopCoroutine(calculateCC);
         if(drawCC != null) StopCoroutine(drawCC);
         // This also stops every other coroutine on this component, including the nested
         // WaitForPath ones.
         StopAllCoroutines();
      }

      public void Awake()
      {
         HidePaths();
      }
   }
}
