// Stand-ins for Google's analytics plugin, the OneSignal push service and the BigFox Facebook SDK: they send
// nothing and log what they are asked; an invite succeeds once BigFox's Init was called.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {
    public void StartSession() => Debug.Log("GA StartSession");
    public void LogEvent(string category, string action, string label, long value) => Debug.Log($"GA LogEvent {category}|{action}|{label}|{value}");
    public void Dispose() => Debug.Log("GA Dispose");
}

public class OneSignal {
    public static void Init(string appId, string googleProjectNumber) => Debug.Log("OneSignal Init " + appId + " " + googleProjectNumber);
}

namespace BigFox {
    public class BigFoxMain : Singleton<BigFoxMain> {
        internal bool initialised;
        public void Init() => Debug.Log("BigFox Init " + (initialised = true));
    }
}

namespace BigFox.Multiplayer {
    public class InviteResult {
        public bool success, fail;
    }

    public static class BF {
        public static void InviteFB(Action<InviteResult> callback) {
            bool sent = BigFoxMain.Instance.initialised;
            Debug.Log("BigFox InviteFB " + sent);
            callback(new InviteResult { success = sent, fail = !sent });
        }
    }
}
