using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryTransition : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Any left click, even one that hits nothing, moves on.
        if (Input.GetMouseButtonDown(0))
        {

            SceneManager.LoadScene("FryingPanScene2");

        }

    }
}
