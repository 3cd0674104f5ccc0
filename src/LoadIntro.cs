/*
 * Loads the Intro scene and resets the shared static total score to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadIntro : MonoBehaviour
{

    public void loadScene()
    {
        SceneManager.LoadScene("Intro");
        ScoreCollector.totalScore = 0;
        
    }
}
