/*
 * Shows or hides one linked GameObject on request; both methods do nothing while link is
 * unassigned.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class GameObjectLink : MonoBehaviour
{
    public GameObject link;

    public void LinkSetActiveTrue()
    {
        if (link != null)
            link.gameObject.SetActive(true);
    }
    public void LinkSetActiveFalse()
    {
        if (link != null)
            link.gameObject.SetActive(false);
    }
}
