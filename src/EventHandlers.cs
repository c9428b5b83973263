/*
 * Static event hub: each update method changes a stored value and raises its event with the
 * result, so listeners receive running totals rather than the amounts added. Cash accumulates in
 * PlayerPrefs under "TotalCash"; kill counts and the selected player live in static fields, and
 * game time is only passed through.
 */
using UnityEngine;

public static class EventHandlers
{
	public static event System.Action<int> OnCashUpdated;

	public static event System.Action<string> OnPlayerChanged;

	public static event System.Action<float> OnGameTimeUpdated;

	public static event System.Action<int> OnKillsUpdatedCivilians;

	public static event System.Action<int> OnKillsUpdatedGangster;

	static int civilianKills, gangsterKills;

	static string playerSelected = string.Empty;

	public static void updateCash(int cash)
	{
		// A missing key reads as 0, so a first call with 50 stores 50 and reports 50.
		PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + cash);
		if (OnCashUpdated != null) OnCashUpdated(PlayerPrefs.GetInt("TotalCash"));
	}

	public static void UpdateCivilianKills(int kills)
	{
		civilianKills += kills;
		if (OnKillsUpdatedCivilians != null) OnKillsUpdatedCivilians(civilianKills);
	}

	public static void UpdateGangsterKills(int kills)
	{
		gangsterKills += kills;
		if (OnKillsUpdatedGangster != null) OnKillsUpdatedGangster(gangsterKills);
	}

	public static void UpdateGameTime(float time)
	{
		if (OnGameTimeUpdated != null) OnGameTimeUpdated(time);
	}

	public static void updatePlayer(string player)
	{
		playerSelected = player;
		if (OnPlayerChanged != null) OnPlayerChanged(player);
	}

	public static string getPlayerSelected()
	{
		return playerSelected;
	}
}
