// The start: what the UIMain scene holds beside its screens: the services kept across scenes
// (sound, Play Games, ads at app open, the fuel reminder), the top bar's Facebook and remove-ads
// buttons, the Facebook share panel and the one-time offers.
using UnityEngine;

public static partial class Scenes
{
	static void MenuServices(UIManager ui, Transform root, TopBar bar)
	{
		Sounds(root);
		// the menus' music, kept playing across scenes by the first menu
		Obj("BgAudio").AddComponent<AudioSource>().gameObject.AddComponent<BgAudio>();
		// kept across scenes once the first menu has started them, as a boot scene would hold them
		if (Object.FindObjectOfType<PlayServicesManager>() == null)
		{
			Obj("PlayServices").AddComponent<PlayServicesManager>();
			Obj("Upsight").AddComponent<UpsightAdmanager>();
			GameObject fuel = Obj("FuelPushService");
			fuel.tag = "FuelServiceManager";
			fuel.AddComponent<FuelPushServiceHandler>();
		}

		Transform top = ui.Topbar.Panel.transform;
		MenuButton("Facebook", top, bar, "OnFaceBookButtonPressed");
		MenuButton("RemoveAds", top, bar, "OnCloseButtonPressed");

		facebookshare share = Obj("FacebookShare", ui.Options.Panel.transform).AddComponent<facebookshare>();
		share.FB_Login_Button = MenuButton("FBLogin", share.transform, share, "onFBLoginButtonPressed");
		share.FB_share_Button = MenuButton("FBShare", share.transform, share, "OnFBSharePressed");
		Text("FBLoginText", share.FB_Login_Button.transform, "LOG IN");
		Text("FBShareText", share.FB_share_Button.transform, "SHARE");

		// the offers screen over the main menu, which its Offers button opens beside its callback
		AppearDisappearScript offersScreen = MenuScreen("Offers", root);
		tk2dUIItem open = ui.MainMenu.Panel.transform.FindChild("OffersButton").gameObject.AddComponent<tk2dUIItem>();
		open.sendMessageTarget = offersScreen.gameObject;
		open.SendMessageOnClickMethodName = "Appear";
		Transform offers = offersScreen.Panel.transform;
		Offer("HeliOffer", offers, OneTimeOffer.OneTimeOfferEnum.ONE_TIME_AP3D_HELI_KAWASAKI, 500, 300);
		Offer("RocketOffer", offers, OneTimeOffer.OneTimeOfferEnum.ONE_TIME_AP3D_ROCKET_INTERMEDIATE, 300, 150);
		TryOneTimeOffer tryOffer = Obj("TryChopperOffer", offers).AddComponent<TryOneTimeOffer>();
		tryOffer.WarningDialog = HiddenObj("TryWarning", tryOffer.transform);
		MenuButton("TryChopper", tryOffer.transform, tryOffer, "tryOffer");
		MenuButton("TryDecline", tryOffer.transform, tryOffer, "OfferDismissed");
		MenuButton("TryDismiss", tryOffer.WarningDialog.transform, tryOffer, "Dismiss");
	}

	// A discounted offer with its prices, its accept and decline buttons and its warning.
	static void Offer(string name, Transform parent, OneTimeOffer.OneTimeOfferEnum id, int price, int discounted)
	{
		OneTimeOffer offer = Obj(name, parent).AddComponent<OneTimeOffer>();
		offer.OfferID = id;
		offer.OriginalPrice = price;
		offer.DiscountedPrice = discounted;
		offer.PercentageDiscount = 100f * (price - discounted) / price;
		offer.OriginalPriceText = Text(name + "Price", offer.transform);
		offer.PercentageDiscountText = Text(name + "Discount", offer.transform);
		offer.DiscountedPriceText = Text(name + "Discounted", offer.transform);
		offer.WarningDialog = HiddenObj(name + "Warning", offer.transform);
		MenuButton(name + "Accept", offer.transform, offer, "OfferAccepted");
		MenuButton(name + "Decline", offer.transform, offer, "OfferDismissed");
		MenuButton(name + "Dismiss", offer.WarningDialog.transform, offer, "Dismiss");
		MenuButton(name + "Cancel", offer.WarningDialog.transform, offer, "Cancel");
	}

	// The sound effects SoundManagerScript plays, one source each.
	static void Sounds(Transform parent)
	{
		SoundManagerScript sounds = Obj("SoundManager", parent).AddComponent<SoundManagerScript>();
		foreach (System.Reflection.FieldInfo f in typeof(SoundManagerScript).GetFields())
			if (f.FieldType == typeof(AudioSource)) f.SetValue(sounds, Obj(f.Name, sounds.transform).AddComponent<AudioSource>());
	}
}
