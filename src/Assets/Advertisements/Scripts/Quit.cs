/*
 * QuitGame closes the running application through Application.Quit.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public class Quit : MonoBehaviour {


    public void QuitGame() {
        Application.Quit();
    }

}
