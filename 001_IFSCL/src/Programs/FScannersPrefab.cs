/*
 * Holds the scanner UI containers and two silhouette textures, one with red and one without, for
 * health display.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public class FScannersPrefab : FContentPrefab
    {
        public List<ScannerUIContainer> scannersListe;
        [Header("HealthObjects")]
        public Texture silhouetteWithoutRed;
        public Texture silhouetteWithRed;
    }
}
