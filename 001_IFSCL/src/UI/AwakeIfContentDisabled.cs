/*
 * On awake, switches each direct child that is inactive on itself back to active, leaving deeper
 * descendants unchanged.
 */
using UnityEngine;
namespace IFSCL.UI
{
    public class AwakeIfContentDisabled : MonoBehaviour
    {
        private void Awake()
        {
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf)
                {
                    child.gameObject.SetActive(true);
                }
            }
        }
    }
}
