using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

public class winconditions : MonoBehaviour
{

    public GameObject levelcomplete;

   

    void Start() {

        

    }

    // Update is called once per frame
    void Update()
    {
        {
            // Polled every frame. The menu shows only when grid.WordCount is exactly zero.
            if (grid.WordCount == 0) {

                levelcomplete.SetActive(true); // level complete menu pops up
            }

        }


    }
}
