/*
 * Declares an empty component, so attaching it adds no behaviour.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class DrapeauBtn : MonoBehaviour
{
}
