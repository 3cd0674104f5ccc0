using UnityEngine;
using UnityEngine.UI;

public class FinalScore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The cursor is freed and shown here so the final screen can be used with the mouse.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        // Reads a static total, so the score carries over from an earlier scene.
        GetComponent<Text>().text = ScoreCollector.totalScore + "";
    }
    // Update is called once per frame
    void Update()
    {

    }
}
