/*
 * Declares plain data shapes for the cross-promotion backend. Response wrappers pair a status flag
 * with one Game, one Setting or an array of Games, and Game nests the per-game AdMob, cross-ad,
 * new-game and update settings alongside two Texture2D fields that hold downloaded images at
 * runtime.
 */
using UnityEngine;
namespace Torronor {
    public class GameData {
        /// <summary>
        /// The nested config classes are marked Serializable so Unity can serialize them; the
        /// response classes and Game are not marked.
        /// </summary>
        [System.Serializable]
        public class AdmobConfig {
            public bool bannerShow;
            public bool interShow;
            public string bannerId;
            public string interId;
        }

        [System.Serializable]
        public class AdTorronorConfig {
            public bool bannerShow;
            /// <summary>
            /// MoreGameManager lists only games with this flag set.
            /// </summary>
            public bool isMoregame;
        }
        [System.Serializable]
        public class AdNewGame {
            public bool status;
            public string interImageUrl;
            public string url;
        }

        [System.Serializable]
        public class GameUpdated {
            public int version;
            public bool forceUpdate;
            public string description;
            public string url;
        }
        [System.Serializable]
        public class AdTorronorSetting {
            /// <summary>
            /// Seconds between banner switches in TorronorAdBanner.
            /// </summary>
            public float timeChange;
            public int displayType;
        }

        public class GameDataResponse {
            public bool status;
            public Game data;
        }

        public class Game {
            public string _id;
            public string gameName;
            public string descriptionGame;
            public string bannerImageUrl;
            public string interImageUrl;
            public string iconUrl;
            public string url;
            public string os;
            public AdmobConfig admobConfig;
            public AdTorronorConfig adTorronorConfig;
            public AdNewGame adNewGame;
            public GameUpdated gameUpdated;
            public bool googlePlus;
            public int priority;
            public bool terminal;
            /// <summary>
            /// Null until a banner download succeeds; TorronorAdBanner.RunAd checks it to reuse the
            /// texture instead of downloading again.
            /// </summary>
            public Texture2D bannerTexture2D;
            public Texture2D interTexture2D;
        }

        public class SettingDataResponse {
            public bool status;
            public Setting data;
        }

        public class Setting {
            public string _id;
            public AdTorronorSetting adTorronorSetting;
        }
        public class AllGameResponse {
            public bool status;
            public Game[] data;
        }
    }
}
