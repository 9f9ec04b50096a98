/*
 * Shows rotating cross-promotion banners from TorronorCrossAdManager.GameBanners. Start polls
 * until banners exist, and then StartLoadAd repeats RunAd every timeChange seconds. The list
 * position is kept in PlayerPrefs under a key per id, so each banner resumes across sessions.
 * Clicking opens the shown game's url.
 */
using UnityEngine;
using System.Collections;

namespace Torronor {
    public class TorronorAdBanner:MonoBehaviour {
        public UITexture image;
        public int id;

        public GameData.Game game {
            get;
            set;
        }

        void Start() {
            StartCoroutine("CheckHasData");
        }

        /// <summary>
        /// Polls every 0.5 seconds until there is a banner, then shows one ad and starts
        /// rotating.
        /// </summary>
        IEnumerator CheckHasData() {
            while(true) {
                yield return new WaitForSeconds(0.5f);
                if(TorronorCrossAdManager.Instance.GameBanners?.Count>0) {
                    // Advances the start by id entries, so with stored 0, id 2 and 5 banners the
                    // first ad shown is index 2.
                    if(id>0) {
                        for(int i=0;i<id;i++) {
                            UpdateIndex();
                        }
                    }
                    RunAd();
                    StartCoroutine(StartLoadAd());
                    StopCoroutine("CheckHasData");
                }
            }
        }
        IEnumerator StartLoadAd() {
            while(true) {
                yield return new WaitForSeconds(TorronorCrossAdManager.Instance.AdTorronorSetting.timeChange);
                RunAd();
            }
        }

        void RunAd() {
            int index = GetIndexAd();
            game = TorronorCrossAdManager.Instance.GameBanners[index];
            if(game.bannerTexture2D!=null) {
                image.mainTexture = game.bannerTexture2D;
                UpdateIndex();
            }
            else {
                StartCoroutine(DownloadTexture.Download(game.bannerImageUrl, texture => {
                    // A late texture is applied only if the stored index has not moved meanwhile,
                    // and a failed download leaves the index unchanged for a retry.
                    if(texture!=null && index==GetIndexAd()) {
                        image.mainTexture = texture;
                        game.bannerTexture2D = texture;
                        UpdateIndex();
                    }
                }));
            }
        }

        void OnClick() {
            Application.OpenURL(game.url);
        }

        public void UpdateIndex() {
            int indexAd = GetIndexAd() + 1;
            // Wraps around: with a stored 2 and 3 banners, 3 resets to 0.
            if(indexAd>=TorronorCrossAdManager.Instance.GameBanners.Count) {
                indexAd=0;
            }
            PlayerPrefs.SetInt("ad_index" + id, indexAd);
        }

        public int GetIndexAd() {
            // The modulo keeps a saved index valid after the banner list shrinks.
            return PlayerPrefs.GetInt("ad_index" + id) % TorronorCrossAdManager.Instance.GameBanners.Count;
        }
    }
}
