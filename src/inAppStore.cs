/*
 * Starts in-app purchases through IntegrationManager. On the success callback, cp_1, cp_2 and cp_3
 * add 4000, 10000 and 20000 to TotalCash; other IDs add nothing.
 */
using UnityEngine;

public class inAppStore : MonoBehaviour
{
    public void BackBtnClicked()
    {
        this.gameObject.SetActive(false);
    }




    /// <summary>
    /// The lambda captures str so that the callback knows which product was bought.
    /// </summary>
    public void inApp(string str)
    {
        IntegrationManager.Instance.PurchaseProduct(str, () => IntegrationManager_Instance_OnItemPurchased(str));

    }

    void IntegrationManager_Instance_OnItemPurchased(string _productID)
    {
        if (_productID == "cp_1")
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 4000);

        else if (_productID == "cp_2")
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 10000);

        else if (_productID == "cp_3")
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 20000);

    }
}
