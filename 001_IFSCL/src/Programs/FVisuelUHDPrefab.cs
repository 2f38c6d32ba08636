/*
 * Unity component for a program view that holds its UI, camera and layer references, spawns a map
 * graphic into a moving container, and tilts the world's UHD directional light by territory. Awake
 * caches the program instance that Update relies on. Each frame, Update reads the territory of
 * that program's linked guide and rewrites the light only when the forest state changes.
 */
using Beebyte.Obfuscator;
using IFSCL.VirtualWorld;
using LyokoAPI;
using Translations;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FVisuelUHDPrefab : FContentPrefab
    {
        public RectTransform rawImageContainer;
        public Image maskComplet;
        public Animator scanLineJitterAnm;

        public Annexe annexe;
        public CarteGraph carteanim;
        public ProgramsF af;
        public PrgVisuelUHD av;

        public GameObject unstableBox;
        public Text unstableBoxTXT;
        public Text unstableBoxTXT2;
        public Text unstableBoxTXT3;

        /// <summary>
        /// Tracks which light angle was last applied, so Update writes the rotation once per change
        /// rather than every frame.
        /// </summary>
        public bool lightUHD_forestMode;

        public LayerMask territoireUHD;
        public LayerMask towerInteriorUHD;
        public LayerMask nothing;

        public UHD_CamControl camControl;
        public Image transitionFader;

        /// <summary>
        /// Each call instantiates a new graphic and overwrites carteanim, placing it at the local
        /// origin of the annexe's moving object.
        /// </summary>
        public CarteGraph AddCG()
        {
            carteanim = Instantiate(GameSceneData.instance.cgPrefabLoad, new Vector3(0f, 0f, 0f), Quaternion.identity);
            annexe.SetOrigins(this.af, transform);
            carteanim.transform.SetParent(annexe.objectMove.transform);
            carteanim.transform.localPosition = new Vector2(0f, 0f);
            return carteanim;

        }

        [SkipRename]
        public void Awake()
        {
            av = ProgramsF.GetAByOS<PrgVisuelUHD>(OSTarget.SC);
        }
        [SkipRename]
        public void Update()
        {
            // While the program is closed or has no linked guide, nothing is touched, so the light
            // keeps its last angle.
            if (av != null && av.IsOpen(false) && av.linkedGuide != null)
            {
                // The match is a case-insensitive substring: any territory name containing "foret"
                // selects the 20-degree pitch, and every other name selects 85 degrees.
                if (av.linkedGuide.GetTerritoire().nom.ToLower().Contains("foret"))
                {
                    if (!lightUHD_forestMode)
                    {
                        lightUHD_forestMode = true;
                        AbstractVirtualWorld.instance.directionalLightUHD.transform.localEulerAngles = new Vector3(20f, -25f, -50f);
                    }
                }
                else
                {
                    if (lightUHD_forestMode)
                    {
                        lightUHD_forestMode = false;
                        AbstractVirtualWorld.instance.directionalLightUHD.transform.localEulerAngles = new Vector3(85f, -25f, -50f);
                    }
                }
            }
        }
    }
}
