/*
 * Statistics screen showing the selected player name, cash, civilian and gangster kill counts, and
 * play time. Each value is filled in by an override of a UIBaseScreen event handler.
 */
using UnityEngine;

public class Statististics : UIBaseScreen
{
	[HideInInspector]
	public bool isStatMenu;

	public UnityEngine.UI.Text SelectedPlayerNameTxt;

	public UnityEngine.UI.Text PlayerCashTxt;

	public UnityEngine.UI.Text TotalKills_CiviliansTxt;

	public UnityEngine.UI.Text TotalKills_GangstersTxt;

	public UnityEngine.UI.Text GameplayTimerTxt;

    [HideInInspector]
	public bool isReady = true;

    [HideInInspector]
	public string TextInfo = string.Empty;

    public void SwitchToggleStats()
	{
		isStatMenu = !isStatMenu;
	}

	private void UpdateAllData()
	{
		EventHandlers.UpdateCivilianKills(0);
		EventHandlers.updateCash(0);
		EventHandlers.UpdateGameTime(0f);
		EventHandlers.UpdateGangsterKills(0);
		EventHandlers.updatePlayer(EventHandlers.getPlayerSelected());
		base.CancelInvoke();
	}

	public void Start()
	{
		// Runs UpdateAllData once, after one second. It calls each EventHandlers update method
		// with 0, then updatePlayer with the selected player, and cancels any Invoke still pending
		// on this behaviour.
		Invoke("UpdateAllData", 1f);
	}

	public override void PlayerCashUpdated(int PlayerCash)
	{
		PlayerCashTxt.text = "$ " + PlayerCash.ToString();
	}

	public override void PlayerInfo(string PlayerName)
	{
		SelectedPlayerNameTxt.text = PlayerName;
	}

	public override void PlayerGameTime(float GameTime)
	{
		// Only the hour, minute and second parts are shown, so 3725 s gives "01h 02m 05s", while
		// 90000 s gives "01h 00m 00s" because whole days are dropped.
		System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(GameTime);
		string str = string.Format("{0:D2}h {1:D2}m {2:D2}s", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		GameplayTimerTxt.text = str;
	}

	public override void CiviliansKills(int CivilianKills)
	{
		TotalKills_CiviliansTxt.text = CivilianKills.ToString();
	}

	public override void GangsterKills(int GangsterKills)
	{
		TotalKills_GangstersTxt.text = GangsterKills.ToString();
	}

	public void SwitchToggle()
	{
		isReady = !isReady;
	}
}
