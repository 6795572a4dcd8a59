/*
 * Drives a running game from PlayTests.Play and checks that coins and each bonus kind appear on
 * freshly added lines and take effect when the first bubble is moved onto them. A line is made
 * with addANewLine and read back as the newest child of the level's plateforms object. The odds of
 * each bonus kind are forced through reflection on the GameManager fields named percentRandom plus
 * the kind. Every test ends by asserting that Engine recorded no exceptions while it ran.
 */
using System.Linq;
using GlobalEnums;
using UnityEngine;
using Xunit;

/// <summary>Coins and bonuses on the lines, taken by the bubble's touch.</summary>
public class BonusTests
{
	/// <summary>
	/// The line just added is always taken as the last child, so this relies on addANewLine
	/// appending its line at the end of the plateforms transform.
	/// </summary>
	static Plateform NewLine(GameManager gm)
	{
		gm.addANewLine();
		Transform lines = RandomLevel.instance.plateforms.transform;
		return lines.GetChild(lines.childCount - 1).GetComponent<Plateform>();
	}

	/// <summary>A new line, with that kind of bonus at the chance 1 and the others at 0.</summary>
	static Plateform BonusLine(GameManager gm, string kind)
	{
		// The field names are built from these strings, so a missing or renamed field makes
		// GetField return null and SetValue throw. With the chosen kind at 1 and every other kind
		// at 0, the line can carry only that bonus.
		foreach (string k in new[] { "Timer", "SpeedUp", "Clone", "Magnet", "Bomb" })
			typeof(GameManager).GetField("percentRandom" + k).SetValue(gm, k == kind ? 1f : 0f);
		return NewLine(gm);
	}

	/// <summary>
	/// The bubble is moved directly, not steered, and one frame is run, so the pickup must happen
	/// within that frame's update.
	/// </summary>
	static void Touch(PlayerControl pc, Vector3 at)
	{
		pc.transform.position = at;
		Engine.Frame();
	}

