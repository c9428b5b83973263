using UnityEngine;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour
{

    public bool isPurchase;
    public bool PurchasingType;
    public Text msg;
    public Text title;

    public GameObject noBtn;
    public GameObject yesBtn;
    public GameObject backBtn;
    public GameObject storeBtn;
    public GameObject storePop;

    [SerializeField] SelectioStoreManager myManager;
    /// <summary>
    /// The mode is read each time the popup is enabled, so isPurchase must be set before
    /// SetActive(true) or the previous mode is shown.
    /// </summary>
    void OnEnable()
    {
        PopUpInit();
        print("isPurchasing " + isPurchase);
    }
    private void PopUpInit()
    {
        // True shows the Yes/No confirmation; false shows the not-enough-gold warning with Back
        // and Store buttons.
        if (isPurchase)
        {
            noBtn.SetActive(true);
            yesBtn.SetActive(true);
            backBtn.SetActive(false);
            storeBtn.SetActive(false);
            msg.text = "Are you sure you want to Purchase?";
            title.text = "Confirmation";
        }
        else
        {
            noBtn.SetActive(false);
            yesBtn.SetActive(false);
            backBtn.SetActive(true);
            storeBtn.SetActive(true);
            msg.text = "Not Enough Gold To Buy This \n Go To Store";
            title.text = "Warning";
        }
    }
    public void NoBtnClicked()
    {
        BackBtnClicked();
    }
    public void YesBtnClicked()
    {
        // With a store manager the purchase runs again on confirm, so gold is checked a second
        // time and a shortfall reopens this popup as a warning. Without one, PurchasingType says
        // whether the vehicle selection buys its vehicle (true) or its colour (false).
        if (myManager != null)
        {
            myManager.PurchaseItem();
        }
        else if (PurchasingType)
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
        }
        else
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveColor();
        }
        BackBtnClicked();
    }
    public void BackBtnClicked()
    {
        this.gameObject.SetActive(false);
    }
    public void StoreBtnClicked()
    {
        storePop.SetActive(true);
    }
}
