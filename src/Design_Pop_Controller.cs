/*
 * Owns the dimming filter, the two design-screen pop-up panels and two sound sources. Start hides
 * the filter and both panels. Each Display method turns on the filter together with one panel, and
 * Display_Pop_Thumbnail also hands the design name to the thumbnail panel.
 */
using UnityEngine;

public class Design_Pop_Controller : MonoBehaviour
{
    //ポップ
    public GameObject Pop_Filter;
    public GameObject Pop_UnLock;
    public GameObject Pop_Thumbnail;

    public AudioSource xUnLockAudio;
    public AudioSource xCloceAudio;




    void Awake()
    {
        Debug.Log("Script：Design_Pop_Controller");


    }

    // Start is called before the first frame update
    void Start()
    {
        AllHide();


    }

    // Update is called once per frame
    void Update()
    {



    }

    void AllHide()
    {
        Pop_Filter.SetActive(false);
        Pop_UnLock.SetActive(false);
        Pop_Thumbnail.SetActive(false);

    }

    //UnLockポップ
    public void Display_Pop_Buy()
    {
        Pop_Filter.SetActive(true);
        Pop_UnLock.SetActive(true);


    }
    //Thumbnailポップ
    public void Display_Pop_Thumbnail(string xName)
    {
        Pop_Filter.SetActive(true);
        Pop_Thumbnail.SetActive(true);
        Design_Pop_Thumbnail PopThumbnail = Pop_Thumbnail.GetComponent<Design_Pop_Thumbnail>();

        // Loads that design's thumbnail sprite into the panel and logs the view through
        // Design_Pop_Thumbnail.
        PopThumbnail.Pop_Open_ChangeThumbnail(xName);


    }

    public void UnLockAudio()
    {
        xUnLockAudio.Play();

    }
    public void PopCloceAudio()
    {
        xCloceAudio.Play();

    }






}
