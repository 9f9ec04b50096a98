/*
 * A game row: clicking it opens its url and reports adId under the MoreGame category.
 */
using UnityEngine;
namespace Torronor {
    public class MoreGameItem : MonoBehaviour {
        public UILabel txtName;
        public UITexture image;
        public string url;
        public string adId;

        void OnClick() {
            Application.OpenURL(url);
            GoogleAnalyticManager.Instance.ReportEvent(EventCategory.MoreGame, adId);
        }
    }
}
