/*
 * Moves this object to a given position and stores an address string, showing it on the attached
 * 3D text label.
 */
using TMPro;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class NetPulse3D : MonoBehaviour
    {

        public TextMeshPro TXT;
        public string address = "";

        public void Setup( int _id, string _address, Vector3 pos)
        {
            transform.position = pos;
            address = _address;
            TXT.text = _address;
        }
    }
}
