/*
 * Tests the analytics flow logger, the ad manager's app-open reporting and the Android fuel
 * reminder. Each test asserts on the static lists of recorded calls: GameAnalytics.Events,
 * Upsight.Requests and AndroidJavaObject.Calls.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	[Fact]
	public void AnalyticsFlowsAppendAndLogTheirSteps()
	{
		// Events is static, so entries left by earlier tests are cleared before the list is
		// compared.
		GameAnalytics.Events.Clear();
		string flow = "";
		GAEventLogger.ResetEventFlow(ref flow);
		GAEventLogger.AppendEvent(ref flow, "Store");
		GAEventLogger.AppendAndLogEvent(ref flow, "Buy");
		// The asserts require that this call and the "Again" call neither log nor extend the flow,
		// so only "Buy" and "Paid" are added, giving ":Store:Buy:Paid".
		GAEventLogger.AppendAndLogEvent(ref flow, "Gold", "Offer");
		GAEventLogger.AppendAndLogEvent(ref flow, "Paid", "Buy", "Paid");
		GAEventLogger.AppendAndLogEvent(ref flow, "Again", "Buy", "Paid");
		Assert.Equal(new[] { ":Store:Buy", ":Store:Buy:Paid" }, GameAnalytics.Events);
		Assert.Equal(":Store:Buy:Paid", flow);
	}

	[Fact]
	public void AppOpenIsReportedAtStartAndOnEveryResume()
	{
		Upsight.Requests.Clear();
		UpsightAdmanager ads = new GameObject("Upsight").AddComponent<UpsightAdmanager>();
		ads.androidAppToken = "token";
		Engine.Step(Player.Frame);
		Assert.Equal(new[] { "init token", "requestAppOpen" }, Upsight.Requests);
		Engine.ApplicationPause(true);
		Engine.ApplicationPause(false);
		ads.SendContentRequest("main_menu");
		// Skip(2) drops the two start-up entries, so only the resume's app-open and the content
		// request are compared.
		Assert.Equal(new[] { "requestAppOpen", "sendContentRequest main_menu" }, Upsight.Requests.Skip(2));
		Engine.RegisterScene("Next", () => { });
		Load("Next");
		Assert.True(ads != null);
	}

	[Fact]
	public void OnAndroidLeavingAfterFuelIsSpentSchedulesTheReminderAndComingBackOpensTheAppAgain()
	{
		System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
		// The variable is cleared in finally, even if Reset throws, so only this reset sees
		// Android.
		try { Engine.Reset(); }
		finally { System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", null); }
		Scenes.RegisterAll();
		Player player = new Player(System.IO.TextWriter.Null);
		player.Load(Scenes.First);
		FuelManager.UseFuel();
		player.Do("leave");
		string reminder = AndroidJavaObject.Calls.Last();
		Assert.StartsWith("com.velmevo.fuelPushManager.MainActivity.appExit(", reminder);
		// Splitting on '(' and ',' makes element 1 the call's first argument, which must fall in
		// this range.
		Assert.InRange(int.Parse(reminder.Split('(', ',')[1]), 710000, 720000);
		player.Do("return");
		Assert.Equal("requestAppOpen", Upsight.Requests.Last());
		Assert.Equal("com.velmevo.fuelPushManager.MainActivity.StopService()", AndroidJavaObject.Calls.Last());
	}
}
