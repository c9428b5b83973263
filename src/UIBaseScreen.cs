/*
 * Base class for UI screens. While enabled, it subscribes its virtual handlers to the
 * EventHandlers cash, player, game time and kill events, so a subclass overrides only the ones it
 * displays. It also seeds the sound and music preferences to on. Its button handlers store those
 * preferences or grant cash after a rewarded video.
 */
using UnityEngine;

public class UIBaseScreen : MonoBehaviour
{
	public virtual void PlayerCashUpdated(int PlayerCash)
	{
	}

	public virtual void PlayerInfo(string PlayerName)
	{
	}

	public virtual void PlayerGameTime(float GameTime)
	{
	}

	public virtual void CiviliansKills(int CivilianKills)
	{
	}

	public virtual void GangsterKills(int GangsterKills)
	{
	}

	private void OnEnable()
	{
		EventHandlers.OnCashUpdated += PlayerCashUpdated;
		EventHandlers.OnPlayerChanged += PlayerInfo;
		EventHandlers.OnGameTimeUpdated += PlayerGameTime;
		EventHandlers.OnKillsUpdatedCivilians += CiviliansKills;
		EventHandlers.OnKillsUpdatedGangster += GangsterKills;
		// Defaults are written only when the key is absent, so a stored 0 (off) survives later
		// enables.
		if (!PlayerPrefs.HasKey("PlayMusics"))
		{
			PlayerPrefs.SetInt("PlayMusics", 1);
		}
		if (!PlayerPrefs.HasKey("PlaySounds"))
		{
			PlayerPrefs.SetInt("PlaySounds", 1);
		}
	}

	private void OnDisable()
	{
		// Removing each handler on disable stops the static events from calling screens that are
		// inactive or destroyed.
		EventHandlers.OnCashUpdated -= PlayerCashUpdated;
		EventHandlers.OnPlayerChanged -= PlayerInfo;
		EventHandlers.OnGameTimeUpdated -= PlayerGameTime;
		EventHandlers.OnKillsUpdatedCivilians -= CiviliansKills;
		EventHandlers.OnKillsUpdatedGangster -= GangsterKills;
	}

	public virtual void Start()
	{
		print("This is Parent");
	}

	public void AddCash(int _valueToAdd)
	{
		print("adding cash");
	}

	private void OnLevelWasLoaded(int levelNo)
	{
		EventHandlers.UpdateGameTime(Time.timeSinceLevelLoad);
		print(string.Concat("Level: ", levelNo, " GameTime: ", Time.timeSinceLevelLoad.ToString("00.00")));
	}

	public void PlayGame()
	{
		// An empty selected-player name counts as no player chosen.
		if (!EventHandlers.getPlayerSelected().Equals(string.Empty))
		{
			print("playing game");
		}
	}

	public virtual void WatchVideo()
	{
		print("watching video");
		if (IntegrationManager.Instance.HasRewardedVideo())
		{
			IntegrationManager.Instance.ShowRewardedVideo(delegate
			{
				// Runs only from the rewarded-video callback, adding 200 to the stored TotalCash.
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 200);
			});
		}
	}

	public void ShareGame()
	{
		print("sharing game");
	}

	public void Purchase(string ProductID)
	{
		print("Purchase: " + ProductID);
	}

	public void ChangeSoundSettings(bool Change)
	{
		print("Sounds: " + Change);
		if (Change)
		{
			PlayerPrefs.SetInt("PlaySounds", 1);
		}
		else
		{
			PlayerPrefs.SetInt("PlaySounds", 0);
		}
	}

	public void ChangeMusicSettings(bool Change)
	{
		print("Musics: " + Change);
		if (Change)
		{
			PlayerPrefs.SetInt("PlayMusics", 1);
		}
		else
		{
			PlayerPrefs.SetInt("PlayMusics", 0);
		}
	}
}
