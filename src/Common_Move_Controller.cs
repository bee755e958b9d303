using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;

public class Common_Move_Controller : MonoBehaviour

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
    /// Loads the scene by name, replacing the current one; the name must be a scene in the build.
    /// </summary>
    public void MoveScene(string xScene)
    {
        SceneManager.LoadScene(xScene);
    }

}
