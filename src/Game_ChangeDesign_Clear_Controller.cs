/*
 * Re-skins the clear screen with the assets of the design saved as NowDesign. Awake reads that
 * name once. Each OnEnable then loads sprites, particle materials and a font from Resources
 * folders named after it, "UI/<design>/..." and "Font/<design>/Font", and assigns them to the
 * inspector-linked objects.
 */
using UnityEngine;
using UnityEngine.UI;


public class Game_ChangeDesign_Clear_Controller : MonoBehaviour
{

    private string xNowDesign;

    //２。背景撮絹UIButtons(UI_reset)の５個
    public GameObject UI_Background;
    public GameObject UI_reset;
    private string saveTxt = "SaveData_.txt?tag=";

    //１。フォントすべて変更
    public UnityEngine.UI.Text Font_Time_Play;

    //３。FX par(Particle_C,R,L)
    public ParticleSystem Particle_C;
    public ParticleSystem Particle_R;
    public ParticleSystem Particle_L;

    //４。OBJ変更(UI_Clear_coin_1,2,3,4,5、btn_AdVideo)の６個
    public GameObject UI_coin;
    public GameObject UI_coin_bg;
    public UnityEngine.UI.Text UI_coin_Text;

    public GameObject UI_Clear_coin_1;
    public GameObject UI_Clear_coin_2;
    public GameObject UI_Clear_coin_3;
    public GameObject UI_Clear_coin_4;
    public GameObject UI_Clear_coin_5;
    public GameObject btn_AdVideo;



    void Awake()
    {
        // Read only in Awake, so later enables reapply this same name rather than reloading it
        // from the save.
        xNowDesign = ES2.Load<string>(saveTxt + "NowDesign");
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
        // Runs on every enable, so the panel shows the design's art each time it appears. Each
        // step sets different objects, so the order of these calls does not change the result.
        ChangeUiButton();
        ChangeParticle();
        ChangeClear();
        ChangeFont();
        ChangeCoins();
    }
    void OnDisable()
    {

    }
    //５。コインチェンジ
    void ChangeCoins()
    {

        //image
        Sprite image_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin");
        UI_coin.GetComponent<Image>().sprite = image_Change;

        Sprite img_coin_bg_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin_bg");
        UI_coin_bg.GetComponent<Image>().sprite = img_coin_bg_Change;


        //Font
        Font Font_Change = Resources.Load<Font>("Font/" + xNowDesign + "/Font");
        // The coin text gets the same font file that ChangeFont gives the play-time text.
        UI_coin_Text.font = Font_Change;


    }

    //１。
    void ChangeFont()
    {
        //フォント
        Font Font_Change = Resources.Load<Font>("Font/" + xNowDesign + "/Font");
        Font_Time_Play.font = Font_Change;

    }

    //２。
    void ChangeUiButton()
    {

        // When the design folder lacks a file, Resources.Load returns null and the Image is left
        // with no sprite.
        Sprite image_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_reset");
        UI_reset.GetComponent<Image>().sprite = image_Change;

        Sprite img_bg_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_background");
        UI_Background.GetComponent<Image>().sprite = img_bg_Change;




    }

    //３。パーティクル
    void ChangeParticle()
    {
        // All three particle systems get the same Fx_ClearCard material from the design's UI
        // folder, loaded once per system.
        Material particle_C_Change = Resources.Load<Material>("UI/" + xNowDesign + "/Fx_ClearCard");
        Particle_C.GetComponent<ParticleSystemRenderer>().material = particle_C_Change;

        Material particle_R_Change = Resources.Load<Material>("UI/" + xNowDesign + "/Fx_ClearCard");
        Particle_R.GetComponent<ParticleSystemRenderer>().material = particle_R_Change;

        Material particle_L_Change = Resources.Load<Material>("UI/" + xNowDesign + "/Fx_ClearCard");
        Particle_L.GetComponent<ParticleSystemRenderer>().material = particle_L_Change;

    }
    //４。クリアー表示UI
    void ChangeClear()
    {
        // All five clear coins use the same UI_coin sprite that ChangeCoins puts on the header
        // coin. The ad button gets UI_btn.
        Sprite img_coin_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin");
        UI_Clear_coin_1.GetComponent<Image>().sprite = img_coin_Change;

        Sprite img_coin_Change01 = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin");
        UI_Clear_coin_2.GetComponent<Image>().sprite = img_coin_Change01;

        Sprite img_coin_Change02 = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin");
        UI_Clear_coin_3.GetComponent<Image>().sprite = img_coin_Change02;

        Sprite img_coin_Change03 = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin");
        UI_Clear_coin_4.GetComponent<Image>().sprite = img_coin_Change03;

        Sprite img_coin_Change04 = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_coin");
        UI_Clear_coin_5.GetComponent<Image>().sprite = img_coin_Change04;

        Sprite img_btn_Change = Resources.Load<Sprite>("UI/" + xNowDesign + "/UI_btn");
        btn_AdVideo.GetComponent<Image>().sprite = img_btn_Change;



    }









}
