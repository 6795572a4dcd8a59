/*
 * Checks coin pay on the game scene started by Launch.Game: a picked coin's flight to the HUD and
 * what it pays, the purse's cap, floor and superman hint, and a speed-up that expires by itself.
 */
using UnityEngine;
using Xunit;

public class CoinTests
{
	static Coin NewCoin(GameManager gm)
	{
		// This leaves percentRandomCoins at 1 for every later line of the game.
		gm.percentRandomCoins = 1;
		gm.addANewLine();
		Transform lines = RandomLevel.instance.plateforms.transform;
		return lines.GetChild(lines.childCount - 1).GetComponent<Plateform>().coins[0];
	}

	[Fact]
	public void APickedCoinFliesToTheHudAndPaysForEachBubble()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		// With a second bubble and money_Coin at 5, one coin pays 10, that is 5 for each bubble.
		gm.addPlayer(ELLEDEX.Utils.Spawner.Instantiate(PatternGenerator.instance.clonePrefab));
		gm.money_Coin = 5;
		int money = gm.money;
		Coin coin = NewCoin(gm);
		coin.startGoToHud(0.5f);
		Engine.RunFor(0.6f);
		Assert.Equal(money + 10, gm.money);
		Assert.DoesNotContain(coin, PatternGenerator.instance.coins);
		Assert.False(coin.gameObject.activeInHierarchy);
		// A second flight of a coin already paid adds nothing.
		coin.startGoToHud(0.5f);
		Engine.RunFor(0.6f);
		Assert.Equal(money + 10, gm.money);

		// With the purse already at coinsForContinue, a coin pays nothing and ends scaled to zero.
		gm.money = gm.coinsForContinue;
		coin = NewCoin(gm);
		coin.startGoToHud(0.5f);
		Engine.RunFor(0.6f);
		Assert.Equal(gm.coinsForContinue, gm.money);
		Assert.Equal(Vector3.zero, coin.transform.localScale);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ThePurseIsCappedEmptiedAndHintsAtSuperman()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		AudioSource superman = SoundManager.Instance.getAudioSource("sfx_ingame_bonus_superman_on");
		// Topping up to exactly coinsForSuperMan plays the superman sound and shows the hint. One
		// more coin after it must not start the sound again.
		gm.addMoney(gm.coinsForSuperMan - gm.money);
		Assert.True(superman.isPlaying);
		Assert.True(HudManager.instance.popUpSuperMan.activeInHierarchy);
		superman.Stop();
		gm.addMoney(1);
		Assert.False(superman.isPlaying);

		// Money is capped at coinsForContinue and floored at 0, and the continue gauge follows it
		// down.
		gm.addMoney(gm.coinsForContinue * 2);
		Assert.Equal(gm.coinsForContinue, gm.money);
		Assert.False(gm.canGetMoney());
		gm.addMoney(-9999);
		Assert.Equal(0, gm.money);
		Assert.Equal(0f, HudManager.instance.jaugeContinue.value);
	}

	[Fact]
	public void TheSpeedUpEndsByItself()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		gm.speedUpMax = 4;
		// Out of play, so it is not carried off the top meanwhile.
		gm.players[0].setActivated(false);
		gm.startSpeedUp();
		gm.startSpeedUp();
		// This is the gauge value after two of four allowed speed-ups.
		Assert.Equal(0.7f, HudManager.instance.jaugeSpeed.value, 3);
		Assert.True(gm.canHaveAnotherSpeedUp());
		Engine.RunFor(gm.speedUpDuration + 0.1f);
		Assert.False(gm.speedUp);
		gm.speedUpNumber = gm.speedUpMax;
		Assert.False(gm.canHaveAnotherSpeedUp());
	}
}
