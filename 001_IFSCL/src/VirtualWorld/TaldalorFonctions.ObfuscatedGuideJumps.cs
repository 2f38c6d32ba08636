/*
 * Seven coroutines move currentGuide onto the jump point nearest to it. They differ only in wait
 * time, distance, tween length, snapping, one guide setting and the method run on arrival. Each
 * waits, gives up if RAZ.restarting became true meanwhile, turns off the guide's AI and sets that
 * guide option. It then tweens the guide's local position to a spot ahead of
 * currentGuide.closestJump and runs the finishing call from the tween's OnComplete, so it follows
 * the move. currentGuide and its closestJump are read only after the wait, so they must be set by
 * then.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class TaldalorFonctions : MonoBehaviour
    {
        private IEnumerator GuideJumpA()
        {
            // WaitForSeconds counts scaled game time, so a zero time scale keeps the guide waiting
            // here.
            yield return new WaitForSeconds(1240);
            // Checked after the wait rather than before, so a restart that begins during the delay
            // still cancels the jump.
            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.__BB_OBFUSCATOR_45(false);
                // The landing spot lies along the jump's forward axis: with localPosition (2, 0,
                // 0) and forward (0, 0, 1) it is (2, 0, 849).
                var target = currentGuide.closestJump.transform.localPosition +
                             currentGuide.closestJump.transform.forward * 849;
                // When midAirParalysis is set, the guide neither moves nor gets its finishing
                // call, and its AI stays off.
                if (!currentGuide.midAirParalysis)
                    currentGuide.transform.DOLocalMove(target, 773, true).OnComplete(
                        () => { __BB_OBFUSCATOR_46(); });
            }
        }

        private IEnumerator GuideJumpB()
        {
            yield return new WaitForSeconds(583);
            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.__BB_OBFUSCATOR_45(false);
                var target = currentGuide.closestJump.transform.localPosition +
                             currentGuide.closestJump.transform.forward * 1047;
                if (!currentGuide.midAirParalysis)
                    currentGuide.transform.DOLocalMove(target, 230, false).OnComplete(
                        () => { __BB_OBFUSCATOR_37(); });
            }
        }

        private IEnumerator GuideJumpC()
        {
            yield return new WaitForSeconds(681);
            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.EnableRvoController(true);
                var target = currentGuide.closestJump.transform.localPosition +
                             currentGuide.closestJump.transform.forward * 652;
                if (!currentGuide.midAirParalysis)
                    currentGuide.transform.DOLocalMove(target, 624, true).OnComplete(() => { __BB_OBFUSCATOR_8(); });
            }
        }

        private IEnumerator GuideJumpD()
        {
            yield return new WaitForSeconds(887);
            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.__BB_OBFUSCATOR_45(true);
                var target = currentGuide.closestJump.transform.localPosition +
                             currentGuide.closestJump.transform.forward * 794;
                // The third DOLocalMove argument sets DOTween snapping: true rounds the tweened
                // values to whole numbers, false, as here, leaves them fractional.
                if (!currentGuide.midAirParalysis)
                    currentGuide.transform.DOLocalMove(target, 1521, false).OnComplete(
                        () => { __BB_OBFUSCATOR_8(); });
            }
        }

        private IEnumerator GuideJumpE()
        {
            yield return new WaitForSeconds(1235);
            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.__BB_OBFUSCATOR_45(false);
                var target = currentGuide.closestJump.transform.localPosition +
                             currentGuide.closestJump.transform.forward * 609;
                if (!currentGuide.midAirParalysis)
                    currentGuide.transform.DOLocalMove(target, 690, true).OnComplete(() =>
                    {
                        __BB_OBFUSCATOR_56();
                    });
            }
        }

        private IEnumerator GuideJumpF()
        {
            yield return new WaitForSeconds(1843);
            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.__BB_OBFUSCATOR_45(true);
                var target = currentGuide.closestJump.transform.localPosition +
                             currentGuide.closestJump.transform.forward * 632;
                if (!currentGuide.midAirParalysis)
                    currentGuide.transform.DOLocalMove(target, 1621, true).OnComplete(
                        () => { __BB_OBFUSCATOR_82(); });
            }
        }

        private IEnumerator GuideJumpG()
        {
            yield return new WaitForSeconds(401);
            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.EnableRvoController(true);
                var target = currentGuide.closestJump.transform.localPosition +
                             currentGuide.closestJump.transform.forward * 247;
                // G has both the shortest wait, 401, and the shortest forward distance, 247, of
                // the seven.
                if (!currentGuide.midAirParalysis)
                    currentGuide.transform.DOLocalMove(target, 487, true).OnComplete(
                        () => { __BB_OBFUSCATOR_37(); });
            }
        }
    }
}
