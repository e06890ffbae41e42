/*
 * Creates bullets and secondary emotes from prefabs at the origin, filling in metadata looked up
 * by id in a table parsed from Constant.bullets; callers position the returned object.
 */
using UnityEngine;
using System.Collections.Generic;
using DTO;

public class BulletFactory : MonoBehaviour {
	
	public PlayerBullet playerBullet;
    public SecondryEmo secondryEmo;
	public AnimationClip[] mAnimationsList;
	private Dictionary<int, BulletMetaInfo> bulletInfoList;
    // Use this for initialization
    void Start () {
		bulletInfoList = Constant.parseJsonToBulletsData (Constant.bullets);
	}
	public PlayerBullet getBullet(int bulletMetaId,bool isEnemy){
		// The table is parsed again on every request, so it follows the current Constant.bullets
		// string. An id missing from it throws KeyNotFoundException.
		bulletInfoList = Constant.parseJsonToBulletsData (Constant.bullets);
		PlayerBullet tempPlayerBullet = Instantiate( playerBullet, 
		                                            new Vector3(0f, 0f, 0f), Quaternion.identity)as PlayerBullet;
		tempPlayerBullet.MetaInfo = bulletInfoList [bulletMetaId];
		tempPlayerBullet.IsEnemyBullet = isEnemy;
		return tempPlayerBullet;
	}

    public SecondryEmo getSecondryEmo(int bulletMetaId)
    {
        bulletInfoList = Constant.parseJsonToBulletsData(Constant.bullets);
        SecondryEmo emo = Instantiate(secondryEmo,
                                                    new Vector3(0f, 0f, 0f), Quaternion.identity) as SecondryEmo;
        emo.MetaInfo = bulletInfoList[bulletMetaId];
        // The clip is chosen by using the metadata id as an index into mAnimationsList, and it is
        // registered under the name Default.
        emo.animation.AddClip(mAnimationsList[emo.MetaInfo.id], "Default");
        return emo;
    }
}
