/*
 * Declares an empty component; attaching it adds no behaviour of its own.
 */
using UnityEngine;
using DG.Tweening;

public class Graphterritoire : MonoBehaviour
{
}
