using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_Clear_Flag : MonoBehaviour
{


    public GameObject GridTop_F0;
    public GameObject GridTop_F1;
    public GameObject GridTop_F2;
    public GameObject GridTop_F3;
    public GameObject ClearPanel;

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

    public void CheckClear()
    {

        // Four foundations of 13 cards each means all 52 cards are placed. Nothing runs this check
        // on its own, so it must be called after each move.
        if ((GridTop_F3.transform.childCount == 13) && (GridTop_F2.transform.childCount == 13) && (GridTop_F1.transform.childCount == 13) && (GridTop_F0.transform.childCount == 13))
        {

            
            //現在は クリアー画面に飛ぶ。 
            SceneManager.LoadScene("Claer");

        }

    }
}
