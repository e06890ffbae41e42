/*
 * Logs a one-time offer being shown and handles its buttons. Dismissing the offer opens a warning
 * dialog, Cancel closes that dialog, and Dismiss closes both. tryOffer sets the chopper-offer
 * flag, resumes the game, clears the scorecard and loads the intermediate scene.
 */
using UnityEngine;
using AssemblyCSharp;

public class TryOneTimeOffer : MonoBehaviour
{
	public enum OneTimeOfferEnum
	{
		ONE_TIME_AP3D_HELI_KAWASAKI,
		ONE_TIME_AP3D_ROCKET_INTERMEDIATE,
	};
	public OneTimeOfferEnum OfferID;
	public GameObject WarningDialog;
	// Use this for initialization
	void Start()
	{
	}

	void OnEnable()
	{
		// Only the rocket offer logs as offer 1, and every other OfferID logs as offer 2.
		if(OfferID == OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE){
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.OneTimeOfferFlow ,"Presented OnetimeOffer1");
		}
		else
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.OneTimeOfferFlow ,"Presented OnetimeOffer2");
	}
	// Update is called once per frame
	void Update()
	{
		   
	}

	public void OfferDismissed(){
		WarningDialog.SetActive (true);
	}

	public void Dismiss(){
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.OneTimeOfferFlow, "Dismiss2");
		WarningDialog.SetActive (false);
		// The offer hides itself as well, so OnEnable logs it as presented again if it is shown
		// later.
		gameObject.SetActive(false);
	}

	public void tryOffer(){
		Constant.playWithOneTimeChopperOffer = true;
		Constant.resumeGame ();
		Scorecard.GetInstance ().ClearScorecard();
		Application.LoadLevel("IntermediateScene");
	}

	public void Cancel(){
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.OneTimeOfferFlow, "Cancel");
		WarningDialog.SetActive (false);
	}
}
