/*
 * Keeps a marker on one selected map element, offset by the element's kind, optionally turned
 * toward the map camera, joined to the element by a line, and scaled with camera distance.
 * SetPoint chooses the element, and only restarts the marker and plays a sound when the element
 * changes. Hide clears it. Update places the marker each frame while an element is linked, using
 * the camera cached in Start.
 */
using IFSCL.Programs;
using IFSCL;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using LyokoPluginLoader;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace IFSCL.VirtualWorld
{
    public class CibleOver : MonoBehaviour
    {

        public LineRenderer line;

        public LyokoElement linkedPoint;
        public LyokoGuide asGuide;

        private Camera cameraLink;


        public bool lookAtCamera = true;


        
        /// <summary>
        /// Passing the current element again does nothing. Passing null clears the link and guide
        /// reference but leaves the object active.
        /// </summary>
        public void SetPoint(LyokoElement _le)
        {
            if (_le != null && linkedPoint != _le)
            {
                gameObject.SetActive(false);
                // The scale stays zero until the next Update sets it from camera distance.
                gameObject.transform.localScale = new Vector3(0,0,0);
                linkedPoint = _le;
                if (linkedPoint.elementType == ElementTypes.LyokoGuide)
                    asGuide = _le.GetComponent<LyokoGuide>();

                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).PlayOneShot(BanqueSonore.instance.data.cibleOver);

                gameObject.SetActive(true);
            }

            if(_le == null)
            {
                linkedPoint = null;
                asGuide = null;
            }
            

        }

        /// <summary>
        /// With no argument the marker hides unconditionally; with an element, it hides only if
        /// that element is the linked one.
        /// </summary>
        public void Hide(LyokoElement _le = null)
        {
            if(_le == null || linkedPoint == _le)
            {
                gameObject.SetActive(false);
                linkedPoint = null;
            }

        }

        void Start()
        {
            cameraLink = VmapCam.instance.rtCam;
        }

        // Update is called once per frame
        void Update()
        {
            if(linkedPoint != null)
            {
                if (gameObject.transform.parent != cameraLink.transform.parent)
                    gameObject.transform.SetParent(cameraLink.transform);

                if(linkedPoint.elementType == ElementTypes.Tour)
                {
                    gameObject.transform.position = linkedPoint.transform.position + MiniCarte.offsetTower;
                }
                else if (linkedPoint.elementType == ElementTypes.LyokoGuide)
                {
                    // Skidbladnir gets its own offset only outside network territories; inside one
                    // it falls through to the flying or ground cases.
                    if (asGuide.nom == "skidbladnir" && asGuide.GetTerritoire().tType != TerritoireType.reseau)
                        gameObject.transform.position = asGuide.transform.position + MiniCarte.offsetSkidbladnir;

                    else if (asGuide.nom == "gardien" || asGuide.nom == "taldalor")
                        gameObject.transform.position = asGuide.transform.position + MiniCarte.offsetFloatingSphere;

                    else
                    {
                        if (asGuide.HasVol())
                            gameObject.transform.position = asGuide.transform.position + MiniCarte.offsetVol;
                        else
                            gameObject.transform.position = asGuide.transform.position;
                    }
                }
                else
                {
                    gameObject.transform.position = linkedPoint.transform.position;
                }

                if (lookAtCamera)
                    gameObject.transform.LookAt(cameraLink.transform);

                if (line && line.enabled)
                {
                    // The line runs from the offset marker to the element's true position.
                    line.GetComponent<LineRenderer>().SetPosition(0, transform.position);
                    line.GetComponent<LineRenderer>().SetPosition(1, linkedPoint.transform.position);
                }

                float distance = Vector3.Distance(VmapCam.instance.rtCam.gameObject.transform.position, transform.position);

                // Distance 10 gives 0.9, raised to 1; distance 50 gives 2.5. The clamp holds below
                // distance 12.5.
                float scaleFinal = distance*0.04f + 0.5f;

                if (scaleFinal < 1)
                    scaleFinal = 1;

                transform.localScale = new Vector3(scaleFinal,scaleFinal,1);
            }

        }

    }
    
}
