/*
 * Pairs a Unity component exposing one text label with a plain data record holding an identifier
 * string and a RealMapItemType.
 */
using UnityEngine;
using TMPro;

namespace IFSCL.Programs.Web
{
    public class WebItem : MonoBehaviour
    {
        public TextMeshProUGUI titleTXT;
    }
    
    public class WebItemData
    {
        public string identifiant;
        public RealMapItemType itemType;

        /// <summary>
        /// Stores both arguments unchanged, without null checks.
        /// </summary>
        public WebItemData(string _identifiant, RealMapItemType _itemType) {
            identifiant = _identifiant;
            itemType = _itemType;
        }
    }
}
