using UnityEngine;
using System;

/// <summary>
/// Fuel for missions: a full tank holds five missions and refills by itself in real time, one
/// mission's worth every 12 minutes (an hour from empty to full). Only the moment the tank will
/// be full again is saved, so the refill goes on while the game is closed.
/// </summary>
public static class FuelManager
{
	public const float MissionSeconds = 720f;
	public const float FullSeconds = 5 * MissionSeconds;

	static DateTime FullAt {
		get { return new DateTime (long.Parse (PlayerPrefs.GetString ("FuelFullAt", "0"))); }
		set { PlayerPrefs.SetString ("FuelFullAt", value.Ticks.ToString ()); }
	}

	/// <summary>
	/// Seconds until the tank is full again; 0 when it is full.
	/// </summary>
	public static float RemainingSeconds {
		get { return Math.Max (0f, (float)(FullAt - DateTime.Now).TotalSeconds); }
	}

	/// <summary>
	/// 1 is a full tank, 0 an empty one.
	/// </summary>
	public static float FuelPercentage {
		get { return Mathf.Clamp01 (1f - RemainingSeconds / FullSeconds); }
	}

	public static bool HasEnoughFuelToPlay () {
		return RemainingSeconds <= FullSeconds - MissionSeconds;
	}

	/// <summary>
	/// Takes one mission's fuel; the refill time adds on to whatever is still refilling.
	/// </summary>
	public static void UseFuel () {
		DateTime now = DateTime.Now;
		FullAt = (FullAt > now ? FullAt : now).AddSeconds (MissionSeconds);
	}

	public static void FillFuel () {
		FullAt = DateTime.Now;
	}
}
