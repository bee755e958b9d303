/*
 * Plays the coin reward animation each time the object is enabled, with two or three coins
 * starting 1.0, 1.25 and 1.5 s after enabling. Each coin fades its frame in, hops and bounces,
 * waits, then flies to the counter position captured in Awake. On arrival it adds one coin through
 * Common_Coin_Controller.InCoinUp(1) and hides. OnDisable reactivates the coins so the next enable
 * can replay them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Game_Clear_Coins_Animation : MonoBehaviour
{

    public GameObject CoinCounter;
    public GameObject AniCoinCounter;
    private Vector2 xCoinCounterPos;
    public GameObject AniGetCoinWaku1;
    public GameObject AniGetCoinWaku2;
    public GameObject AniGetCoinWaku3;

    public GameObject AniGetCoin1;
    public GameObject AniGetCoin2;
    public GameObject AniGetCoin3;

    public AudioSource GetCoin;
    public AudioSource AddCoin;
    public AudioClip GetCoinClip;
    public AudioClip AddCoinClip;


    void Awake()
    {
        // /スタート位置を決める
        xCoinCounterPos = AniCoinCounter.transform.position;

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
        AniCoin(AniGetCoinWaku1, AniGetCoin1, 1.0f);
        AniCoin(AniGetCoinWaku2, AniGetCoin2, 1.25f);

        // The third frame is optional; when it is unassigned, only two coins animate and two coins
        // are added.
        if (AniGetCoinWaku3)
        {
            AniCoin(AniGetCoinWaku3, AniGetCoin3, 1.5f);
        }

    }

    void OnDisable()
    {


        AniGetCoin1.SetActive(true);

        AniGetCoin2.SetActive(true);


        if (AniGetCoinWaku3)
        {

            AniGetCoin3.SetActive(true);
        }

        gameObject.SetActive(false);

    }



    void AniCoin(GameObject xWaku, GameObject xCoin, float xDelay)
    {
        CanvasGroup fadeCanvasGroup = xWaku.GetComponent<CanvasGroup>();
        fadeCanvasGroup.alpha = 0;

        Sequence sequence = DOTween.Sequence();

        sequence.AppendInterval(xDelay);
        // This zero-length tween snaps the coin to local (0,0) before it rises.
        sequence.Append(xCoin.transform.DOLocalMove(new Vector2(0, 0), 0));
        sequence.Append(xCoin.transform.DOLocalMove(new Vector2(0, 100), 0.3f));
        sequence.Join(fadeCanvasGroup.DOFade(1f, 0.3f));
        // For a coin with delay d: the frame fade and hop run from d to d+0.3, the bounce ends at
        // d+0.7 with the pickup sound, the hold lasts until d+1.7 and the flight ends at d+2.2.
        // The third coin therefore lands at 3.7 s.
        sequence.Append(xCoin.transform.DOLocalMove(new Vector2(0, 0), 0.4f).SetEase(Ease.OutBounce)).AppendCallback(() => GetCoin.PlayOneShot(GetCoinClip));
        sequence.AppendInterval(1.0f);
        sequence.Append(xCoin.transform.DOMove(xCoinCounterPos, 0.5f)).OnComplete(() => { 

            
            // Adding 1 per coin keeps InCoinUp on its direct path: the text is set and the total
            // saved at once, with no count tween.
            Common_Coin_Controller Coins = CoinCounter.GetComponent<Common_Coin_Controller>();
            Coins.InCoinUp(1);

            AddCoin.PlayOneShot(AddCoinClip);
            xCoin.SetActive(false);

            });

    }



}
