/*
 * Wraps a HistoryGraph and colours one entry box. Init and Feed go straight to the graph, and
 * SetupColor restarts the analysis fill from 0 to full over one second.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HistoryBox : MonoBehaviour
{
    public HistoryGraph _historyGraph;

    public Image outline;
    public Image blob;
    public GameObject warningSign;
    public Image analysisFill;
    public Color disabledColor;

    public void Init()
    {
        _historyGraph.Init();
    }
    public void Feed(HistoryData historyData)
    {
        _historyGraph.Feed(historyData);
    }
    public void SetupColor(Color _color)
    {
        // DOKill stops any running fill tween first, so an old animation cannot keep changing the
        // fill after the reset.
        analysisFill.DOKill();
        analysisFill.fillAmount = 0f;

        // Black means no colour, so the outline and blob take disabledColor instead. The fill
        // animates the same way in both branches.
        if(_color == Color.black)
        {
            outline.color = disabledColor;
            blob.color = disabledColor;
            analysisFill.DOFillAmount(1f, 1f);
        }
        else
        {
            outline.color = _color;
            blob.color = _color;
            analysisFill.DOFillAmount(1f, 1f);
        }
    }
}
