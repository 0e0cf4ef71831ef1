using UnityEngine;
using Debug = UnityEngine.Debug;

public class highlight : MonoBehaviour
{

    public GameObject highlighter;

    void Start() {

    }

    /// <summary>
    /// Unity sends this only if the object has a collider.
    /// </summary>
    private void OnMouseDown() {

        var pieces = gameObject;
        
  
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
