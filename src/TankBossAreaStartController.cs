/*
 * Starts this object's tween along its position array at index 0, and turns the joystick on 10
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TankBossAreaStartController : MonoBehaviour
{
    public GameObject joystick;

    // Use this for initialization
    IEnumerator Start()
    {
        GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false,0);
        yield return new WaitForSeconds(10);
        joystick.SetActive(true);
    }
}
