/*
 * Checks the running game: the first bubble, the camera's descent shown as distance on the HUD,
 * and gravity and movement values. Those values are blended from begin to end settings over
 * speedDelayMinMax and scaled by speed-ups. Further tests cover enemy and platform-line spawning
 * and the push that separates bubbles that are too close. Each test starts from Launch.Game and
 * reads GameManager.instance.
 */
using ELLEDEX.Utils;
using GlobalEnums;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void TheGameStartsWithABubbleAndGoesDown()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		GameObject bubble = Assert.Single(gm.players).gameObject;
		Assert.Equal(PatternGenerator.instance.clonePrefab.name, bubble.name);
		Assert.True(bubble.activeInHierarchy);
		Assert.Equal(LayerMask.NameToLayer("Player"), bubble.layer);
		Assert.Equal("Player", bubble.tag);

		// With the blend time set to 1 s, running 1.1 s puts difficulty at its end values. Gravity
		// is then gravity times (1 + speedDelayGravityFactor).
		gm.speedDelayMinMax = 1f;
		Engine.RunFor(1.1f);
		float y = Camera.main.transform.position.y;
		Assert.True(y < -2f);
		// The HUD shows the camera's y negated and truncated, e.g. -3.6 shows "3".
		Assert.Equal(((int)-y).ToString(), HudManager.instance.labelDistance.text);
		Assert.Equal(gm.gravity * (1 + gm.speedDelayGravityFactor), Physics2D.gravity.y, 3);

		gm.createEnnemieIntro();
		Assert.Equal(100, gm.ennemies.childCount);

		Transform lines = RandomLevel.instance.plateforms.transform;
		int count = lines.childCount;
		float lastY = lines.GetChild(count - 1).position.y;
		gm.addANewLine();
		Assert.Equal(count + 1, lines.childCount);
		Plateform line = lines.GetChild(count).GetComponent<Plateform>();
		// A new line is placed below the previous last line by more than pattern_dYEnd.
		Assert.True(line.transform.position.y < lastY - gm.pattern_dYEnd);
		int pieces = 0;
		foreach (ListSmallPlateformes list in line.plateformes) pieces += list.smallPlateformes.Count;
		// A line holds nbSmallPlateformes pieces less holeSize for the gap, e.g. 10 and 2 leave 8
		// pieces across its lists.
		Assert.Equal(RandomLevel.instance.nbSmallPlateformes - RandomLevel.instance.holeSize, pieces);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheDifficultyFollowsTheTimeAndTheSpeedUps()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		// Starting half the blend time ago puts progress at 0.5, so each value is the midpoint of
		// begin and end. Move force and max speed are then multiplied by 1 + speedUpAddPercent ×
		// speedUpNumber: begin 10, end 20 and two speed-ups of 0.1 give 15 × 1.2 = 18. The reduce
		// factor is not scaled, and Air gives 0.
		gm.timeStart = Timer.getTime() - gm.speedDelayMinMax / 2;
		gm.speedUpNumber = 2;
		float up = 1 + gm.speedUpAddPercent * 2;
		Assert.Equal((gm.moveForceNormalBegin + gm.moveForceNormalEnd) / 2 * up, gm.moveForce(Mat.Normale), 3);
		Assert.Equal((gm.playerMaxSpeedXBaseNotGroundedBegin + gm.playerMaxSpeedXBaseNotGroundedEnd) / 2 * up, gm.maxSpeedX(Mat.Air), 3);
		Assert.Equal((gm.factorReduceSpeedXGlaceBegin + gm.factorReduceSpeedXGlaceEnd) / 2, gm.factorReduceSpeedX(Mat.Glace), 3);
		Assert.Equal(0f, gm.factorReduceSpeedX(Mat.Air));

		// Three blend times in the past still gives the end value, so progress stops at 1.
		gm.timeStart = Timer.getTime() - gm.speedDelayMinMax * 3;
		Assert.Equal(gm.moveForceGluanteEnd * up, gm.moveForce(Mat.Gluante), 3);
	}

	[Fact]
	public void BubblesTooCloseArePushedApart()
	{
		Launch.Game();
		GameManager gm = GameManager.instance;
		PlayerControl a = gm.players[0];
		gm.addPlayer(Spawner.Instantiate(PatternGenerator.instance.clonePrefab));
		PlayerControl b = gm.players[1];
		a.transform.position = new Vector3(0, 0, 0);
		// Bubbles half the minimum distance apart get opposite x velocities in one frame and end
		// up further apart.
		b.transform.position = new Vector3(gm.seperatePlayersDistanceMin / 2, 0, 0);
		Engine.Frame();
		Assert.True(a.rigidbody2D.velocity.x < 0 && b.rigidbody2D.velocity.x > 0);
		Assert.True(b.transform.position.x - a.transform.position.x > gm.seperatePlayersDistanceMin / 2);

		// Beyond the minimum distance the push leaves the velocity unchanged.
		b.transform.position = new Vector3(gm.seperatePlayersDistanceMin * 2, 0, 0);
		Vector2 before = b.rigidbody2D.velocity;
		Engine.Frame();
		Assert.Equal(before.x, b.rigidbody2D.velocity.x);
	}
}
