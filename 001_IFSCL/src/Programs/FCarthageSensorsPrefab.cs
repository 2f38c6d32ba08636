using TMPro;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Window content of the Carthage sensors: the maze and reboot status lines and the
    /// animator of the sensor view.
    /// </summary>
    public class FCarthageSensorsPrefab : FContentPrefab
    {
        public Animator animator;
        public TextMeshProUGUI mazeStatusText;
        public TextMeshProUGUI rebootStatusText;
        public Color colorResolved = Color.green;
        public Color colorOpened = Color.red;
        public Color colorMoving = Color.yellow;
        public Color colorClosed = Color.white;
    }
}