	[Fact]
	public void TheBubbleTakesTheCoinAndTheBonusItTouches()
	{
		GameManager gm = PlayTests.Play();
		PlayerControl pc = gm.players[0];
		// Coin odds go to 1 for this one line and back to 0 straight after, so the lines made
		// later carry no coins. Single fails unless the line holds exactly one coin.
		gm.percentRandomCoins = 1;
		Coin coin = NewLine(gm).coins.Single();
		gm.percentRandomCoins = 0;
		Plateform timer = BonusLine(gm, "Timer");
		Assert.Equal(Obj.Timer, timer.bonusGO.GetComponentInChildren<Coin>().obj);

		int money = gm.money;
		// Touching the coin, moving 3 units away and touching the same spot again must still pay
		// only once: after the 0.6 s wait, money has risen by exactly one money_Coin.
		Touch(pc, coin.transform.position);
		Touch(pc, coin.transform.position + new Vector3(3, 0, 0));
		Touch(pc, coin.transform.position);
		Engine.RunFor(0.6f);
		Assert.Equal(money + gm.money_Coin, gm.money);
		Assert.False(coin.gameObject.activeSelf);

		float delay = gm.speedDelayMinMax;
		GameObject bonus = timer.bonusGO.transform.GetChild(0).gameObject;
		Touch(pc, timer.bonusGO.transform.position);
		// The timer bonus lengthens speedDelayMinMax by timeDelayMoreTimer. The next assertion
		// checks that the line's bonus flag, its holder and the bonus child are all switched off.
		Assert.Equal(delay + gm.timeDelayMoreTimer, gm.speedDelayMinMax);
		Assert.False(timer.bonus || timer.bonusGO.activeSelf || bonus.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EachBonusIsPlacedAloneAndDoesItsJob()
	{
		GameManager gm = PlayTests.Play();
		PlayerControl pc = gm.players[0];
		// With all five kinds at chance 1, a line still gets only one bonus child.
		gm.percentRandomTimer = gm.percentRandomSpeedUp = gm.percentRandomClone = gm.percentRandomMagnet = gm.percentRandomBomb = 1;
		Assert.Equal(1, NewLine(gm).bonusGO.transform.childCount);

		Plateform line = BonusLine(gm, "SpeedUp");
		Assert.Equal(Obj.SpeedUp, line.bonusGO.GetComponentInChildren<Coin>().obj);
		Touch(pc, line.bonusGO.transform.position);
		Assert.True(gm.speedUp && gm.speedUpNumber == 1 && HudManager.instance.jaugeSpeed.value > 0.5f);
		// With the count already at speedUpMax, another speed-up bonus must leave the count
		// unchanged.
		gm.speedUpNumber = gm.speedUpMax;
		Touch(pc, BonusLine(gm, "SpeedUp").bonusGO.transform.position);
		Assert.Equal(gm.speedUpMax, gm.speedUpNumber);

		Touch(pc, BonusLine(gm, "Clone").bonusGO.transform.position);
		Assert.Equal(2, gm.players.Count);
		Assert.True(gm.players[1].activated);
		// With a cap of two bubbles and two already in play, a second clone bonus adds none.
		gm.maxPlayersSimultane = 2;
		Touch(pc, BonusLine(gm, "Clone").bonusGO.transform.position);
		Assert.Equal(2, gm.players.Count);

		line = BonusLine(gm, "Bomb");
		// Bomb odds go back to 0 before the bomb goes off, so the level it rebuilds holds no bomb.
		// The bomb carries no Coin component, unlike the other bonuses.
		gm.percentRandomBomb = 0;
		Assert.Null(line.bonusGO.GetComponentInChildren<Coin>());
		Touch(pc, line.bonusGO.transform.position + new Vector3(0, 2, 0));
		Touch(pc, line.bonusGO.transform.position);
		Assert.True(pc.bomb && CameraGoDown.instance.STOP);
		// After bombDuration both the bubble's bomb flag and the camera's STOP clear, and the
		// level has been rebuilt with 10 lines.
		Engine.RunFor(gm.bombDuration + 0.1f);
		Assert.False(pc.bomb || CameraGoDown.instance.STOP);
		Assert.Equal(10, RandomLevel.instance.plateforms.transform.childCount);
		// The rebuilt level, with no bomb of its own, opens with an introduction of its own length.
		Engine.RunFor(gm.introductionDuration - 0.5f);
		Assert.True(gm.introduction);
		// The introduction must end within the last half second of its length.
		Engine.RunFor(0.5f);
		Assert.False(gm.introduction);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AMagnetDrawsTheCoinsInRangeAndOnlyThoseAreSentAwayByADive()
	{
		GameManager gm = PlayTests.Play();
		PlayerControl pc = gm.players[0];
		gm.percentRandomCoins = 1;
		Coin near = NewLine(gm).coins[0], next = NewLine(gm).coins[0], dive = NewLine(gm).coins[0];
		// The nearest line to the magnet's, so the level keeps it while the camera comes down.
		Plateform farLine = NewLine(gm);
		Coin far = farLine.coins[0];
		// PatternGenerator.coins holds the coins a magnet is drawing, so it must be empty before
		// any magnet is taken.
		Assert.Empty(PatternGenerator.instance.coins);
		gm.percentRandomCoins = 0;
		Vector3 at = BonusLine(gm, "Magnet").bonusGO.transform.position;
		// For a range r, near sits at r/2 and far at r+1, so one lies inside the range and the
		// other just outside it.
		near.transform.position = at + new Vector3(gm.magnetRange / 2, 0, 0);
		far.transform.position = at + new Vector3(gm.magnetRange + 1, 0, 0);
		Touch(pc, at);
		Engine.Frame();
		// Only the extra frame after the touch starts the drawing, and only the coin inside the
		// range is drawn.
		Assert.Equal(new[] { near }, PatternGenerator.instance.coins);
		int money = gm.money;
		Engine.RunFor(0.8f);
		Assert.Equal(money + gm.money_Coin, gm.money);

		// Placed at half range around the bubble's current position, next shows that the magnet
		// keeps drawing after the first coin has been paid.
		next.transform.position = pc.transform.position + new Vector3(gm.magnetRange / 2, 0, 0);
		Engine.Frame();
		Assert.Equal(new[] { next }, PatternGenerator.instance.coins);
		// The dive must set off the coin put beside the bubble and put away the drawn coin. It
		// leaves money at 0, while the far coin stays active and on its own line.
		gm.doSuperMan();
		Engine.Frame();
		dive.transform.position = pc.transform.position + new Vector3(1, 0, 0);
		Engine.RunFor(0.6f);
		Assert.True(dive.explodedSuperMan);
		Assert.False(next.gameObject.activeSelf);
		Assert.Equal(0, gm.money);
		Assert.Contains(far, farLine.coins);
		Assert.True(far.gameObject.activeSelf && !far.explodedSuperMan);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ABubbleThePoolHandsOutAgainCarriesNoMagnet()
	{
		GameManager gm = PlayTests.Play();
		PlayerControl pc = gm.players[0];
		Engine.RunFor(1f);
		Touch(pc, BonusLine(gm, "Magnet").bonusGO.transform.position);
		gm.destroyAPlayer(pc.gameObject, true, false);
		// The wait lets the game over reach its final screen, because GameObject.Find below only
		// finds the Retry button while it is active.
		Engine.RunFor(1.5f);
		// The pool hands that bubble out first in the next game.
		var pool = ELLEDEX.Utils.Spawner.queue["Clone"];
		while (pool.Peek() != pc.gameObject) pool.Enqueue(pool.Dequeue());
		GameObject.Find("UIRootGameOver/finalGameOver/Retry").SendMessage("OnClick");
		Engine.Frames(2);
		Assert.Same(pc, GameManager.instance.players[0]);
		GameManager.instance.percentRandomCoins = 1;
		Coin coin = NewLine(GameManager.instance).coins[0];
		coin.transform.position = pc.transform.position + new Vector3(GameManager.instance.magnetRange / 2, 0, 0);
		Engine.Frame();
		// The bubble is the same object that took the magnet, yet a coin at half range is not
		// drawn, so the magnet state did not survive the reuse.
		Assert.Empty(PatternGenerator.instance.coins);
		Assert.Empty(Engine.exceptions);
	}
}
