/*
 * FadeAnimation starts a coroutine that activates the fade object, waits two seconds of scaled
 * game time, then loads build scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class startgame : MonoBehaviour
{

    public GameObject fade;
    public string wordfind = "wordfind";

    public void FadeAnimation()
    {
        StartCoroutine(LoadWordFind());
    }

    IEnumerator LoadWordFind()
    {
        fade.SetActive(true);

        yield return new WaitForSeconds(2);

        SceneManager.LoadScene(1);

    }

}
