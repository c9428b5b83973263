/*
 * Reads the cash stored under the TotalCash preference and subtracts spent amounts from it.
 */
using UnityEngine;

public static class Constants
{
	public static int GetTotalCash()
	{
		return PlayerPrefs.GetInt("TotalCash");
	}

	public static void ConsumeTotalCash(int amount)
	{
		PlayerPrefs.SetInt("TotalCash", GetTotalCash() - amount);
	}
}
