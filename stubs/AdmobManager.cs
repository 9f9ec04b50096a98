// Stand-in for the AdMob banner: AdMob is an ad service and is not rebuilt.
using UnityEngine;

public class AdmobManager : SingletonGame<AdmobManager> {
    public void HideBanner() => Debug.Log("AdMob HideBanner");
}
