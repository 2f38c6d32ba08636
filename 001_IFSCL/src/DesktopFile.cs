/*
 * Snaps the object's x and y position to a square grid every frame, in the editor as well as in
 * play mode, and keeps the snapped values in public fields while leaving z unchanged.
 */
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL
{
    [ExecuteInEditMode]
    public class DesktopFile : MonoBehaviour
    {
        public enum DesktopFileType
        {
            empty,
            diaryTxtJeremy,
            scans
        }

        public DesktopFileType fileType;
        public float gridSize = 0.2f;

        public float x;
        public float y;

        public void OnClick()
        {
            switch (fileType)
            {
                case DesktopFileType.empty:
                    break;
                case DesktopFileType.diaryTxtJeremy:
                    break;
                case DesktopFileType.scans:
                    break;
            }
        }

        // Update is called once per frame
        public void Update()
        {
            // A zero or negative size turns snapping off and avoids dividing by zero.
            if (gridSize > 0)
            {
                // For example, size 0.2 gives 5, so x 0.33 becomes round(1.65)/5 = 0.4.
                float gSize = (1 / gridSize);
                
                x = Mathf.Round(transform.position.x * gSize) / gSize;
                y = Mathf.Round(transform.position.y * gSize) / gSize;

                transform.position = new Vector3(x, y, transform.position.z);

            }
        }
    }
}
