/*
 * Maps each Constant.Sounds value to one of the assigned AudioSources and plays it, unless
 * PreferenceManager reports sound off. Several values share or borrow sources.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {

	public AudioSource PlayerHit,PlayerShieldHit,PlayerDie,PlayerDropBomb,PlayerPickUpSound,bulletEndSound;
	public AudioSource Fire1,Fire2,Fire3,Fire4,FireLazer,EnemyDie,EnemyHeliDie,MissileExplosion;

	// Use this for initialization
	void Start () {
		// Adds an AudioSource that does not play on load, which gives the audio shortcut in
		// PlayOneShot a source on this object.
		this.gameObject.AddComponent<AudioSource>().playOnAwake=false;
	}
	
	public void playSound(Constant.Sounds soundName){
		
		// A stored value of 0 means sound off, and any other value lets playback through.
		if(PreferenceManager.GetSoundOn()==0)
		{	
			return;	
		}
		switch(soundName)
		{
		case Constant.Sounds.PLAYERHIT:
			// PLAYERHIT plays the missile explosion source, and BOSSHIT below plays PlayerHit.
			MissileExplosion.Play();
			break;
		case Constant.Sounds.BULLETSEND:
			bulletEndSound.Play();
			break;
		case Constant.Sounds.BOSSHIT:
			PlayerHit.Play();
			break;
		case Constant.Sounds.PLAYERSHIELDHIT:
			PlayerShieldHit.Play();
			break;
		case Constant.Sounds.PLAYERDIE:
		case Constant.Sounds.BOSSEXPLODE:
			PlayerDie.Play();
			break;
		case Constant.Sounds.PLAYERDROPBOMB:
			PlayerDropBomb.Play();
			break;
		case Constant.Sounds.PLAYERPICKUPSOUND:
			print("pick up sound playing");
			PlayerPickUpSound.Play();
			break;
		case Constant.Sounds.FIRE1:			
			Fire1.Play();
			break;
		case Constant.Sounds.FIRE2:
			Fire2.Play();
			break;
		case Constant.Sounds.FIRE3:
			Fire3.Play();
			break;
		case Constant.Sounds.FIRE4:
			Fire4.Play();
			break;
		case Constant.Sounds.FIRELAZER:
			FireLazer.Play();
			break;			
		case Constant.Sounds.ENEMYDIE:
			EnemyDie.Play();
			break;
		case Constant.Sounds.ENEMYHELIDIE:
			// PlayOneShot lets overlapping helicopter deaths layer, where Play would restart the
			// clip.
			EnemyHeliDie.PlayOneShot(EnemyHeliDie.clip);
			break;
		case Constant.Sounds.MISSILEEXPLOSION:
			MissileExplosion.Play();
			break;
		case Constant.Sounds.NEWHIGHSCORE:
			// The new high score cue reuses the pickup source.
			PlayerPickUpSound.Play();
			break;
		default:			
			break;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void PlayOneShot(AudioClip clip, float vol){
		// Plays the clip at the given volume scale on the AudioSource reached by the legacy audio
		// property.
		audio.PlayOneShot(clip,vol);
	}
}
