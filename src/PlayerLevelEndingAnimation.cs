/*
 * Plays the player's exit after a boss is defeated. playAnimation disables the collider, player
 * control and cannon, saves captured coins, and starts a coroutine. The coroutine shrinks the
 * thruster, attaches a RandomMovement along the source path, then regrows the thruster and
 * shortens the movement time. Finally the stored boss shows the level-complete dialog.
 */
using UnityEngine;
using System.Collections;

public class PlayerLevelEndingAnimation : MonoBehaviour {

    public GameObject thruster;

    private BaseBossScript boss;

    public GameObject source;


    public void playAnimation(BaseBossScript defeatedBoss)
    {
        boss = defeatedBoss;
        collider.enabled = false;
        GameObject.Find("Root").GetComponent<PlayerControlScript>().enabled = false;
        PlayerEntity pe = this.GetComponent<PlayerEntity>();
        pe.mCannon.triggerOff();
        this.StartCoroutine(this.animate());
        this.GetComponent<PlayerCollisionScript>().saveCapturedCoins();
        
    }
    private IEnumerator animate()
    {
        Vector3 size = thruster.transform.localScale;
        // Moves source's first child onto the player, so the path followed with
        // startFromFirstPoint begins at the current position.
        source.transform.GetChild(0).position = transform.position;

        float time = 0.2f;
        // Scale in
        iTween.ScaleTo(thruster, size / 2f, time);
        yield return new WaitForSeconds(0.2f);

        time = 2f;
        RandomMovement exitMovement = this.gameObject.AddComponent<RandomMovement>();
        exitMovement.source = source; 
        exitMovement.delay = 0;
        exitMovement.time = time;
        exitMovement.useSourceAsPath = true;
        exitMovement.startFromFirstPoint = true;
        exitMovement.overrideUpdateCallBack = true;

        yield return new WaitForSeconds(1f);
        exitMovement.time = 1f;
        iTween.ScaleTo(thruster, size * 2f, 0.2f);

        // time is still 2 here, so this waits 0.25 seconds.
        yield return new WaitForSeconds(time / 8f);

        exitMovement.time = time / 2f;


        yield return new WaitForSeconds(0.5f);
        // Reached about 1.95 seconds after start (0.2 + 1 + 0.25 + 0.5).
        this.onAnimationEnded();
    }

    private void onAnimationEnded()
    {
        boss.showLevelCompleteDialoge();
    }
}
