/*
 * Reports the design screen to both Firebase Analytics and Unity Analytics. Awake records the
 * screen visit. Each public method sends one "Design" event with the same keys and values to both
 * services.
 */
using System.Collections.Generic;
using UnityEngine;
using Firebase.Analytics;
using UnityEngine.Analytics;

public class Design_Analytics : MonoBehaviour
{

    void Awake()
    {
        FirebaseAnalytics.SetCurrentScreen("Design", "Designs");
        AnalyticsEvent.ScreenVisit("Design");

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }
    /// <summary>
    /// Count is whatever the caller passes. Design_Pop_UnLock passes its saved unlock tally after
    /// incrementing it.
    /// </summary>
    public void AnalyticsDesignUnLock(string DesignName, int Count)
    {
        //firebase
        FirebaseAnalytics.LogEvent("Design",
        new Parameter("UnLock", DesignName),
        new Parameter("GetCount", Count));

        //unity
        Analytics.CustomEvent("Design", new Dictionary<string, object>
            {
                { "UnLock", DesignName },
                { "GetCount",Count },
            });

    }
    public void AnalyticsThumbnailView(string DesignName)
    {
        //firebase
        FirebaseAnalytics.LogEvent("Design",
        new Parameter("Thumbnail_View", DesignName));

        //unity
        Analytics.CustomEvent("Design", new Dictionary<string, object>
            {
                { "Thumbnail_View", DesignName },
            });

    }




}
