/*
 * A popup that fills its title, description and up to three buttons, then either grows in or
 * appears at full size with a slide-in. Awake finds its parts by child name and finds the backdrop
 * FadeInOut by the "Fader" tag. Show fades the backdrop in and configures the buttons, Update runs
 * the scale animation, and Dismiss shrinks the popup away, after which ResetPopup clears every
 * button listener.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIPopup : MonoBehaviour {
    bool isScaling;
    float currentVelocity;
    float targetScale;
    float currentScale;

    CanvasGroup canvasGroup;

    Text title, description, button1Text, button2Text, button3Text;
    Button button1, button2, button3;

    GameObject buttons;

    FadeInOut fade;

    float timeToScale = 0.15f;

    [HideInInspector]
    [SerializeField]
    bool visibility = true;

    /// <summary>
    /// The setter starts the grow or shrink animation. Show and Dismiss change targetScale without
    /// writing this flag, so it reflects only the last assignment made here.
    /// </summary>
    public bool isVisible {
        get {
            return visibility;
        }
        set {
            visibility = value;

            if (value == true) {
                targetScale = 1;
            }
            else {
                targetScale = 0;
            }
            isScaling = true;
        }
    }

    void Awake() {
        canvasGroup = transform.GetComponent<CanvasGroup>();

        // The hierarchy must match these paths: Title under the first child's first child,
        // Description and Buttons directly under this object, and each button's label as its first
        // child. A missing one makes Find return null and the next call throw.
        title = transform.GetChild(0).GetChild(0).Find("Title").GetComponent<Text>();
        description = transform.Find("Description").GetComponent<Text>();
        buttons = transform.Find("Buttons").gameObject;

        button1 = buttons.transform.Find("Button1").GetComponent<Button>();
        button2 = buttons.transform.Find("Button2").GetComponent<Button>();
        button3 = buttons.transform.Find("Button3").GetComponent<Button>();

        button1Text = button1.transform.GetChild(0).GetComponent<Text>();
        button2Text = button2.transform.GetChild(0).GetComponent<Text>();
        button3Text = button3.transform.GetChild(0).GetComponent<Text>();

        // Needs an object tagged Fader carrying a FadeInOut when Awake runs.
        fade = GameObject.FindGameObjectWithTag("Fader").GetComponent<FadeInOut>();

    }

    /// <summary>
    /// buttonparams needs at least one, two or three entries for the one-, two- and three-button
    /// types, or indexing throws. Each button's label is the entry's Key, and its click invokes the
    /// Value. LoadingPopup reads none of them.
    /// </summary>
    public void Show(UIPopupType type, string title, string description, params KeyValuePair<string, System.Action>[] buttonparams) {
        fade.SetAlpha(1);

        // Clearing first stops listeners from an earlier Show from firing alongside the new ones,
        // and brings back buttons an earlier popup hid.
        ResetPopup();

        if (type == UIPopupType.OneButtonPopup) {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button1.onClick.AddListener(() => buttonparams[0].Value());

            button2.gameObject.SetActive(false);
            button3.gameObject.SetActive(false);
        }
        else if (type == UIPopupType.TwoButtonPopup) {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button2Text.text = buttonparams[1].Key;

            button1.onClick.AddListener(() => buttonparams[0].Value());
            button2.onClick.AddListener(() => buttonparams[1].Value());

            button3.gameObject.SetActive(false);
        }
        else if (type == UIPopupType.ThreeButtonPopup) {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button2Text.text = buttonparams[1].Key;
            button3Text.text = buttonparams[2].Key;

            button1.onClick.AddListener(() => buttonparams[0].Value());
            button2.onClick.AddListener(() => buttonparams[1].Value());
            button3.onClick.AddListener(() => buttonparams[2].Value());
        }
        else if (type == UIPopupType.LoadingPopup) {
            this.title.text = title;
            this.description.text = description;

            buttons.SetActive(false);
        }

        // The animation starts from the current localScale, so a popup that is still shrinking
        // turns around smoothly.
        targetScale = 1;
        isScaling = true;
    }

    public void Show(PopupInEffects effect, UIPopupType type, string title, string description, params KeyValuePair<string, System.Action>[] buttonparams) {
        fade.SetAlpha(1);

        ResetPopup();

        RectTransform parentRect = FindObjectOfType<Canvas>().GetComponent<RectTransform>();

        if (type == UIPopupType.OneButtonPopup) {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button1.onClick.AddListener(() => buttonparams[0].Value());

            button2.gameObject.SetActive(false);
            button3.gameObject.SetActive(false);
        }
        else if (type == UIPopupType.TwoButtonPopup) {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button2Text.text = buttonparams[1].Key;

            button1.onClick.AddListener(() => buttonparams[0].Value());
            button2.onClick.AddListener(() => buttonparams[1].Value());

            button3.gameObject.SetActive(false);
        }
        else if (type == UIPopupType.ThreeButtonPopup) {
            this.title.text = title;
            this.description.text = description;

            button1Text.text = buttonparams[0].Key;
            button2Text.text = buttonparams[1].Key;
            button3Text.text = buttonparams[2].Key;

            button1.onClick.AddListener(() => buttonparams[0].Value());
            button2.onClick.AddListener(() => buttonparams[1].Value());
            button3.onClick.AddListener(() => buttonparams[2].Value());
        }
        else if (type == UIPopupType.LoadingPopup) {
            this.title.text = title;
            this.description.text = description;

            buttons.SetActive(false);
        }

        // Unity calls OnEnable only on a change from disabled to enabled, so the slide plays only
        // if the controller was off before.
        GetComponent<UIElementAnimationController>().enabled = true;

        // The popup is set straight to full size and opacity, and any running scale animation is
        // stopped so it can't undo this.
        transform.localScale = new Vector3(1, 1, 1);
        canvasGroup.alpha = 1;
        isScaling = false;
    }

    public void Dismiss() {
        targetScale = 0;
        isScaling = true;
        // The backdrop fades out in parallel while the popup shrinks over roughly timeToScale.
        fade.SetAlpha(0);
    }

    void Update() {
        if (isScaling == true) {
            ScaleAnimation();
        }
    }

    void ScaleAnimation() {
        // Scale is eased from its x component, and alpha follows the same value, so the popup
        // fades as it shrinks. For example, when growing from 0 it stops once x passes 0.99 and is
        // then set to exactly 1.
        currentScale = Mathf.SmoothDamp(transform.localScale.x, targetScale, ref currentVelocity, timeToScale);

        transform.localScale = new Vector3(currentScale, currentScale, currentScale);
        canvasGroup.alpha = currentScale;

        if (IsApproximately(transform.localScale.x, targetScale, 0.01f)) {
            transform.localScale = new Vector3(targetScale, targetScale, targetScale);
            canvasGroup.alpha = targetScale;

            isScaling = false;

            if (targetScale == 0) {
                // After hiding, the buttons are switched back on and all listeners are removed, so
                // a hidden popup holds no callbacks.
                ResetPopup();
            }
        }
    }

    bool IsApproximately(float a, float b, float tolerance) {
        return Mathf.Abs(a - b) < tolerance;
    }

    void ResetPopup() {
        buttons.SetActive(true);

        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        button3.gameObject.SetActive(true);

        button1.onClick.RemoveAllListeners();
        button2.onClick.RemoveAllListeners();
        button3.onClick.RemoveAllListeners();
    }
}
