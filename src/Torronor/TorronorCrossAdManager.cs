using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
namespace Torronor {
    public class TorronorCrossAdManager:Singleton<TorronorCrossAdManager> {
        // The ad server's addresses.
        public string settingUrl;
        public string allGameUrl;
        // The scene that the "more games" screen goes back to.
        public string mScene;
        public List<GameData.Game> GameList;
        public List<GameData.Game> GameBanners;
        public GameData.AdTorronorSetting AdTorronorSetting;

        void Start() {
            StartCoroutine(LoadData());
        }

        // Only a good download with status true fills anything; the setting first, as banners read
        // timeChange once GameBanners is set.
        IEnumerator LoadData() {
            WWW www = new WWW(settingUrl);
            yield return www;
            var setting = www.error == null ? JsonConvert.DeserializeObject<GameData.SettingDataResponse>(www.text) : null;
            if(setting == null || !setting.status) {
                yield break;
            }
            AdTorronorSetting = setting.data.adTorronorSetting;
            www = new WWW(allGameUrl);
            yield return www;
            var games = www.error == null ? JsonConvert.DeserializeObject<GameData.AllGameResponse>(www.text) : null;
            if(games != null && games.status) {
                GameList = games.data.ToList();
                GameBanners = GameList.Where(d => d.adTorronorConfig.bannerShow).ToList();
            }
        }
    }
}
