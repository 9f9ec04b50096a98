// The start does Unity's part: builds the scene, runs frames, delivers clicks. Arguments: setting url,
// games url, install referrer.
using UnityEngine;
using Torronor;

// Every service component goes on one GameObject. The returned analytics manager is used again
// after the frames have run.
var analytics = Scene.Services(args[0], args[1]);
var banner = Scene.Banner(0);
// Each frame advances scene time by 0.5 seconds, so twenty frames are ten seconds. The first frame
// calls Start on each new component, and later frames step the coroutines whose wait has passed.
Scene.Frames(20);
banner.SendMessage("OnClick");
// Scene.Frames(2) below gives the screen a frame for Start and one more for work it started.
var screen = Scene.MoreGames(ScreenType.Landscape);
Scene.Frames(2);
// Row names are the prefab name plus "(Clone)". "Item(Clone)" is therefore a Landscape row, as the
// test cases for both screen types show.
GameObject.Find("Item(Clone)").SendMessage("OnClick");
screen.OnClickBack();
// The answers must be registered before ReportCompainEvent, because the stub throws for a member
// that was never registered.
Scene.Referrer(args[2]);
analytics.ReportCompainEvent();
FBManager.Instance.InviteFriend();
// Destroys every object and calls OnDestroy on each of its components.
Application.Quit();

// What the game's scenes hold, with their Inspector fields set.
public static class Scene {
    /// <summary>
    /// The fields are set before any frame runs, so each component's Start already sees them.
    /// </summary>
    public static GoogleAnalyticManager Services(string settingUrl, string allGameUrl) {
        var services = new GameObject("Services");
        var analytics = services.AddComponent<GoogleAnalyticManager>();
        analytics.init = true;
        analytics.googleAnalytic = services.AddComponent<GoogleAnalyticsV4>();
        var facebook = services.AddComponent<FBManager>();
        facebook.InitFacebook = facebook.InitGCM = true;
        facebook.oneSignalId = "app-id";
        facebook.googleProject = "1234";
        var ads = services.AddComponent<TorronorCrossAdManager>();
        ads.settingUrl = settingUrl;
        ads.allGameUrl = allGameUrl;
        ads.mScene = "Home";
        return analytics;
    }

    public static GameObject Banner(int id) {
        var banner = new GameObject("Banner").AddComponent<TorronorAdBanner>();
        banner.id = id;
        banner.image = banner.gameObject.AddComponent<UITexture>();
        return banner.gameObject;
    }

    public static MoreGameManager MoreGames(ScreenType screenType) {
        var screen = new GameObject("MoreGames").AddComponent<MoreGameManager>();
        // item serves the Landscape layout and itemP the Portrait one. Both rows stay in the scene
        // under their own names.
        screen.item = Row("Item");
        screen.itemP = Row("ItemP");
        screen.grid = new GameObject("Grid").AddComponent<UIGrid>();
        screen.screenType = screenType;
        return screen;
    }

    static MoreGameItem Row(string name) {
        var row = new GameObject(name).AddComponent<MoreGameItem>();
        row.txtName = row.gameObject.AddComponent<UILabel>();
        row.image = row.gameObject.AddComponent<UITexture>();
        return row;
    }

    // The Android side's answers: the current activity and the install referrer.
    public static void Referrer(string referrer) {
        // currentActivity is answered with a bare object, which is enough for the call to return.
        AndroidJavaClass.answers["com.unity3d.player.UnityPlayer.currentActivity"] = new AndroidJavaObject();
        AndroidJavaClass.answers["com.analytic.support.InstallReferrerAttracker.getCampainData"] = referrer;
    }

    public static void Frames(int count) {
        // 0.5 seconds per frame: Frames(3) is 1.5 seconds.
        for (int i = 0; i < count; i++) Engine.Update(0.5f);
    }
}
