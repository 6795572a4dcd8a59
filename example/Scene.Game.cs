/*
 * Builds the game scene in code by assigning every field directly. The layer collision rules come
 * first, then the camera with its side walls as children, and then the input managers. After that
 * comes the Level object, whose RandomLevel and PatternGenerator get prefabs assembled child by
 * child. Last is a GameManager given every tuning number. Explosion makes the three particle
 * prefabs that PatternGenerator is given.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The game: GameManager with its values, the main camera going down, the level with the prefabs it
	/// pools, and the inputs. The level object is filled while inactive, as a scene sets values before Awake.
	/// </summary>
	static partial void GameScene()
	{
		// The project's layer matrix: bubbles pass through each other and through the lines a dive broke.
		int player = LayerMask.NameToLayer("Player");
		Physics2D.IgnoreLayerCollision(player, player);
		Physics2D.IgnoreLayerCollision(player, LayerMask.NameToLayer("Empty"));

		GameObject camera = New("Main Camera", null, typeof(Camera), typeof(CameraGoDown));
		camera.tag = "MainCamera";
		// At z -10 the camera looks at the z 0 plane from 10 units away, and the walls' local z of
		// 10 puts them on that plane.
		camera.transform.position = new Vector3(0, 0, -10);
		// The screen shows x from -3 to 3: a wall on each side goes down with the camera, and the lines span between.
		foreach (float side in new[] { -1f, 1f })
		{
			GameObject wall = New("Wall", camera, typeof(BoxCollider2D));
			// A wall 1 unit wide centred at x ±3.5 spans 3 to 4, so its inner face sits exactly on
			// the screen edge at ±3.
			wall.transform.localPosition = new Vector3(side * 3.5f, 0, 10);
			// At 30 high a wall reaches 15 units above and below the camera, and as a child it
			// moves with it.
			wall.GetComponent<BoxCollider2D>().size = new Vector2(1, 30);
		}
		New("CameraGoDownForKillPattern", null, typeof(CameraGoDownForKillPattern));
		New("ManagerInputs", null, typeof(ManagerInputs));

		GameObject level = new GameObject("Level");
		level.SetActive(false);
		RandomLevel rl = level.AddComponent<RandomLevel>();
		// Plateforms is a child of the inactive level, so it starts inactive too.
		rl.plateforms = New("Plateforms", level);
		rl.plateformPrefab = Prefab("Plateform", typeof(Plateform));
		// A line's bonus stands in its Bonus object, which the bubble touches.
		GameObject bonus = New("Bonus", rl.plateformPrefab, typeof(CircleCollider2D));
		bonus.GetComponent<CircleCollider2D>().radius = 0.75f;
		// A trigger reports the touch without pushing the bubble: with radius 0.75 against the
		// clone's 0.5, centres within 1.25 units touch.
		bonus.GetComponent<CircleCollider2D>().isTrigger = true;
		rl.plateformPrefab.GetComponent<Plateform>().bonusGO = bonus;
		rl.listPrefab = Prefab("ListSmallPlateformes", typeof(ListSmallPlateformes), typeof(BoxCollider2D));
		rl.smallPrefab = Prefab("SmallPlateforme", typeof(SmallPlateforme));
		// Pieces are unit squares; RandomLevel spans a list's box over its pieces.
		rl.listPrefab.GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
		// Six unit pieces match the 6 units between the walls' inner faces, from x -3 to 3.
		rl.nbSmallPlateformes = 6;
		rl.holeSize = 2;

		PatternGenerator pg = level.AddComponent<PatternGenerator>();
		pg.clonePrefab = Prefab("Clone", typeof(PlayerControl), typeof(PlayerHealth), typeof(PlayerVisual), typeof(Clone), typeof(Rigidbody2D), typeof(CircleCollider2D));
		pg.clonePrefab.tag = "Player";
		// On the Player layer, clones ignore each other, as set at the top.
		pg.clonePrefab.layer = player;
		pg.clonePrefab.GetComponent<CircleCollider2D>().radius = 0.5f;
		// Points the control at the health component on the same prefab before any copy is made.
		pg.clonePrefab.GetComponent<PlayerControl>().playerHealth = pg.clonePrefab.GetComponent<PlayerHealth>();
		pg.ennemiPrefab = Prefab("Ennemi", typeof(Ennemi), typeof(BoxCollider2D));
		pg.ennemiPrefab.GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
		// As a trigger, the enemy reports a touch but pushes nothing.
		pg.ennemiPrefab.GetComponent<BoxCollider2D>().isTrigger = true;
		pg.coinPrefab = Prefab("Coin", typeof(Coin), typeof(CircleCollider2D));
		pg.coinPrefab.GetComponent<CircleCollider2D>().radius = 0.5f;
		pg.coinPrefab.GetComponent<CircleCollider2D>().isTrigger = true;
		// Coin keeps a reference to the tourne component on its Spin child.
		pg.coinPrefab.GetComponent<Coin>().tourne = New("Spin", pg.coinPrefab, typeof(tourne)).GetComponent<tourne>();
		// Bomb is made with no added component types.
		pg.bombPrefab = Prefab("Bomb");
		pg.explosionPrefab = Explosion("Explosion");
		pg.explosionSPrefab = Explosion("ExplosionS");
		pg.bombExplosionPrefab = Explosion("BombExplosion");

		GameManager gm = New("GameManager", null, typeof(GameManager)).GetComponent<GameManager>();
		// Ennemies is a scene-root object outside the level, and GameManager keeps its transform.
		gm.ennemies = New("Ennemies").transform;
		// CameraFX is a child of the camera, so it moves with the view.
		gm.cameraFX = New("CameraFX", camera);
		gm.white = new Material();
		gm.ennemyStartY = -5; gm.ennemyEndY = -60;
		gm.PLAYERCAMERAMINYDIFF = 2; gm.speedRespawn = 10;
		gm.coinsForSuperMan = 30; gm.coinsForContinue = 100; gm.coinsForContinueMultiplicator = 1.5f;
		gm.money_Coin = 1; gm.money_bonus = 5;
		gm.magnetDuration = 5; gm.magnetRange = 4;
		gm.speedUpDuration = 5; gm.speedUpFactor = 1.2f; gm.speedUpMax = 4; gm.speedUpAddPercent = 0.1f;
		gm.delayIntouchable = 2; gm.maxPlayersSimultane = 10; gm.introductionDuration = 3;
		gm.pattern_SizeMin = 3; gm.pattern_SizeMax = 8; gm.pattern_SizeMaxEmpty = 2;
		gm.pattern_dYStart = 3; gm.pattern_dYEnd = 2; gm.pattern_dYRandomDiff = 0.5f;
		gm.pattern_percentGluanteStart = 0.1f; gm.pattern_percentGluanteEnd = 0.3f;
		// Start and End values: the gluante figure rises from 0.1 to 0.3 while the cumulated
		// figure falls from 0.8 to 0.6.
		gm.pattern_percentNormalAndGluanteCumulatedStart = 0.8f; gm.pattern_percentNormalAndGluanteCumulatedEnd = 0.6f;
		gm.pattern_forceMovingPattern = 1; gm.pattern_forceEmptyPattern = 1;
		gm.percentRandomDoubleHolePlateform = 0.1f; gm.percentRandomMovingPlateform = 0.1f;
		gm.percentRandomTimer = 0.03f; gm.percentRandomSpeedUp = 0.03f; gm.percentRandomClone = 0.03f;
		gm.percentRandomEnnemiesBegin = 0.1f; gm.percentRandomEnnemiesEnd = 0.4f;
		gm.percentRandomCoins = 0.5f; gm.percentRandomMagnet = 0.02f; gm.percentRandomBomb = 0.02f;
		gm.cameraSpeedMin = 2; gm.cameraSpeedMax = 5; gm.cameraSpeedMenu = 1;
		gm.speedDelayMinMax = 120; gm.speedDelayGravityFactor = 0.5f;
		gm.speedDelayMoveForceFactor = 0.3f; gm.speedDelayplayerMaxSpeedXFactor = 0.3f; gm.speedDelayplayerMaxSpeedYFactor = 0.5f;
		gm.moveForceNormalBegin = 20; gm.moveForceNormalEnd = 30; gm.moveForceGluanteBegin = 10; gm.moveForceGluanteEnd = 15;
		gm.moveForceGlaceBegin = 8; gm.moveForceGlaceEnd = 12; gm.moveForceNothingBegin = 12; gm.moveForceNothingEnd = 18;
		gm.moveForceSuperMan = 50;
		gm.factorReduceSpeedXNormalBegin = 0.9f; gm.factorReduceSpeedXNormalEnd = 0.92f;
		gm.factorReduceSpeedXGluanteBegin = 0.7f; gm.factorReduceSpeedXGluanteEnd = 0.75f;
		gm.factorReduceSpeedXGlaceBegin = 0.99f; gm.factorReduceSpeedXGlaceEnd = 0.995f;
		gm.playerMaxSpeedXBaseNormalBegin = 5; gm.playerMaxSpeedXBaseNormalEnd = 8;
		gm.playerMaxSpeedXBaseGluanteBegin = 3; gm.playerMaxSpeedXBaseGluanteEnd = 5;
		gm.playerMaxSpeedXBaseGlaceBegin = 6; gm.playerMaxSpeedXBaseGlaceEnd = 9;
		gm.playerMaxSpeedXBaseNotGroundedBegin = 4; gm.playerMaxSpeedXBaseNotGroundedEnd = 6;
		// This gravity is a GameManager field; Physics2D's own gravity is not set here.
		gm.playerMaxSpeedYBase = 12; gm.gravity = -20;
		gm.timeDelayMoreTimer = 10; gm.timeDelayMoreContinue = 30;
		gm.seperatePlayersForce = 30; gm.seperatePlayersDistanceMin = 1;
		gm.bombDuration = 2; gm.bombSpeedExplosion = 10;
		gm.superManDuration = 5; gm.superManSpeedGoDown = 10;
		gm.superManDistanceMiniForPlateformeExplode = 2; gm.speedLinearExplodeSuperman = 10;

		level.SetActive(true);
	}

	/// <summary>A particle effect that goes back to the Spawner after a while.</summary>
	static GameObject Explosion(string name)
	{
		GameObject go = Prefab(name, typeof(ParticleSystem), typeof(ReturnToSpawnerAfter));
		go.GetComponent<ReturnToSpawnerAfter>().timeTillDestroy = 1.5f;
		return go;
	}
}
