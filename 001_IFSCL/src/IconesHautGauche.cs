/*
 * Unity component holding references to two button objects; its Start and Update methods do
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconesHautGauche : MonoBehaviour
{
    public GameObject btn01;
    public GameObject btn02;

    void Start()
    {
    }

    public IconesHautGauche() { }

    void Update()
    {
    }
}
