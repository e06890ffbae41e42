/*
 * Cycles the loading label every 0.1 seconds in a coroutine that runs while the object is active.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class LoadTextAnimation : MonoBehaviour {

    #region ATTRIBUTES
    public TextMesh LoadingText;

    private string[] Dots = new string[] { ".", "..", "..." };
    #endregion

    void Start()
    {
        StartCoroutine(Animate());
    }

    IEnumerator Animate()
    {
        int i = 0;
        while (true)
        {
            // i modulo 3 picks the dots, for example i = 4 gives "LOADING..".
            LoadingText.text = "LOADING" + Dots[i % Dots.Length];
            i++;
            yield return new WaitForSeconds(0.1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
