using System.Collections.Generic;
using UnityEngine;

namespace LanvoVo
{
	/// <summary>
	/// Builds a gridSize.x by gridSize.y grid of clones, using prefabBorder on the outer ring when
	/// hasBorder is set, and records each clone's local position in one of two lists so other code
	/// can read copies of them.
	/// </summary>
	public class GridTest : MonoBehaviour
	{
		public bool hasBorder = true;
		public Vector3 gridOffset = Vector3.zero;
		
		public GameObject prefab, prefabBorder;
		public List<Vector3> v3_localPositions = new List<Vector3>();
		public List<Vector3> v3_localPositionsBorders = new List<Vector3>();
		public int totalInstances = 200;
		public Vector2 gridSize = new Vector2(10, 10);
		/// <summary>
		/// Spacing between neighbouring cells, in local units.
		/// </summary>
		public float ecartement = 5,gridMultiplier;
		public Vector2 dontSpawnAt = new Vector2(10, 10);
		/// <summary>
		/// Jagged array indexed [x][y]; a cell skipped through dontSpawnAt stays null.
		/// </summary>
		public GameObject[][] objects;
		public bool generateInside, generateOnStart = true,recenter,dontSpawnAtPos;

        /// <summary>
        /// prefab is hidden on wake so the template itself stays invisible; Generate switches it on
        /// only while cloning.
        /// </summary>
        private void Awake()
        {
            prefab.SetActive(false);
            if (generateOnStart)
            {
                Generate();
            }
        }

        /// <summary>
        /// Returns a new list so callers can change it without touching the stored positions.
        /// </summary>
        public List<Vector3> GetAllVector3Copy()
        {
            return new List<Vector3>(v3_localPositions);
        }

        public List<Vector3> GetAllVector3_Borders_Copy()
        {
            return new List<Vector3>(v3_localPositionsBorders);
        }

        /// <summary>
        /// Rebuilds the grid from scratch; ClearAll runs first so positions from an earlier run do
        /// not pile up in the lists.
        /// </summary>
        public void Generate()
        {
            // Clones copy the template's active state, so the prefab is switched on here to make
            // the inner clones active.
            prefab.SetActive(true);
            ClearAll();

            objects = new GameObject[(int)gridSize.x][];
            for (int x = 0; x < gridSize.x; x++)
            {
                objects[x] = new GameObject[(int)gridSize.y];
                for (int y = 0; y < gridSize.y; y++)
                {
                    // dontSpawnAt is compared with cell indices, not with positions.
                    if (dontSpawnAtPos)
                        if (y == dontSpawnAt.y && x == dontSpawnAt.x)
                            continue;

                    GameObject clone;
                    //du coté de la border
                    if (hasBorder)
                    {
                        // A cell is on the border when it sits in the first or last row or column;
                        // a 10 by 10 grid gives 36 border cells and 64 inner ones.
                        if (y == 0 || y == gridSize.y - 1 || x == 0 || x == gridSize.x - 1)
                        {
                            clone = Instantiate(prefabBorder);
                        }
                        else
                        {
                            clone = Instantiate(prefab);
                        }
                    }
                    else
                    {
                        clone = Instantiate(prefab);
                    }

                    // Without generateInside the clone is left unparented at the position
                    // Instantiate gave it, and that position is what gets recorded.
                    if (generateInside)
                    {
                        clone.transform.SetParent(transform);

                        if (recenter)
                        {
                            // Shifts the grid so it straddles the parent's origin, then adds half
                            // the clone's scale. With ecartement 5, size 10 and scale 1, x runs
                            // from -24.5 at index 0 to 20.5 at index 9.
                            clone.transform.localPosition =
                                new Vector3(
                                    x * ecartement - ecartement * gridSize.x / 2f + clone.transform.localScale.x / 2f,
                                    0, y * ecartement - ecartement * gridSize.y / 2f + clone.transform.localScale.z / 2f) + gridOffset;
                        }
                        else
                        {
                            clone.transform.localPosition = new Vector3(x * ecartement, 0, y * ecartement) + gridOffset;
                        }
                    }

                    objects[x][y] = clone;

                    
                    
                    // Repeats the border test so each position lands in the list matching the
                    // prefab used.
                    if (hasBorder)
                    {
                        if (y == 0 || y == gridSize.y - 1 || x == 0 || x == gridSize.x - 1)
                        {
                            v3_localPositionsBorders.Add(clone.transform.localPosition);
                        }
                        else
                        {
                            v3_localPositions.Add(clone.transform.localPosition);
                        }
                    }
                    else
                    {
                        v3_localPositions.Add(clone.transform.localPosition);
                    }
                }
            }

            prefab.SetActive(false);
        }

        /// <summary>
        /// Destroys the clones but keeps the recorded positions, unlike ClearAll.
        /// </summary>
        public void ClearObjectsOnly()
        {
            if (objects != null)
                if (objects.Length > 0)
                {
                    foreach (var table in objects)
                    {
                        if (table.Length > 0)
                        {
                            foreach (GameObject o in table)
                            {
                                // DestroyImmediate removes the object at once rather than at the
                                // end of the frame.
                                DestroyImmediate(o);
                            }
                        }
                    }
                }
            // Reset to an empty array so a second clear finds nothing to destroy.
            objects = new GameObject[0][];
        }

        public void ClearAll()
        {
            if (objects != null)
                if (objects.Length > 0)
                {
                    foreach (var table in objects)
                    {
                        if (table.Length > 0)
                        {
                            foreach (GameObject o in table)
                            {
                                DestroyImmediate(o);
                            }
                        }
                    }
                }

            objects = new GameObject[0][];

            // Emptying both lists keeps them in step with the destroyed objects.
            v3_localPositions.Clear();
            v3_localPositionsBorders.Clear();
        }
	}
}
