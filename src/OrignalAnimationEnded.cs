using UnityEngine;
using System;

public class OrignalAnimationEnded : MonoBehaviour
{

    public OrignalAnimationEnded()
    {
    }
    public void AnimationEnded()
    {
        Cannon cannon = this.gameObject.GetComponent<Cannon>();
        if (cannon != null)
        {
            cannon.triggerOff();
        }
        GameObject GroupEnemyCreator = null;
        // Enemies without a parent skip the group cleanup below.
        if (transform.parent != null)
        {
            GroupEnemyCreator = transform.parent.gameObject;
        }
        // A parent with this default name is treated as a temporary group holder: the enemy is
        // detached first so it survives when the holder is destroyed.
        if (GroupEnemyCreator != null && GroupEnemyCreator.name.Equals("New Game Object"))
        {
            transform.parent = null;
            Destroy(GroupEnemyCreator);
        }
        // A detached enemy (or one that never had a parent, or one under a holder that is no pool
        // point) goes back to its own pool.
        if (transform.parent != null && transform.parent.GetComponent<EnemyObjectPoolScript>() != null)
            transform.parent.GetComponent<EnemyObjectPoolScript>().Recycle();
        else
            this.Recycle();

    }
}
