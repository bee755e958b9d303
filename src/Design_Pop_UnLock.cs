/*
 * The purchase confirmation pop. InheritanceData must come first: it stores the price and design
 * name and shows the coins before and after the purchase. ButtonOK then saves the unlock flag and
 * updates the bought entry. It then deducts coins through the header counter, refreshes every
 * tagged design card, increments the saved DesignCount, reports analytics and hides itself.
 * ButtonCancel only hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Design_Pop_UnLock : MonoBehaviour
{
    private int xCoin_Before;
    private int xCoin_After;


    private GameObject txt_Coin_Before;
    private GameObject txt_Coin_After;

    private int inBuyCoin;
    private string inDesign;

    private bool inDesignLock;

    private int xDesignCount;

    //スクリプトセーブ先
    string saveTxt = "SaveData_.txt?tag=";



    void Awake()
    {
        Debug.Log("Script：Design_Pop_UnLock");
        txt_Coin_Before = transform.Find("Panel_Pop_bg/Coin/img_Coin_bg/txt_Coin_Before").gameObject;
        txt_Coin_After = transform.Find("Panel_Pop_bg/Coin/img_Coin_bg/txt_Coin_After").gameObject;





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
    void CoinView(int i)
    {
        //今のカウンターのコイン
        xCoin_Before = ES2.Load<int>(saveTxt + "CountCoin");

        // 今
        xCoin_After = xCoin_Before - i;

        //テキスト差し替え
        txt_Coin_Before.GetComponent<Text>().text = xCoin_Before.ToString();
        // For example, 250 coins and a price of 100 show 250 and 150.
        txt_Coin_After.GetComponent<Text>().text = xCoin_After.ToString();



    }
    //相続
    public void InheritanceData(int xBuyCoin, string xDesign)
    {
        inBuyCoin = xBuyCoin;
        inDesign = xDesign;

        CoinView(inBuyCoin);

    }




    //ボタン予定==================================================
    public void ButtonOK()
    {
        //取得--デザイン
        inDesignLock = true;
        // Saved under the design's name, the key Design_List_Controller reads, and written before
        // the card refresh below so the cards see it.
        ES2.Save<bool>(inDesignLock, saveTxt + inDesign);


        //設定--デザイン確認
        GameObject xScripts = GameObject.Find("Canvas/Container/Main/Scroll View/Viewport/Content/" + inDesign);
        Design_List_Controller DesignSet = xScripts.GetComponent<Design_List_Controller>();

        DesignSet.BuyDesignUnLock();

        //デザインコイン売却
        GameObject xObj = GameObject.Find("Canvas/Container/Header/Coin_Counter");
        Common_Coin_Controller xCoin_Controller = xObj.GetComponent<Common_Coin_Controller>();
        // InCoinDown saves the reduced total before the refresh loop runs, so each card's price
        // check reads the new balance.
        xCoin_Controller.InCoinDown(inBuyCoin);

        //全部デザイン確認して反映
        GameObject[] xTags = GameObject.FindGameObjectsWithTag("CardDesignPanel");
         print("xTag"+xTags.Length);
        // Every card tagged CardDesignPanel rebuilds its state, so other designs that are now
        // unaffordable get their buy buttons disabled.
        for(int i=0;i<xTags.Length;i++){

            Design_List_Controller xCards = xTags[i].GetComponent<Design_List_Controller>();
            xCards.DesignSet();

        }




        //解放数カウント
        xDesignCount = ES2.Load<int>(saveTxt + "DesignCount");
         print("カウントF:"+xDesignCount);
        xDesignCount++;
        print("カウントB:"+xDesignCount);
        // For example, a tally of 2 becomes 3, and that incremented value is what Analytics
        // reports.
        ES2.Save<int>(xDesignCount, saveTxt + "DesignCount");

        //解析データ
        Analytics();


        //自己削除
        gameObject.SetActive(false);






    }
    public void ButtonCancel()
    {
        //ポップを閉じる
        gameObject.SetActive(false);

    }



    void Analytics()
    {

        GameObject AnalyticsE = GameObject.Find("Analytics");
        Design_Analytics Analytics = AnalyticsE.GetComponent<Design_Analytics>();
        Analytics.AnalyticsDesignUnLock(inDesign, xDesignCount);
    }




}
