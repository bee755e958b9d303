/*
 * One entry in the design list, keyed by its GameObject's name. DesignSet hides every icon and
 * button, then shows either the locked state or the unlocked state. The locked state shows the
 * price and disables the buy button when coins are short. The unlocked state marks the entry as
 * selected when its name matches the saved NowDesign. ButtonBuy opens the purchase pop with this
 * price and name, and ButtonChange saves the choice and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Design_List_Controller : MonoBehaviour
{
    private string OwnDesignName;
    private bool xUnLockStatus;
    private string xNowDesign;
    public int BuyPrice;

    private GameObject StatusIcon_off;
    private GameObject StatusIcon_on;
    private GameObject StatusIcon_lock;
    private GameObject btn_Change;
    private GameObject btn_UnLock;


    //スクリプトセーブ先
    string saveTxt = "SaveData_.txt?tag=";



    void Awake()
    {
        // The name is also the save tag for the unlock flag and the path segment Design_Pop_UnLock
        // uses to find this entry, so renaming the object affects both.
        OwnDesignName = transform.name;

        StatusIcon_off = transform.Find("StatusIcon/Design_Icon_Check_off").gameObject;
        StatusIcon_on = transform.Find("StatusIcon/Design_Icon_Check_on").gameObject;
        StatusIcon_lock = transform.Find("StatusIcon/Design_Icon_Lock").gameObject;

        btn_Change = transform.Find("Button/btn_Change").gameObject;
        btn_UnLock = transform.Find("Button/btn_UnLock").gameObject;

    }

    // Start is called before the first frame update
    void Start()
    {

        DesignSet();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void DesignSet()
    {
        // Hiding everything first lets DesignSet run again after a purchase without leaving the
        // previous state's icons visible.
        AllHide();
        SelectSwitch();
    }

    void AllHide()
    {

        StatusIcon_off.SetActive(false);
        StatusIcon_on.SetActive(false);
        StatusIcon_lock.SetActive(false);
        btn_Change.SetActive(false);
        btn_UnLock.SetActive(false);
    }
    void SelectSwitch()
    {
        xUnLockStatus = ES2.Load<bool>(saveTxt + OwnDesignName);
        if (xUnLockStatus)
        {
            DesignUnLock();

        }
        else
        {
            DesignLock();

        }

    }

    void DesignLock()
    {

        //表示
        StatusIcon_lock.SetActive(true);
        btn_UnLock.SetActive(true);

        //コイン
        GameObject BtnPrice = transform.Find("Button/btn_UnLock/txt_BuyCoin").gameObject;
        BtnPrice.GetComponent<Text>().text = BuyPrice.ToString();

        //コインチェック
        BuyButtonPriceCheck();

    }
    void DesignUnLock()
    {

        //今デザインチェック
        xNowDesign = ES2.Load<string>(saveTxt + "NowDesign");

        if (OwnDesignName == xNowDesign)
        {
            print("選択中");
            //表示
            StatusIcon_on.SetActive(true);
            btn_Change.SetActive(true);
        }
        else
        {
            print("未選択");
            //表示
            StatusIcon_off.SetActive(true);
            btn_Change.SetActive(true);

        }


    }

    void BuyButtonPriceCheck()
    {
        int i = ES2.Load<int>(saveTxt + "CountCoin");

        // For example, 80 coins and a BuyPrice of 100 make the button non-interactive. When coins
        // suffice, interactable is left as it was.
        if (i < BuyPrice)
        {
            btn_UnLock.GetComponent<Button>().interactable = false;
        }


    }

    public void ButtonBuy()
    {
        //論理で-ポップ表示-
        GameObject xPop = GameObject.Find("Canvas/Container/Pop");
        Design_Pop_Controller DesignPop = xPop.GetComponent<Design_Pop_Controller>();
        DesignPop.Display_Pop_Buy();

        //論理で-ポップの購入処理先に 必要なコインと今選んだデザイン先を転送。
        GameObject Object_Buy = GameObject.Find("Canvas/Container/Pop/pop_UnLock");
        Design_Pop_UnLock Pop_UnLock = Object_Buy.GetComponent<Design_Pop_UnLock>();
        // The pop is shown first because Display_Pop_Buy activates pop_UnLock, and GameObject.Find
        // only finds active objects.
        Pop_UnLock.InheritanceData(BuyPrice, OwnDesignName);


    }
    public void ButtonChange()
    {
        //今遊んでるデザイン変更
        ES2.Save<string>(OwnDesignName, saveTxt + "NowDesign");

        SceneManager.LoadScene("Game");


    }

    /// <summary>
    /// Switches straight to the unlocked, unselected look without reading save data.
    /// </summary>
    public void BuyDesignUnLock()
    {

        StatusIcon_lock.SetActive(false);
        StatusIcon_off.SetActive(true);
        btn_UnLock.SetActive(false);
        btn_Change.SetActive(true);




    }







}
