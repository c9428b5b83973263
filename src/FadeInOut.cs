/*
 * Fades a CanvasGroup toward an alpha given to SetAlpha, easing each frame with SmoothDamp and
 * snapping to the target once within 0.01. The group blocks input only when it settles fully
 * opaque.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class FadeInOut : MonoBehaviour {
    CanvasGroup canvasGroup;
    bool isFading;
    float currentVelocity;
    float timeToFade = 0.1f;
    float targetAlpha;

    public virtual void Start() {
        canvasGroup = GetComponent<CanvasGroup>();

        // targetAlpha starts at 0, so the group begins hidden and lets clicks through.
        canvasGroup.alpha = targetAlpha;
        canvasGroup.blocksRaycasts = false;
    }

    void Update() {
        if (isFading == true) {
            FadeAnimation();
        }
    }

    public void SetAlpha(float val) {
        isFading = true;
        targetAlpha = val;
    }

    void FadeAnimation() {
        // SmoothDamp follows scaled time, so with the game near paused the fade would barely move.
        // The alpha is set outright instead, and isFading stays true, so this branch runs every
        // frame.
        if (Time.timeScale <= 0.1f) {
            canvasGroup.alpha = targetAlpha;
            if (targetAlpha.Equals(1)) {
                canvasGroup.blocksRaycasts = true;
            }
            else {
                canvasGroup.blocksRaycasts = false;
            }
        }
        else {
            canvasGroup.alpha = Mathf.SmoothDamp(canvasGroup.alpha, targetAlpha, ref currentVelocity, timeToFade);
            canvasGroup.blocksRaycasts = false;
            if (IsApproximately(canvasGroup.alpha, targetAlpha, 0.01f)) {
                canvasGroup.alpha = targetAlpha;
                isFading = false;

                if (targetAlpha.Equals(1)) {
                    canvasGroup.blocksRaycasts = true;
                }
                else if (targetAlpha.Equals(0)) {
                    canvasGroup.blocksRaycasts = false;
                }
            }
        }
    }

    bool IsApproximately(float a, float b, float tolerance) {
        return Mathf.Abs(a - b) < tolerance;
    }
}
