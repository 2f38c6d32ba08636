/*
 * On Start, hides its object unless m_disableOnStart is false.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ToolTip : MonoBehaviour
{
    public bool m_disableOnStart = true;

    private void Start()
    {
        gameObject.SetActive(!m_disableOnStart);
    }

}
