/*
 * When ads are supported, Start initializes the ads SDK; RestartGame shows the video placement if
 * it is ready and then always loads build scene 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public class Restart : MonoBehaviour {

    string wordfind;

    public void Start() {

        if (Advertisement.isSupported) {
            Advertisement.Initialize("YOUR_GAME_ID");
        }


    }



    public void RestartGame(string wordfind) {

        if (Advertisement.IsReady("video")) {

            Advertisement.Show("video");
        }


        SceneManager.LoadScene(1);
    }


}
