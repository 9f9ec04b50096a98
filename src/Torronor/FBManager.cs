/*
 * At Start, initializes the BigFox SDK and OneSignal push with the configured app id and Google
 * project, each only when its flag is set; InviteFriend opens a Facebook invite through BF.
 */
using BigFox;
using BigFox.Multiplayer;
namespace Torronor {
    public class FBManager : SingletonGame<FBManager> {
        public bool InitFacebook;
        public bool InitGCM;
        public string googleProject;
        public string oneSignalId;

        void Start() {
            if (InitFacebook)
                BigFoxMain.Instance.Init();

            if (InitGCM) {
                OneSignal.Init(oneSignalId, googleProject);
            }
        }

        public void InviteFriend() {
            BF.InviteFB((action) => {
                if (action.success) {
                } else if (action.fail) {
                }
            });
        }
    }
}
