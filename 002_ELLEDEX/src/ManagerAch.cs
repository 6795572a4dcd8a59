using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unlocks the achievements on the game services, each once; the counters unlock the ones that name a count.
/// The achievement's id on the services is its ACH name.
/// </summary>
public class ManagerAch : MonoBehaviour
{
	public static ManagerAch instance;

	List<ACH> unlocked = new List<ACH>();
	int coins;
	int continues;
	int boosts;

	void Awake() {
		instance = this;
	}

	public void newGame() {
		coins = 0;
		continues = 0;
		boosts = 0;
	}

	public void ach(ACH a) {
		if(unlocked.Contains(a)) return;
		unlocked.Add(a);
		ELLEDEX.AndroidPlugin.GameServices.Achievements.unlock(a.ToString());
	}

	// Lost bubbles count over every game, so the count is kept in the preferences.
	public void lostABubble() {
		int lost = PlayerPrefs.GetInt("lostBubbles", 0) + 1;
		PlayerPrefs.SetInt("lostBubbles", lost);
		if(lost >= 50) ach(ACH.Having_lost_50_following_Bubbles);
		if(lost >= 500) ach(ACH.Having_lost_500_following_Bubbles);
	}

	public void addCoins(int n) {
		coins += n;
		if(coins >= 50) ach(ACH.Earn_50_coins_in_a_row);
		if(coins >= 100) ach(ACH.Earn_100_coins_in_a_row);
		if(coins >= 250) ach(ACH.Earn_250_coins_in_a_row);
	}

	public void useContinueButton() {
		continues++;
		ach(ACH.Use_a_continue);
		if(continues >= 3) ach(ACH.Use_3_continues_in_a_single_game);
		if(continues >= 5) ach(ACH.Use_5_continues_in_a_single_game);
	}

	public void useBoostButton() {
		boosts++;
		ach(ACH.Use_the_Boost_button);
		if(boosts >= 3) ach(ACH.Use_the_Boost_button_3_times_in_a_game);
		if(boosts >= 7) ach(ACH.Use_the_Boost_button_7_times_in_a_game);
	}
}
