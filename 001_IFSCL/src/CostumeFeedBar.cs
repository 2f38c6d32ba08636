/*
 * Shows one costume feed value as a UI bar. It labels the bar with a localized word for its feed
 * type, then reads that feed's integer from a CostumeFeedValues. A curve bar swaps in a curve
 * sprite, while any other bar prints the number. In both cases the image fill animates to full
 * over one second, and a value of 0 counts as empty and resets the fill.
 */
using IFSCL;
using IFSCL.Programs;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CostumeFeedBar : MonoBehaviour
{
    public Image picture;
    public TextMeshProUGUI TXTName;
    public TextMeshProUGUI TXTValue;
    public bool isCurve;
    public CostumeFeedInfo feedType;

    public Sprite curveDecelerating, curveCubic, curveLogistic, curveExponential;

    public void UpdateValues(CostumeFeedValues values)
    {
        TXTName.text = MSG.GetWord(feedType.ToString());
        if(isCurve)
        {
            if(values.IsValueEmpty(feedType))
            {
                picture.fillAmount = 0f;
                return;
            }
            // The integer picks one of four curve sprites. The fill goes back to 0 only when the
            // sprite actually changes, so sending the same curve again does not replay its
            // fill-in. A value with no matching case keeps the current sprite.
            switch (values.GetByFeedType(feedType))
            {
                case 0 :
                    if(picture.sprite != curveLogistic)
                    {picture.fillAmount = 0f;}
                    picture.sprite = curveLogistic;
                    break;
                case 1 :
                    if(picture.sprite != curveExponential)
                    {picture.fillAmount = 0f;}
                    picture.sprite = curveExponential;
                    break;
                case 2 :
                    if(picture.sprite != curveDecelerating)
                    {picture.fillAmount = 0f;}
                    picture.sprite = curveDecelerating;
                    break;
                case 3 :
                    if(picture.sprite != curveCubic)
                    {picture.fillAmount = 0f;}
                    picture.sprite = curveCubic;
                    break;
            }
            picture.DOFillAmount(1f,1f);
            return;
        }
        if(values.IsValueEmpty(feedType))
        {
            TXTValue.text = " --- ";
            picture.fillAmount = 0f;
            return;
        }
        TXTValue.text = values.GetByFeedType(feedType).ToString();
        picture.DOFillAmount(1f,1f);
    }
}
