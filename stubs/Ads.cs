// Stand-in for the ad network's scripts on the level's Canvas. No ad network here: no ad is shown, and the game
// goes on as it does when an ad is closed.
using UnityEngine;

public class CallAndShowInterstitial : MonoBehaviour
{
    // Request 0, the checkpoint reload's, reloads the level once its ad is closed.
    public void RequestReklam(int request)
    {
        if (request == 0) GetComponent<GameEngine>().Restart();
    }
}

public class RewardedAds : MonoBehaviour
{
    public bool Ready;

    // An ad counts as loaded at once; none is ever shown.
    void Awake() { Ready = true; }
}
