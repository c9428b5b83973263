// Stand-in for the ads and billing SDK: ads print their placement, a rewarded video is ready and
// completes at once, and purchases are not paid unless a test sets PurchasesSucceed.
using UnityEngine;

namespace Context
{
    public enum AdsEvent { CustomEvent01, CustomEvent10, CustomEvent11, CustomEvent12 }
}

namespace Instage.Foundation.Integrations
{
    public enum eventcall { LevelStart, ExitScreen, Setting }
}

public class IntegrationManager : MonoBehaviour
{
    public static IntegrationManager Instance;
    // Tests only: no video ready when false; purchases paid when true.
    public static bool RewardedVideoReady = true, PurchasesSucceed;
    bool adsRemoved;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void AdsPlacement(Context.AdsEvent e) { Placement(e); }

    public void AdsPlacement(Instage.Foundation.Integrations.eventcall e) { Placement(e); }

    void Placement(object e)
    {
        if (!adsRemoved) print("AdsPlacement: " + e);
    }

    public bool HasRewardedVideo() { return RewardedVideoReady; }

    public void ShowRewardedVideo(System.Action onComplete)
    {
        if (RewardedVideoReady) onComplete();
    }

    public void PurchaseProduct(string id, System.Action onSuccess)
    {
        if (PurchasesSucceed) onSuccess();
        else print("Purchase not paid: " + id);
    }

    public void RemoveAds()
    {
        if (PurchasesSucceed) adsRemoved = true;
        else print("Purchase not paid: remove ads");
    }
}
