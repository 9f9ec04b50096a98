/*
 * xUnit creates a new instance of the class for each case. Its field initialisers build the
 * Services scene, and the constructor sends console output to a log that the asserts search by
 * line prefix. The stub engine's lists are static, so Dispose quits, which destroys every object
 * and drops its coroutines, and clears PlayerPrefs. Each case therefore starts on an empty scene.
 */
using System;
using System.IO;
using System.Linq;
using Torronor;
using UnityEngine;
using Xunit;

// The start's scene on stubs/server's JSON, read through file:// urls.
public class JobTests : IDisposable {
    /// <summary>
    /// Climbs four folders up from the build output to reach stubs/server.
    /// </summary>
    static readonly string server = new Uri(AppContext.BaseDirectory + "../../../../stubs/server/").AbsoluteUri;
    /// <summary>
    /// Image links in games.json are rewritten to file urls, so WWW reads the images from disk.
    /// </summary>
    static readonly string games = File.ReadAllText(new Uri(server + "games.json").LocalPath).Replace("http://127.0.0.1:8000/", server);
    readonly StringWriter log = new();
    readonly GoogleAnalyticManager analytics = Scene.Services(server + "setting.json", Served(games));
    /// <summary>
    /// The instance cached by an earlier case was destroyed and compares equal to null. Instance
    /// therefore finds this case's manager.
    /// </summary>
    readonly TorronorCrossAdManager ads = TorronorCrossAdManager.Instance;
    readonly FBManager facebook = FBManager.Instance;

    public JobTests() => Console.SetOut(log);

    public void Dispose() {
        Application.Quit();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// WWW reads file: urls from disk, so the JSON is served from a temp file.
    /// </summary>
    static string Served(string json) {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, json);
        return "file://" + path;
    }

    string[] Lines(string start) => log.ToString().Split('\n').Where(l => l.StartsWith(start)).ToArray();

    [Theory]
    [InlineData(null, null, "2 3 g1 g2")]
    [InlineData("file:///missing", "", " ")]
    [InlineData(null, "{\"status\":false}", "2 ")]
    public void LoadFillsDataOnlyFromGoodResponses(string settingUrl, string gamesJson, string data) {
        // A null settingUrl keeps the served setting.json. In the second case the missing file
        // sets error, so nothing is filled (" "). In the third, setting loads (timeChange 2) but
        // the games status is false, so GameList stays null.
        ads.settingUrl = settingUrl ?? ads.settingUrl;
        ads.allGameUrl = Served(gamesJson ?? games);
        // Frame 1 runs Start, which fetches the setting. Frame 2 parses it and fetches the games.
        // Frame 3 parses the games.
        Scene.Frames(3);
        Assert.Equal(data, $"{ads.AdTorronorSetting?.timeChange} {ads.GameList?.Count}" + ads.GameBanners?.Aggregate("", (s, g) => s + " " + g._id));
    }

    [Theory]
    [InlineData(0, 2, "none", "banner1 banner2 banner1 banner2 banner1", 2, "g1")]
    [InlineData(1, 0, "none", "banner2 banner1 banner2 banner1 banner2", 2, "g2")]
    [InlineData(0, 0, "banner1", "", 5, "g1")]
    public void BannerRotatesFromStoredIndexRetriesFailuresAndOpensOnClick(int id, int stored, string broken, string shown, int downloads, string opened) {
        // The stored index decides which banner shows first: id 1 with 0 stored begins at banner2.
        PlayerPrefs.SetInt("ad_index" + id, stored);
        ads.allGameUrl = Served(games.Replace(broken, "missing"));
        var banner = Scene.Banner(id);
        Scene.Frames(20);
        banner.SendMessage("OnClick");
        // Reduces each logged texture name to its file name, giving the order in which banners
        // were shown.
        Assert.Equal(shown, string.Join(" ", Lines("UITexture").Select(Path.GetFileNameWithoutExtension)));
        // With banner1 broken, nothing is shown and five image downloads are logged.
        Assert.Equal(downloads, Lines("WWW").Count(l => l.Contains(".png")));
        Assert.Equal("OpenURL https://example.com/" + opened, Lines("OpenURL").Single());
    }

    [Theory]
    [InlineData(ScreenType.Landscape, "Item(Clone)")]
    [InlineData(ScreenType.Portrait, "ItemP(Clone)")]
    public void MoreGamesListsFlaggedGamesAndRowsOpenAndReport(ScreenType screenType, string rowName) {
        // Loads the ad data before the screen is built.
        Scene.Frames(3);
        var screen = Scene.MoreGames(screenType);
        Scene.Frames(1);
        Assert.Equal(new[] { "UIGrid row Sky Racer", "UIGrid row Farm Days" }, Lines("UIGrid"));
        Assert.Single(Lines("AdMob HideBanner"));
        var row = GameObject.Find(rowName);
        // The icon is still null right after the rows are built; it only appears after one more
        // frame.
        Assert.Null(row.GetComponent<UITexture>().mainTexture);
        Scene.Frames(1);
        Assert.EndsWith("icon1.png", row.GetComponent<UITexture>().mainTexture.name);
        row.SendMessage("OnClick");
        Assert.Equal("OpenURL https://example.com/g1", Lines("OpenURL").Single());
        // The row's adId is reported as the action, with an empty label and value 0.
        Assert.Equal("GA LogEvent MoreGame|g1||0", Lines("GA LogEvent").Single());
        screen.OnClickBack();
        Assert.Equal("LoadLevel Home", Lines("LoadLevel").Single());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SessionStartsOnlyWithInitAndIsDisposedOnQuit(bool init) {
        // init must be set before the first frame, as the asserts tie StartSession to it.
        analytics.init = init;
        Scene.Frames(1);
        Application.Quit();
        Assert.Equal(init, Lines("GA StartSession").Any());
        // Dispose is logged once whether or not a session was started.
        Assert.Single(Lines("GA Dispose"));
    }

    [Theory]
    [InlineData("utm_source=a&utm_campaign=b&utm_campaign=c", 1)]
    [InlineData("utm_source=NoCampaignFound&utm_campaign=b", 0)]
    public void CampaignReportsFirstUtmCampaignOnce(string referrer, int reports) {
        Scene.Referrer(referrer);
        analytics.ReportCompainEvent();
        // LogEvent's category is b and its action is the whole referrer. A NoCampaignFound source
        // logs nothing, and a second utm_campaign adds no report.
        Assert.Equal(Enumerable.Repeat("GA LogEvent b|" + referrer + "||0", reports), Lines("GA LogEvent"));
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void FacebookAndOneSignalStartWithTheirFlagAndInviteGoesThroughBigFox(bool initFacebook, bool initGCM) {
        // Set before the frame, so Start reads both flags.
        facebook.InitFacebook = initFacebook;
        facebook.InitGCM = initGCM;
        Scene.Frames(1);
        facebook.InviteFriend();
        Assert.Equal(initFacebook, Lines("BigFox Init").Any());
        Assert.Equal(initGCM, Lines("OneSignal Init app-id 1234").Any());
        // The BigFox stub's invite succeeds only if its Init was called.
        Assert.Single(Lines("BigFox InviteFB " + initFacebook));
    }
}
