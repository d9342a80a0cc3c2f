// Stand-in for the ad service's bridge (LormeTix.Bridge): it shows no ad.
namespace LormeTix.Bridge
{
    public class BridgeController
    {
        public static BridgeController instance = new BridgeController();

        public void ShowBannerAd()
        {
        }
    }
}
