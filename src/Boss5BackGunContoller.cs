/*
 * On a CombinePhase1 message, waits 1.2 seconds and then shrinks the fin to zero width over two
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Boss5BackGunContoller : MonoBehaviour
{
    public GameObject fin;

    private void CombinePhase1()
    {
        StartCoroutine(closeFins());
    }

    IEnumerator closeFins()
    {
        yield return new WaitForSeconds(1.2f);
        iTween.ScaleTo(fin, new Vector3(0f, .5f, 1f), 2f);

    }

}
