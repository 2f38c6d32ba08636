/*
 * Declares a MonoBehaviour with no fields or behaviour of its own.
 */
using IFSCL.UI;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.UI
{
    public class DestinationFeedback : MonoBehaviour
    {
    }
}
