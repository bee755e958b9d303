/*
 * Shows the saved coin total in the child text "txt_Coin" and changes it. InCoinUp with an amount
 * below 2 writes the new total and saves it at once. Amounts of 2 or more, and every InCoinDown,
 * tween the displayed number to the new total over one second through the Number property. Both
 * paths first put the stored total into num so that the tween starts from it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Common_Coin_Controller : MonoBehaviour
{
    private GameObject txt_Coin;

    private int num;


    //スクリプトセーブ先
    private string saveTxt = "SaveData_.txt?tag=";


    void Awake()
    {
        txt_Coin = transform.Find("txt_Coin").gameObject;

    }

    void Start()
    {

        CoinLoad();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void CoinLoad()
    {

        int i = ES2.Load<int>(saveTxt + "CountCoin");

        txt_Coin.GetComponent<Text>().text = i.ToString();

    }
    public void InCoinUp(int i)
    {

        int count = ES2.Load<int>(saveTxt + "CountCoin");

        // Seeds the value the tween reads through Number. For example, 10 stored plus 5 counts the
        // text up from 10 to 15.
        num = count;

        count += i;
        if (i >= 2)
        {
            CountAnimation(count);
        }
        else
        {
            txt_Coin.GetComponent<Text>().text = count.ToString();

            CoinSave(count);
        }



    }
    public void InCoinDown(int i)
    {
        int count = ES2.Load<int>(saveTxt + "CountCoin");
        num = count;
        count -= i;
        CountAnimation(count);

    }
    public int Number
    {
        set
        {
            num = value;
            txt_Coin.GetComponent<Text>().text = num.ToString();
        }

        get { return num; }
    }
    void CountAnimation(int i)
    {
        DOTween.To(() => Number, (x) => Number = x, i, 1f)
          .SetEase(Ease.Linear);

        // The final total is saved as soon as the tween starts, not when it ends, so a load during
        // the animation already reads the new value.
        CoinSave(i);


    }
    void CoinSave(int i)
    {
        ES2.Save<int>(i, saveTxt + "CountCoin");
    }

    void ez(int x)
    {
        Number = x;

    }



}
