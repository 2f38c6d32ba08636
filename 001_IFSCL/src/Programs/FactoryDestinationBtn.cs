/*
 * Stores references only: a factory element, two images, and a terminal flag plus an ID that
 * defaults to -1.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using Beebyte.Obfuscator;
using IFSCL.Save;
using IFSCL;

namespace IFSCL.Programs
{
    public class FactoryDestinationBtn : MonoBehaviour
    {
        public ReplikaFactoryElement factoryElement;
        public Image icon, bg;
        public bool isForTerminal = false;
        public int terminalID = -1;
    }
}
