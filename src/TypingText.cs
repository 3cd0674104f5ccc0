/*
 * Reveals fullText one character at a time on this object's Text component, after an initial wait
 * of delaytime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TypingText : MonoBehaviour
{
    public string fullText;
    public float delaytime;
    private string currentText;

    public float delay = .1f;
    

    private void Start()
    {
        StartCoroutine(ShowText());
    }

    IEnumerator ShowText()
    {
        yield return new WaitForSeconds(delaytime);
        // Runs Length + 1 times so the last prefix is the whole string; e.g. "Hi" shows "", "H",
        // "Hi", delay apart.
        for (int i = 0; i < fullText.Length + 1; i++)
        {
            currentText = fullText.Substring(0, i);
            this.GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
        }

        yield return new WaitForSeconds(delaytime); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
