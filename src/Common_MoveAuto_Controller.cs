using UnityEngine;
using UnityEngine.SceneManagement;

public class Common_MoveAuto_Controller : MonoBehaviour
{
    public string ScreenName;
    public float AutoMoveTime;

    void Awake()
    {
      
    }

    // Start is called before the first frame update
    void Start()
    {
        // Invoke looks up the method by name string, so renaming AutoMoveScene stops the automatic
        // switch.
        Invoke("AutoMoveScene", AutoMoveTime);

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
    public void AutoMoveScene()
    {
        SceneManager.LoadScene(ScreenName);
    }

}
