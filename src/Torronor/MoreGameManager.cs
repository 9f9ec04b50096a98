/*
 * Builds the more-games screen. On Start it keeps the cross-ad games flagged isMoregame, adds one
 * grid item per game and hides the AdMob banner. Each item gets its url, id and name at once,
 * while its icon downloads in a coroutine and appears later. The back button reloads the scene
 * named in TorronorCrossAdManager.mScene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
namespace Torronor {
    public class MoreGameManager:Singleton<MoreGameManager> {
        public MoreGameItem item;
        public MoreGameItem itemP;
        public UIGrid grid;
        public ScreenType screenType;

        private void Start() {
            LoadMoreGame();
        }

        public void LoadMoreGame() {
            var list = TorronorCrossAdManager.Instance.GameList.Where(d => { return d.adTorronorConfig.isMoregame; }).ToList();
            ShowMoreGame(list);

            AdmobManager.Instance.HideBanner();
        }

        public void ShowMoreGame(List<GameData.Game> list) {
            for(int i = 0; i < list.Count; i++) {
                // Landscape screens use the item prefab, and every other ScreenType uses itemP.
                var obj = NGUITools.AddChild(grid.gameObject, screenType == ScreenType.Landscape ? item.gameObject : itemP.gameObject);
                var moreItem = obj.GetComponent<MoreGameItem>();
                moreItem.url = list[i].url;
                moreItem.adId = list[i]._id;
                moreItem.txtName.text = list[i].gameName;
                StartCoroutine(DownloadIcon(moreItem.image, list[i].iconUrl));
            }
            grid.Reposition();
        }

        IEnumerator DownloadIcon(UITexture icon, string url) {
            WWW www = new WWW(url);
            yield return www;
            Shader unlit = Shader.Find("Unlit/Transparent Colored");
            // The icon is assigned only when the shader lookup succeeds and the request has no
            // error, so a failed download leaves the prefab's texture in place.
            if(unlit!=null && www.error==null) {
                icon.mainTexture = www.texture;
            }
        }
        public void OnClickBack() {
            Application.LoadLevel(TorronorCrossAdManager.Instance.mScene);
        }
    }
}
