using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a random remark from normalDialog at random intervals, then clears it after waitTime.
/// badDialog and goodDialog are never picked here.
/// </summary>
public class DialogPopUps : MonoBehaviour
{
    [SerializeField]
    private Text uiText;
    float timer;
    float minMaxDialog;

    readonly string[] normalDialog = { "Smells Good!", "Looks Tasty", "Wow! Amazing" };
    readonly string[] badDialog = { "Oh my!, What is that?", "Is it supposed to look like that?", "MY EYES!" };
    readonly string[] goodDialog = { "Looks Delicious!", "That belongs in a museum" };
    bool dialogActive = false;
    public float dialogMinInterval = 0;
    public float dialogMaxInterval;
    public float waitTime;
    public Animator anime;


    private void Start()
    {
        minMaxDialog = Random.Range(dialogMinInterval, dialogMaxInterval);
    }

    private void Update()
    {

        timer += Time.deltaTime;

        // Fires only when a frame lands within 0.03 s (or one frame, if longer) after a multiple of the
        // random interval.
        if (timer % minMaxDialog <= Mathf.Max(0.03f, Time.deltaTime) && timer % minMaxDialog >= 0f && dialogActive == false)
        {
            uiText.text = normalDialog[Random.Range(0, normalDialog.Length)];
            dialogActive = true;
            anime.Play("ArmatureAnime|TalkingAction", -1, 0f);
            // Restarting at 1 rather than 0 puts the next check 1 s into the cycle.
            timer = 1;

        }
        else
        {
           // The text stays up until the timer falls within 0.03 s (or one frame) after a multiple of waitTime.
           if(timer % waitTime <= Mathf.Max(0.03f, Time.deltaTime) && minMaxDialog >= 0f && dialogActive == true)
            {
                uiText.text = "";
                dialogActive = false;
                timer = 1;
            }
          
        }






    }
}
