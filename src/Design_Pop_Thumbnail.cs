using UnityEngine;
using UnityEngine.UI;

public class Design_Pop_Thumbnail : MonoBehaviour
{


    void Awake()
    {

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
    /// Art comes from "UI/&lt;design&gt;/UI_Thumbnail_Hull". Resources.Load gives null for a
    /// missing asset, which leaves the image without a sprite.
    /// </summary>
    public void Pop_Open_ChangeThumbnail(string xName)
    {

        //写真先
        GameObject img_Thumbnail = transform.Find("img_Thumbnail").gameObject;

        //写真取得
        Sprite xThumb = Resources.Load<Sprite>("UI/" + xName + "/UI_Thumbnail_Hull");

        //写真差し替え
        img_Thumbnail.GetComponent<Image>().sprite = xThumb;

        //Analytics
        Analytics(xName);



    }

    void Analytics(string xDesign)
    {
        // Needs a scene object named "Analytics" that has a Design_Analytics component.
        GameObject AnalyticsE = GameObject.Find("Analytics");
        Design_Analytics Analytics = AnalyticsE.GetComponent<Design_Analytics>();
        Analytics.AnalyticsThumbnailView(xDesign);
    }


}
