/*
 * Start initializes the ads SDK; ShowAd acts only in the frame the left mouse button goes down,
 * showing the video placement if ready and logging a message otherwise.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class admanager : MonoBehaviour
{

    public string video = "video";

    string store_id = "YOUR_GAME_ID";
    string banner = "banner";
    // Use this for initialization
    void Start()
    {



        Advertisement.Initialize("YOUR_GAME_ID");



    }

    public void ShowAd()
    {


        if (Input.GetMouseButtonDown(0)) {
            if (Advertisement.IsReady("video")) {
                Advertisement.Show("video");
            } else {
                Debug.Log("something not right here.");
            }
        }




    }

}
