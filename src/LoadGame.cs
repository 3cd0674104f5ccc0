/*
 * Loads the scene named Story whenever loadScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGame : MonoBehaviour
{
    

    public void loadScene() {
        SceneManager.LoadScene("Story");
    }

}
