using UnityEngine;
using UnityEngine.Analytics;
using Firebase.Analytics;




public class Game_Analytics : MonoBehaviour
{
    /// <summary>
    /// Reports the game screen visit to both services each time this scene loads.
    /// </summary>
    void Awake()
    {
        FirebaseAnalytics.SetCurrentScreen("Game", "Games");
        AnalyticsEvent.ScreenVisit("Game");

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


}
