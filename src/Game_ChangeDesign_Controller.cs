/*
 * Re-skins the game screen to the design saved as NowDesign. Awake reads the name, and Start then
 * loads the font, button, coin, background and card-placeholder assets from Resources folders
 * named after it and assigns them. This happens once per scene load.
 * Design_List_Controller.ButtonChange saves the name before loading Game, so a newly chosen design
 * appears when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_ChangeDesign_Controller : MonoBehaviour
{


    //名前
    private string xNowDesign;

    //背景２。
    public GameObject UI_background;

    //コイン１。
    public GameObject UI_coin;
    public GameObject UI_coin_bg;

    //Ui　３。
    public GameObject UI_design;
    public GameObject UI_reset;
    public GameObject UI_back;

    //フォント１。
    public UnityEngine.UI.Text Font_CoinCounter;
    public UnityEngine.UI.Text Font_Time_Play;


    //シャドウ８。
    public GameObject card_under_back;
    public GameObject card_F0;
    public GameObject card_F1;
    public GameObject card_F2;
    public GameObject card_F3;
    public GameObject card_T0;
    public GameObject card_T1;
    public GameObject card_T2;
    public GameObject card_T3;
    public GameObject card_T4;
    public GameObject card_T5;
    public GameObject card_T6;



    private string saveTxt = "SaveData_.txt?tag=";







    void Awake()
    {
        // Read in Awake so the name is set before Start runs the Change methods that build paths
        // from it.
        xNowDesign = ES2.Load<string>(saveTxt + "NowDesign");


    }

    // Start is called before the first frame update
    void Start()
    {
        //フォント
        ChangeFont();

        //UiButton ３。
        ChangeUiButton();

        //CoinButton ３。
        ChangeCoins();

        //背景２。
        ChangeBackground();

        //Shadows ８。
        ChangeShadows();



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

    void ChangeDesign()
    {

    }


    void ChangeBackground()
    {
        //Sprite取得
        Sprite img_bg_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_background");

        //アタッチ
        UI_background.GetComponent<Image>().sprite = img_bg_Change;





    }

    void ChangeCoins()
    {
        //Sprite取得
        Sprite img_coin_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin");
        Sprite img_coin_bg_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin_bg");

        //アタッチ
        UI_coin.GetComponent<Image>().sprite = img_coin_Change;
        UI_coin_bg.GetComponent<Image>().sprite = img_coin_bg_Change;

    }

    void ChangeUiButton()
    {
        //Sprite取得
        Sprite img_design_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_design");
        Sprite img_reset_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_reset");
        Sprite img_back_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_back");

        //アタッチ
        UI_design.GetComponent<Image>().sprite = img_design_Change;
        UI_reset.GetComponent<Image>().sprite = img_reset_Change;
        UI_back.GetComponent<Image>().sprite = img_back_Change;

    }

    void ChangeFont()
    {
        //フォント
        Font Font_Change = Resources.Load<Font>("Font/" + xNowDesign + "/Font");
        // Both texts share one Font asset, "Font/<design>/Font", also used on the clear screen.
        Font_CoinCounter.font = Font_Change;
        Font_Time_Play.font = Font_Change;

    }

    void ChangeShadows()
    {
        //Sprite取得
        Sprite img_card_under_back_Change = Resources.Load<Sprite>("Cards/" + xNowDesign + "/shadows/card_under_back");
        Sprite img_card_under_letter_Change = Resources.Load<Sprite>("Cards/" + xNowDesign + "/shadows/card_under_letter");
        Sprite img_card_under_Change = Resources.Load<Sprite>("Cards/" + xNowDesign + "/shadows/card_under");

        //アタッチ
        card_under_back.GetComponent<Image>().sprite = img_card_under_back_Change;

        // The four F slots share one loaded sprite, so they always match each other.
        card_F0.GetComponent<Image>().sprite = img_card_under_letter_Change;
        card_F1.GetComponent<Image>().sprite = img_card_under_letter_Change;
        card_F2.GetComponent<Image>().sprite = img_card_under_letter_Change;
        card_F3.GetComponent<Image>().sprite = img_card_under_letter_Change;

        card_T0.GetComponent<Image>().sprite = img_card_under_Change;
        card_T1.GetComponent<Image>().sprite = img_card_under_Change;
        card_T2.GetComponent<Image>().sprite = img_card_under_Change;
        card_T3.GetComponent<Image>().sprite = img_card_under_Change;
        card_T4.GetComponent<Image>().sprite = img_card_under_Change;
        card_T5.GetComponent<Image>().sprite = img_card_under_Change;
        card_T6.GetComponent<Image>().sprite = img_card_under_Change;
    }






}
