/*
 * Runs one gameplay session of a run where a group of bubbles falls behind a descending camera. It
 * holds the tuning values and the players list, and it tracks difficulty over time, coins and the
 * special modes: speed-up, bomb, superman and continue. Difficulty comes from getPercentTime, a
 * 0..1 ratio of elapsed Timer time over speedDelayMinMax. Update feeds that ratio into gravity and
 * maximum fall speed, and moveForce, maxSpeedX and factorReduceSpeedX use it to lerp per-material
 * Begin/End values. destroyAPlayer chooses between losing one bubble, offering a continue
 * (startContinue, then paidContinue) and ending the run through gameOver, which saves and posts
 * scores. Coins pass through addMoney, which clamps the purse and drives the HUD gauges, while the
 * bomb and superman coroutines move or explode the platforms under
 * RandomLevel.instance.plateforms.
 */
using UnityEngine;
using System.Collections;
using ELLEDEX;
using ELLEDEX.Utils;
using System.Collections.Generic;

/// <summary>
/// Scene-level singleton that other scripts reach through the static instance property; most tuning
/// floats come in Begin/End pairs that are blended by getPercentTime as the run gets older.
/// </summary>
public class GameManager : MonoBehaviour {

  public int PLAYERCAMERAMINYDIFF;
  public bool DEBUGLOGFACEBOOKATSTART=false;
  public float speedRespawn;
  public int coinsForSuperMan;
  public int coinsForContinue;
  public float coinsForContinueMultiplicator;
  public float magnetDuration;
  public float magnetRange;
  public float speedUpDuration;
  public float speedUpFactor;

  [HideInInspector]
  public int money_Coin = 0;
  public int money_bonus;
  [HideInInspector]
  public float timeStart = 0;

  
  [HideInInspector]
  public GameObject cameraFX;
  [HideInInspector]
  public Material white;
  public float delayIntouchable;
  public int maxPlayersSimultane;
  float timeIntroduction = 0;
  public float introductionDuration;
  public int pattern_SizeMin;
  public int pattern_SizeMax;
  public int pattern_SizeMaxEmpty;
  public float pattern_dYStart;
  public float pattern_dYEnd;
  public float pattern_dYRandomDiff;
  public float pattern_percentGluanteStart;
  public float pattern_percentGluanteEnd;
  public float pattern_percentNormalAndGluanteCumulatedStart;
  public float pattern_percentNormalAndGluanteCumulatedEnd;
  public float pattern_forceMovingPattern;
  public float pattern_forceEmptyPattern;
  public float percentRandomDoubleHolePlateform;
  public float percentRandomMovingPlateform;
  public float percentRandomTimer;
  public float percentRandomSpeedUp;
  public float percentRandomClone;
  public float percentRandomEnnemiesBegin;
  public float percentRandomEnnemiesEnd;
  public float percentRandomCoins;
  public float percentRandomMagnet = 0;
  public float percentRandomBomb;

  public float cameraSpeedMin;
  public float cameraSpeedMax;
  public float cameraSpeedMenu = 0.0f;

  [HideInInspector]
  public int soundMinDistance;
  [HideInInspector]
  public int soundMaxDistance;
  public float speedDelayMinMax;
  public float speedDelayGravityFactor;
  public float speedDelayMoveForceFactor;
  public float speedDelayplayerMaxSpeedXFactor;
  public float speedDelayplayerMaxSpeedYFactor;

  public float moveForceNormalBegin;
  public float moveForceNormalEnd;
  public float moveForceGluanteBegin;
  public float moveForceGluanteEnd;
  public float moveForceGlaceBegin;
  public float moveForceGlaceEnd;
  public float moveForceNothingBegin;
  public float moveForceNothingEnd;
  public float moveForceSuperMan;

  public float factorReduceSpeedXNormalBegin;
  public float factorReduceSpeedXNormalEnd;
  public float factorReduceSpeedXGluanteBegin;
  public float factorReduceSpeedXGluanteEnd;
  public float factorReduceSpeedXGlaceBegin;
  public float factorReduceSpeedXGlaceEnd;

  public float playerMaxSpeedXBaseNormalBegin;
  public float playerMaxSpeedXBaseNormalEnd;
  public float playerMaxSpeedXBaseGluanteBegin;
  public float playerMaxSpeedXBaseGluanteEnd;
  public float playerMaxSpeedXBaseGlaceBegin;
  public float playerMaxSpeedXBaseGlaceEnd;
  public float playerMaxSpeedXBaseNotGroundedBegin;
  public float playerMaxSpeedXBaseNotGroundedEnd;


  public float playerMaxSpeedYBase;
  [HideInInspector]
  public float playerMaxSpeedY;
  
  public float gravity;
  
  public float timeDelayMoreTimer;
  public float timeDelayMoreContinue;

  /// <summary>
  /// Backing field for instance; Awake sets it to the first GameManager and destroys any later
  /// duplicate.
  /// </summary>
  private static GameManager _instance;
  
  [HideInInspector]
  public bool RIGHTTOLEFT = false;
  
  
  public bool PAUSED = false;
  public bool introduction=false;
  
  
  
  public float seperatePlayersForce;
  public float seperatePlayersDistanceMin;
  
  /// <summary>
  /// Vertical band used by createEnnemieIntro: each enemy gets a random local y between ennemyEndY
  /// and ennemyStartY.
  /// </summary>
  [HideInInspector]
  public float ennemyStartY = 0;
  [HideInInspector]
  public float ennemyEndY = 0;
  [HideInInspector]
  public Transform ennemies;

  /// <summary>
  /// Purse used for continues and superman; addMoney keeps it between 0 and coinsForContinue, while
  /// addPlayer adds money_bonus to it directly without that clamp.
  /// </summary>
  public int money;

  /// <summary>
  /// Every live bubble; players[0] is the one respawn moves, and the count decides in
  /// destroyAPlayer whether a loss ends the run or only costs one bubble.
  /// </summary>
  public List<PlayerControl> players;
  /// <summary>
  /// Lowest bubble, refreshed by selectPlayerDown every unpaused Update; Update stops early while
  /// it is null.
  /// </summary>
  public Transform player;

  public static GameManager instance {
    get {
      return _instance;
    }
  }

  /// <summary>
  /// Keeps only the first instance: a later GameManager removes both its component and its whole
  /// game object, so it never overwrites _instance.
  /// </summary>
  void Awake() {
    if(_instance != null && _instance != this) {
      Destroy(this);
      Destroy(gameObject);
      return;
    }

    _instance = this;

    soundMinDistance = 0;
    soundMaxDistance = 999;
  }

  private int screenShotNumber;

  /// <summary>
  /// Runs on the physics step, so the separation forces and the superman steering are applied at a
  /// fixed rate rather than once per rendered frame.
  /// </summary>
  void FixedUpdate() {
    separatePlayers();

    if(superMan) {
     
      // In superman mode, vertical velocity is zeroed and only horizontal steering from the shared
      // input value is applied. Example with input 1 and fixedDeltaTime 0.0166: +0.83 from the
      // first term, -0.0033 of drag toward zero, then +0.1, about +0.93 added to x this step.
      foreach(PlayerControl pc in GameManager.instance.players) {
        float inputPlayerFixed = ManagerInputs.instance.inputToPlayer;
        pc.transform.rigidbody2D.velocity=new Vector2(pc.transform.rigidbody2D.velocity.x, 0);
        pc.transform.rigidbody2D.velocity+=new Vector2(50*inputPlayerFixed*Time.fixedDeltaTime, 0);
        if(pc.transform.rigidbody2D.velocity.x!=0) {
          pc.transform.rigidbody2D.velocity -= new Vector2(0.2f * Mathf.Sign(pc.transform.rigidbody2D.velocity.x) * Time.fixedDeltaTime, 0);
        }

        pc.transform.rigidbody2D.velocity += new Vector2(0.1f * inputPlayerFixed, 0);
        
        
      }

      // Pins every bubble to the kill-pattern camera's height after steering; LateUpdate repeats
      // the pin against the main descending camera.
      superManGoDown(true);
    }
  }

  /// <summary>
  /// Pushes bubbles apart when two come closer than seperatePlayersDistanceMin. The pass goes over
  /// ordered pairs, and only pc2 receives force, so each member of a close pair is pushed once as
  /// pc2 per physics step.
  /// </summary>
  void separatePlayers() {
    if(players.Count < 2) return;

  
    foreach(PlayerControl pc in players) {
      if(pc == null) continue;
      foreach(PlayerControl pc2 in players) {
        if(pc2 == null) continue;
        if(pc2==pc) continue;
        if(pc2==player) continue;
        if(Vector2.Distance(pc.transform.position.XY(), pc2.transform.position.XY()) < seperatePlayersDistanceMin) {
          Vector2 vectordiff = pc2.transform.position.XY() - pc.transform.position.XY();
          
          // Two bubbles at almost the same spot give no usable direction, so a purely horizontal
          // push of length 1 is chosen at random to the left or right.
          if(Mathf.Abs(vectordiff.x) < 0.05f && vectordiff.magnitude < 0.05f) {
            vectordiff.x =(1*Random.value) > 0.5f ? 1:-1;
            vectordiff.y=0;
            pc2.rigidbody2D.AddForce(vectordiff * seperatePlayersForce);
          }
          else {
            // Normalised so the push strength depends only on seperatePlayersForce, not on how
            // close the pair is.
            pc2.rigidbody2D.AddForce(vectordiff.normalized * seperatePlayersForce);
          }

        }
      }
    }
  }
  
  /// <summary>
  /// Debug helper started from Start when DEBUGLOGFACEBOOKATSTART is set. Because WaitForSeconds
  /// follows Time.timeScale, the 0.5 second wait at a scale of 0.1 lasts about 5 real seconds
  /// before normal speed returns.
  /// </summary>
  IEnumerator connectFaceBook() {
    yield return new WaitForSeconds(2f);
    
    Time.timeScale = 0;
    DrarevioFaceBook.instance.connect(DrarevioFacebookListScores.instance.facebook_Action_connected, () => { });
    Time.timeScale = 0.1f;
    yield return new WaitForSeconds(0.5f);
    Time.timeScale = 1f;
  }
  
  /// <summary>
  /// The menu scene also uses this component: it gets a 0.02 physics step and returns before any
  /// run setup, while a run uses a 0.0166 step and continues below.
  /// </summary>
  void Start() {
    tourne.init();
    Time.timeScale = 1f;


    if(VarsManager.Instance.inMenu) {
      Time.fixedDeltaTime = 0.02f;
    }
    else {
      Time.fixedDeltaTime = 0.0166f;
    }

    if(VarsManager.Instance.inMenu) {
      return;
    }

    if(DEBUGLOGFACEBOOKATSTART) {
      StartCoroutine("connectFaceBook");
    }
    
    
    Input.gyro.enabled = VarsManager.Instance.useGyro;
    VarsManager.Track("NEWGAME");

    // Static sound timestamps are reset so the rate limiting of coin, magnet and floor-hit sounds
    // starts fresh with each run.
    Coin.lastSoundCoin = 0;
    PlayerControl.lastSoundHitFloor = 0;
    Coin.lastSoundMagnet = 0;

    Physics2D.gravity = new Vector2(0, gravity);
    
    SoundManager.Instance.StopCoroutine("playMusicDelayCo");
    SoundManager.Instance.StopCoroutine("StopMusicDelayCo");
    
    ManagerAch.instance.newGame();

    Timer.reset();
    SoundManager.Instance.StopSound("musi_menu");
    SoundManager.Instance.StopMusic("music_menu_loop");
    SoundManager.Instance.StopMusic("music_ingame");
    
    VarsManager.Instance.changeDefaultPub(0);
    VarsManager.Instance.showPub();
    
    // Creates a single starting bubble forced to green, on the Player layer, at a random x in [0,
    // 1.5) and y 3.5, and registers it through addPlayer.
    for(int i=0;i<1;i++) {
      PlayerVisual.forceGreenColor = true;
      GameObject gClone = Spawner.Instantiate(PatternGenerator.instance.clonePrefab);
      gClone.layer = LayerMask.NameToLayer("Player");
      RandomLevel.instance.prepareClone(gClone);
      gClone.GetComponent<PlayerControl>().setActivated(true);
      gClone.transform.position = new Vector3(Random.value * 1.5f, 3.5f + i * 0.2f, 0);
      gClone.transform.rotation = Quaternion.identity;
      addPlayer(gClone);
    }

    VarsManager.Instance.inGame = true;
    setIntroduction();
    // Must run after the clone above exists, because the lookup is by the Player tag; timeStart is
    // then taken so getPercentTime starts near 0.
    player = GameObject.FindGameObjectWithTag("Player").transform;
    timeStart = Timer.getTime();

    // Tutorial flags default to 1, so pop-ups show until doSuperMan stores 0 for tutoSuperMan.
    tutoSuperMan = SecurePrefs.GetInt("tutoSuperMan", 1) == 1;
    tutoContinue = SecurePrefs.GetInt("tutoContinue", 1) == 1;

    DrarevioFacebookListScores.instance.showScreenFacebook(GlobalEnums.FacebookScreen.Nothing);
    
    HudManager.instance.jaugeSpeedPut(0);
  }

  /// <summary>
  /// Called every Update. It restarts both in-game loops when the game music is missing or stopped,
  /// but not when music is disabled, no run is active, the run is over or the app is in the
  /// background.
  /// </summary>
  private void checkAndRelaunchMusicInGame() {
    if(!VarsManager.Instance.getMusic()) return;
    if(!VarsManager.Instance.inGame) return;
    if(gameIsOver) return;
    if(outOfApp) return;

    if(SoundManager.Instance.getAudioSource("music_ingame") == null || !SoundManager.Instance.getAudioSource("music_ingame").isPlaying) {
      SoundManager.Instance.StopMusic("sfx_ingame_fast_loop");
      SoundManager.Instance.PlayMusic("sfx_ingame_fast_loop");
      SoundManager.Instance.StopMusic("music_ingame");
      SoundManager.Instance.PlayMusic("music_ingame");
    }

    // While paused the game music is lowered to 0.3; the speed-up loop stays silent in both
    // branches.
    if(PAUSED) {
      SoundManager.Instance.getAudioSource("music_ingame").volume = 0.3f;
      SoundManager.Instance.getAudioSource("sfx_ingame_fast_loop").volume = 0;
    } else {
      SoundManager.Instance.getAudioSource("sfx_ingame_fast_loop").volume = 0;
    }
  }
  

  /// <summary>
  /// Spawns 100 enemies under the ennemies transform at x within ±6.5, at y inside the
  /// ennemyEndY..ennemyStartY band, with their prefab scale multiplied by a random factor from 0.7
  /// to 1.3.
  /// </summary>
  public void createEnnemieIntro() {
    introduction = true;
    int nbEnnemies = 100;
    for(int i=0;i<nbEnnemies;i++) {
      GameObject gEnnemie = Spawner.Instantiate(PatternGenerator.instance.ennemiPrefab);
      gEnnemie.transform.parent = ennemies;
      gEnnemie.transform.localPosition = new Vector2((Random.value > 0.5f ? 1 : -1) * 6.5f * Random.value, ennemyEndY + (ennemyStartY - ennemyEndY) * Random.value);
      gEnnemie.transform.localScale = gEnnemie.transform.localScale * (0.7f + Random.value * (1.3f - 0.7f));
    }
  }

  /// <summary>
  /// Blends the Begin/End force for the surface material by run age, then scales it by the speed-up
  /// count. Example: Begin 10, End 20 at percent 0.5 gives 15; with speedUpAddPercent 0.1 and
  /// speedUpNumber 2 the result is 15 × 1.2 = 18. Materials outside the four cases give 0.
  /// </summary>
  public float moveForce(GlobalEnums.Mat mat) {
    float ret = 0;
    switch(mat) {
      case GlobalEnums.Mat.Normale:
        ret = Mathf.Lerp(instance.moveForceNormalBegin, instance.moveForceNormalEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Gluante:
        ret = Mathf.Lerp(instance.moveForceGluanteBegin, instance.moveForceGluanteEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Glace:
        ret = Mathf.Lerp(instance.moveForceGlaceBegin, instance.moveForceGlaceEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Air:
        ret = Mathf.Lerp(instance.moveForceNothingBegin, instance.moveForceNothingEnd, instance.getPercentTime());
        break;
    }

    // speedUpNumber is never lowered by stopSpeedUp, so each speed-up taken keeps raising this
    // multiplier for the rest of the run.
    ret *= (1 + speedUpAddPercent * speedUpNumber);

    return ret;
  }

  /// <summary>
  /// Same age blend as moveForce, but with no speed-up scaling and no Air case, so a bubble in the
  /// air gets 0.
  /// </summary>
  public float factorReduceSpeedX(GlobalEnums.Mat mat) {
    float ret = 0;
    switch(mat) {
      case GlobalEnums.Mat.Normale:
        ret = Mathf.Lerp(instance.factorReduceSpeedXNormalBegin, instance.factorReduceSpeedXNormalEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Gluante:
        ret = Mathf.Lerp(instance.factorReduceSpeedXGluanteBegin, instance.factorReduceSpeedXGluanteEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Glace:
        ret = Mathf.Lerp(instance.factorReduceSpeedXGlaceBegin, instance.factorReduceSpeedXGlaceEnd, instance.getPercentTime());
        break;
    }
    
    
    return ret;
  }
  
  /// <summary>
  /// Same pattern as moveForce, including the speed-up multiplier, applied to the horizontal speed
  /// cap per material.
  /// </summary>
  public float maxSpeedX(GlobalEnums.Mat mat) {
    float ret = 0;
    switch(mat) {
      case GlobalEnums.Mat.Normale:
        ret = Mathf.Lerp(instance.playerMaxSpeedXBaseNormalBegin, instance.playerMaxSpeedXBaseNormalEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Gluante:
        ret = Mathf.Lerp(instance.playerMaxSpeedXBaseGluanteBegin, instance.playerMaxSpeedXBaseGluanteEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Glace:
        ret = Mathf.Lerp(instance.playerMaxSpeedXBaseGlaceBegin, instance.playerMaxSpeedXBaseGlaceEnd, instance.getPercentTime());
        break;
      case GlobalEnums.Mat.Air:
        ret = Mathf.Lerp(instance.playerMaxSpeedXBaseNotGroundedBegin, instance.playerMaxSpeedXBaseNotGroundedEnd, instance.getPercentTime());
        break;
    }

    ret *= (1 + speedUpAddPercent * speedUpNumber);

    return ret;
  }

  
  
  /// <summary>
  /// Extends speedDelayMinMax, which lowers getPercentTime and so eases difficulty. Example: 60 s
  /// elapsed of 120 gives 0.5; adding 30 gives 60 / 150 = 0.4. Restarting the coroutine makes the
  /// clock icon show for a full 0.7 s again when called twice in a row.
  /// </summary>
  public void giveMeMoreTime(bool fromContinue) {
    StopCoroutine("motionBlurEffect");
    StartCoroutine("motionBlurEffect");
    speedDelayMinMax += fromContinue ? timeDelayMoreContinue : timeDelayMoreTimer;
  }
  IEnumerator motionBlurEffect() {
    HudManager.instance.showHorloge(true);
    yield return new WaitForSeconds(0.7f);
    HudManager.instance.showHorloge(false);
  }
  
  /// <summary>
  /// The camera moves toward negative y, so the shown distance is the negated camera height
  /// truncated to an int.
  /// </summary>
  public void updateScore() {
    HudManager.instance.setDistance((int)(-Camera.main.transform.position.y));
  }
  
  
  /// <summary>
  /// Returns the transform of the bubble with the lowest y, skipping destroyed entries, or null
  /// when none remain; several callers ignore the result.
  /// </summary>
  private Transform selectPlayerDown() {
    Transform t = null;
    float ymini = 999999;
    for(int i = GameManager.instance.players.Count - 1; i >= 0;i--) {
      if(GameManager.instance.players[i] != null && GameManager.instance.players[i].gameObject != null) {
        if(GameManager.instance.players[i].gameObject.transform.position.y<ymini) {
          ymini = GameManager.instance.players[i].gameObject.transform.position.y;
          t = GameManager.instance.players[i].transform;
        }
      }
    }
    return t;
  }

 
 
  
   
  /// <summary>
  /// Restarts the introduction window; Update clears the flag once timeIntroduction exceeds
  /// introductionDuration.
  /// </summary>
  public void setIntroduction() {
    introduction = true;
    timeIntroduction = 0;
  }
  
  /// <summary>
  /// Each capture gets a new file name because of the counter, holding the index and the screen
  /// resolution.
  /// </summary>
  void ScreenShot()
  {
    string fileName = "Screenshot-" + screenShotNumber + "-" + Screen.width + "x" + Screen.height +".png";
    Application.CaptureScreenshot(fileName);
    Debug.Log(fileName);
    screenShotNumber++;
  }

  /// <summary>
  /// The music check runs even outside a run; everything after the early returns needs an active
  /// run and a non-null lowest bubble.
  /// </summary>
  void Update() {
    checkAndRelaunchMusicInGame();
    newLine();

    if(!VarsManager.Instance.inGame) return;
    if(player == null) return;

    if(!PAUSED && !gameIsOver) {
      player = selectPlayerDown();
      updateScore();

      // Difficulty scales gravity and fall-speed cap linearly. Example: gravity -20, percent 0.5
      // and speedDelayGravityFactor 1 give -20 × 1.5 = -30.
      float percentSpeedDelayMinMax = getPercentTime();
      Physics2D.gravity = new Vector2(0, gravity * (1 + percentSpeedDelayMinMax * speedDelayGravityFactor));
      
      playerMaxSpeedY = playerMaxSpeedYBase * (1 + percentSpeedDelayMinMax * speedDelayplayerMaxSpeedYFactor);

      if(introduction) {
        timeIntroduction += Time.deltaTime;
        if(timeIntroduction > instance.introductionDuration) {
          introduction = false;
        }
      }

      // Speed-up expiry uses Timer time, which Pause stops, so time spent paused does not use up a
      // speed-up.
      if(speedUp) {
        if(Timer.getTime() - speedUpTimeStart > instance.speedUpDuration) {
          stopSpeedUp();
        }
      }
    }
  }

  /// <summary>
  /// Runs after the camera scripts have moved this frame, so the superman bubbles are pinned to the
  /// main camera's final height.
  /// </summary>
  public void LateUpdate() {

    if(superMan) {
      superManGoDown(false);
    }
  }



  
  /// <summary>
  /// Fades out the speed-up loop and brings the game music back to full volume; speedUpNumber is
  /// left unchanged.
  /// </summary>
  public void stopSpeedUp() {
    SoundManager.Instance.PlaySound("sfx_ingame_bonus_bonus_fast_off");
    SoundManager.Instance.FadeMusic("sfx_ingame_fast_loop", 0.5f, 0.0f);
    SoundManager.Instance.FadeMusic("music_ingame", 0.5f, 1f);
    
    speedUp = false;
  }
    
  /// <summary>
  /// Stops the game Timer and physics on every bubble. Passing false keeps Time.timeScale running,
  /// which startContinue uses so its UI keeps animating.
  /// </summary>
  public void Pause(bool stopTimeScale) {
    Timer.pause();
    VarsManager.Instance.noDimScreen(false);
    if(stopTimeScale) Time.timeScale = 0;
    SoundManager.Instance.FadeMusicWithOwnTimer("music_ingame", 0.5f, 0.3f);
    PAUSED = true;
    
    foreach(PlayerControl pc in players) {
      pc.pausePhysic(true, false);
    }
  }

  /// <summary>
  /// Always restores timeScale to 1, whichever mode Pause used, and clears touches so a press held
  /// during the pause does not turn into movement.
  /// </summary>
  public void UnPause() {
    Timer.unpause();
    VarsManager.Instance.noDimScreen(VarsManager.Instance.useGyro);
    PAUSED = false;
    SoundManager.Instance.FadeMusic("music_ingame", 0.5f, 1f);
    Debug.Log("UnPause");
    foreach(PlayerControl pc in players) {
      pc.pausePhysic(false, false);
    }
    ManagerInputs.instance.resetTouch();
    
    Time.timeScale = 1f;
  }

  /// <summary>
  /// Each new bubble adds money_bonus straight to money, bypassing addMoney's clamp and HUD update;
  /// the achievement checks fire for counts of 3, 6 and 10 and above.
  /// </summary>
  public void addPlayer(GameObject g) {
    instance.money+=instance.money_bonus;
    players.Add(g.GetComponent<PlayerControl>());
    if(players.Count >= 3) {
      ManagerAch.instance.ach(ACH.Have_3_Bubbles_at_the_same_time);
    }
    if(players.Count>=6) {
      ManagerAch.instance.ach(ACH.Have_6_Bubbles_at_the_same_time);
    }
    if(players.Count>=10) {      
      ManagerAch.instance.ach(ACH.Have_10_Bubbles_at_the_same_time);
    }
  }

  /// <summary>
  /// Resolves the loss of one bubble. In the menu or after game over it only removes it. An
  /// inactive bubble that must be destroyed is dropped quietly. The last bubble leads to a continue
  /// offer or game over. Any other bubble costs one with sound and achievements.
  /// </summary>
  public void destroyAPlayer(GameObject go, bool destroy, bool fromEnnemy) {
    if(VarsManager.Instance.inMenu) {
      go.GetComponent<PlayerControl>().setActivated(false);
      Spawner.Destroy(go);
      return;
    }

    if(gameIsOver) {
      players.Remove(go.GetComponent<PlayerControl>());
      go.GetComponent<PlayerControl>().setActivated(false);
      Spawner.Destroy(go);
      return;
    }

    if(!go.GetComponent<PlayerControl>().activated && destroy) {
      players.Remove(go.GetComponent<PlayerControl>());
      go.GetComponent<PlayerControl>().setActivated(false);
      Spawner.Destroy(go);
      selectPlayerDown();
      return;
    }



    if(players.Count == 1) {
      
      if(fromEnnemy) {
        ManagerAch.instance.ach(ACH.Die_because_of_a_Red_square);
      }

      // When a continue is offered the bubble stays in players, which lets respawn reuse
      // players[0] after paidContinue.
      if(canHaveAContinue()) {
        //AskContinue
        startContinue();
      }
      else {
        Debug.Log("ENDGAME DESTROYAPLAYER activated=" + go.GetComponent<PlayerControl>().activated + "destroy=" + destroy + "froMEnnemy=" + fromEnnemy + "players.Count before=" + players.Count);
        UIRootGameOverManager.Instance.Init(false);
        go.GetComponent<PlayerControl>().setActivated(false);
        players.Remove(go.GetComponent<PlayerControl>());
        if(!fromEnnemy)
          Spawner.Destroy(go);
        // The byEnnemi argument receives !destroy, and the bubble is left in the scene when the
        // kill came from an enemy.
        gameOver(!destroy, false);
      }
    }
    else {
      ManagerAch.instance.ach(ACH.Lose_one_of_your_following_Bubbles);
      ManagerAch.instance.lostABubble();
      SoundManager.Instance.PlaySound("sfx_ingame_loosebubble");
      players.Remove(go.GetComponent<PlayerControl>());
      selectPlayerDown();
      
      // A bubble not destroyed at once is deactivated after a delay by PlayerControl, after it has
      // already left the list.
      if(destroy) {
        go.GetComponent<PlayerControl>().setActivated(false);
        Spawner.Destroy(go);
        selectPlayerDown();
      }
      else {
        go.GetComponent<PlayerControl>().setDeActivatedDelayed();
        selectPlayerDown();
      }
    }
  }

  /// <summary>
  /// Only the first call does any work because of the gameIsOver guard. It records the distance,
  /// stores the high score, saves to cloud, and handles score submission and friend challenges.
  /// </summary>
  public void gameOver(bool byEnnemi, bool skipFromRestartOrGoMenu) {
    if(gameIsOver) return;
    timeBeforeActivateEndUI = Timer.getTime();

    VarsManager.Instance.noDimScreen(false);

    Debug.Log("GAMEISOVER" + byEnnemi + "-" + skipFromRestartOrGoMenu);
    // Distance is the negated camera height, as in updateScore; the formatted string is used only
    // for logging and tracking.
    string distanceS = ELLEDEX.Common.int2String000000(-(int)Camera.main.transform.position.y);
    string c = "distance=" + distanceS + "/cUsed=" + continueUsed + "/sUsed=" + supermanUsed;
    Debug.Log(c);
    int distance = (int)-Camera.main.transform.position.y;

    VarsManager.Track("GAMEOVER/" + c);
    if(!skipFromRestartOrGoMenu) {
      UIGameManager.Instance.switchDisplay(GlobalEnums.enumGameRoot.GameOver);
    }

    gameIsOver = true;
    
    VarsManager.Instance.setHighScore(distance);

    bool gotANewBestScore = false;
    
    
    // A new best means the stored high score, read after setHighScore, now exceeds the best known
    // on the social leaderboard.
    if(DrarevioFacebookListScores.instance.facebookHighScore < VarsManager.Instance.getHighScore()) {
      gotANewBestScore = true;
    }

    UIRootGameOverManager.Instance.setGameOver(distance, VarsManager.Instance.getHighScore(), money);
    
    
    if(!VarsManager.isAmazon() && ELLEDEX.AndroidPlugin.GameServices.isSignedIn()) {
      PluginScriptBase.Instance.submitScore(0,VarsManager.Instance.getHighScore());
    }
    
    ELLEDEX.Managers.CloudManager.Instance.saveCloud();

    bool fbScorePosted = false;

    if(!skipFromRestartOrGoMenu) {
      DrarevioFacebookListScores.instance.gameOver();
    }

    if(gotANewBestScore && FB.IsLoggedIn) {
      List<string> friendsBeatenToDefy = new List<string>();

      // Collects the ids of friends whose score lies strictly between the old leaderboard best and
      // the new high score. Example: old 500, new 800 gives friends at 501 to 799.
      foreach(Dictionary<string, object> entry in DrarevioFacebookListScores.instance.scoresFB) {
        Dictionary<string, object> user = (Dictionary<string, object>)entry["user"];
        string name = (string)user["name"];
        int entryScoreValue = DrarevioFaceBook.getScoreFromEntry(entry);
        if(entryScoreValue < VarsManager.Instance.getHighScore()
                && entryScoreValue > DrarevioFacebookListScores.instance.facebookHighScore) {
          friendsBeatenToDefy.Add((string)user["id"]);
        }
      }
      
      DrarevioFacebookListScores.instance.friendsBeatenToDefy = new List<string>();
      DrarevioFacebookListScores.instance.friendsBeatenToDefy.AddRange(friendsBeatenToDefy);
      
      fbScorePosted = true;
    }

    if(FB.IsLoggedIn) {
      DrarevioFacebookListScores.instance.TryPostHighScore(fbScorePosted);
    }

    // The rating prompt appears only when no new best was posted on the social service.
    if(!fbScorePosted) {
      UIRootGameOverManager.Instance.showAskForRate();
    }

  }

  public void leaveScene() {
    Debug.Log("leaveScene");
    VarsManager.Instance.inGame = false;
    destroyEverything();
  }

  /// <summary>
  /// Clears pending level work, then asks RandomLevel to destroy each platform child, walking from
  /// last to first.
  /// </summary>
  public void destroyEverything() {

    RandomLevel.instance.clearAllThreads(true);

    for(int i = RandomLevel.instance.plateforms.transform.childCount - 1; i >= 0; i--) {
     Plateform p= RandomLevel.instance.plateforms.transform.GetChild(i).GetComponent<Plateform>();
     StartCoroutine(RandomLevel.instance.DestroyPlateform2(p, true));
    }

  }

  
  /// <summary>
  /// Needs at least one bubble. It recentres players[0] horizontally at its current height, clears
  /// enemies on upcoming platforms and makes it untouchable for the restart.
  /// </summary>
  public void respawn() {
    players[0].transform.position = new Vector3(0, players[0].transform.position.y, players[0].transform.position.z);
    StartCoroutine(players[0].doRespawn(1.5f));
    RandomLevel.instance.removeEnnemiesOnNextPlateforms();
    players[0].playerHealth.setIntouchable();
  }


  /// <summary>
  /// After the delay, blends the shared white material from colorIn to colorOut over duration, or
  /// the other way when fadeIn is false; Color.Lerp clamps the last frame's t above 1.
  /// </summary>
  IEnumerator fadeToWhite(float delay, float duration, bool fadeIn, Color colorIn, Color colorOut) {

    yield return new WaitForSeconds(delay);
    
    float t = 0f;
    while(t < duration) {
      t += Time.deltaTime;
      float percent = t / duration;
      white.color = Color.Lerp(colorIn, colorOut, fadeIn ? percent : (1 - percent));
      yield return null;
    }
  }
  
  /// <summary>
  /// Gives the white material a new random colour, alpha included, each time more than frequence
  /// seconds have passed, and leaves it transparent black at the end.
  /// </summary>
  IEnumerator RandomColor(float delay, float duration, float frequence) {
    
    yield return new WaitForSeconds(delay);
    
    float t = 0f;
    float lastTime=0;
    while(t < duration) {
      t += Time.deltaTime;
      if(t - lastTime > frequence) {
        white.color=new Color(Random.value, Random.value, Random.value, Random.value);
        lastTime = t;
      }
      yield return null;

    }
    white.color = new Color(0, 0, 0, 0);
  }
  
  public void addANewLine() {
    RandomLevel.instance.addANewLine(false);
  }

  public void newLine() {

  }



  /// <summary>
  /// Run age as a fraction of speedDelayMinMax, capped at 1. Example: 90 s elapsed with
  /// speedDelayMinMax 120 gives 0.75. speedDelayMinMax must be positive for a finite ratio.
  /// </summary>
  public float getPercentTime() {
    return Mathf.Min(1, (Timer.getTime() - instance.timeStart) / instance.speedDelayMinMax);
  }
  
  [HideInInspector]
  public int actualContinueNumber = 1;

  [HideInInspector]
  int continueUsed;
  [HideInInspector]
  int supermanUsed;
  [HideInInspector]
  public bool gameIsOver = false;
  bool newLineNextUpdate = false;
  /// <summary>
  /// Set by gameOver from Timer time and by startContinue from Time.time when the end screen is
  /// entered.
  /// </summary>
  public float timeBeforeActivateEndUI=0;
  bool tutoSuperMan=true;
  public bool tutoContinue = true;

  /// <summary>
  /// True once the purse reaches coinsForContinue; since addMoney caps money at that price, a full
  /// purse means exactly that.
  /// </summary>
  public bool canHaveAContinue() {
    if(money < coinsForContinue) {
      return false;
    }
    else {
      return true;
    }
  }

  
  /// <summary>
  /// Shows the game-over root in continue mode. Pause(false) stops the Timer and physics while
  /// timeScale keeps running, so the continue UI stays animated.
  /// </summary>
  public void startContinue() {
    timeBeforeActivateEndUI = Time.time;
    Pause(false);
    UIGameManager.Instance.switchDisplay(GlobalEnums.enumGameRoot.GameOver);
    DrarevioFacebookListScores.instance.showScreenFacebook(GlobalEnums.FacebookScreen.Nothing);
    int distance = (int)-Camera.main.transform.position.y;
    UIRootGameOverManager.Instance.setGameOver(distance, VarsManager.Instance.getHighScore(), money);
    UIRootGameOverManager.Instance.Init(true);
  }

  /// <summary>
  /// Order matters: UnPause restores physics before respawn moves players[0], and giveMeMoreTime
  /// eases difficulty as a reward.
  /// </summary>
  public void paidContinue() {
    ManagerAch.instance.useContinueButton();
    Debug.Log("PAID");
    ManagerInputs.instance.resetTouch();
    UIGameManager.Instance.switchDisplay(GlobalEnums.enumGameRoot.None);
    actualContinueNumber++;
    UnPause();
    giveMeMoreTime(true);
    
    respawn();
    continueUsed++;
    
    // The value -9999 is addMoney's reset signal and empties the purse. The price then rises,
    // truncated: 100 × 1.5 gives 150, and 150 × 1.5 gives 225.
    addMoney(-9999);
    coinsForContinue = (int)(coinsForContinue * coinsForContinueMultiplicator);
    Debug.Log("coinsForContinue now equal=" + coinsForContinue);

    
  }


  [HideInInspector]
  private float speedUpTimeStart;
  [HideInInspector]
  public bool speedUp = false;
  [HideInInspector]
  public int speedUpNumber = 0;
  public int speedUpMax;
  public float speedUpAddPercent;
  /// <summary>
  /// The HUD gauge goes from 0.5 up to 0.9. Example: speedUpNumber 1 with speedUpMax 4 gives 0.5 +
  /// 0.1 = 0.6, and any count at or above speedUpMax gives 0.9.
  /// </summary>
  public void startSpeedUp() {
    SoundManager.Instance.PlaySound("sfx_ingame_bonus_bonus_fast_on");
    speedUpTimeStart = Timer.getTime();
    speedUp = true;
    speedUpNumber++;
    HudManager.instance.jaugeSpeedPut(0.5f + Mathf.Min(0.4f, 0.4f*(float)speedUpNumber / (float)speedUpMax));
  }

  /// <summary>
  /// Callers can use this to keep speedUpNumber, and so the moveForce multiplier, at or below
  /// speedUpMax.
  /// </summary>
  public bool canHaveAnotherSpeedUp() {
    return speedUpNumber < speedUpMax;
  }



  private float bombTimeStart;
  [HideInInspector]
  public float bombDuration;
  [HideInInspector]
  public float bombSpeedExplosion;
  GameObject bombObject;

  /// <summary>
  /// Freezes the camera and every bubble and drops magnet pulls. It disables colliders on bonuses,
  /// crates and coins so nothing is picked up during the blast, then hands the animation to
  /// startBombC.
  /// </summary>
  public void startBomb(GameObject bomb) {
    bombObject = bomb;
    bombTimeStart = Timer.getTime();

    GameObject gParticlesExplosion = Spawner.Instantiate(PatternGenerator.instance.bombExplosionPrefab);
    gParticlesExplosion.particleSystem.Clear();
    gParticlesExplosion.particleSystem.Stop();
    gParticlesExplosion.particleSystem.Play();

    SoundManager.Instance.PlaySound("sfx_ingame_bonus_bomb");
    
    gParticlesExplosion.transform.position = bomb.transform.position;

    CameraGoDown.instance.STOP = true;
    foreach(PlayerControl pc in GameManager.instance.players) {
      pc.pausePhysic(true, false);
      pc.bomb = true;
    }
    noMoreMagnet();
    ManagerInputs.instance.resetTouch();

    int nbSmallPlateformesTotal=0;
    for(int i = 0; i < RandomLevel.instance.plateforms.transform.childCount; i++) {
      Plateform plateform = RandomLevel.instance.plateforms.transform.GetChild(i).GetComponent<Plateform>();
      if(plateform.empty) continue;
      
      if(plateform != null) {
        foreach(ListSmallPlateformes list in plateform.plateformes) {
          nbSmallPlateformesTotal += list.smallPlateformes.Count;
        }
      }
    }

    bool noHidingForBomb = false;

    float nbStepParticles = 10f;
    int countBonusParticle = (int)(nbSmallPlateformesTotal / nbStepParticles);
    int countBonusParticle2 = 0;
    for(int i = 0; i < RandomLevel.instance.plateforms.transform.childCount; i++) {
      Plateform plateform = RandomLevel.instance.plateforms.transform.GetChild(i).GetComponent<Plateform>();
      if(plateform.empty) continue;

      if(noHidingForBomb && plateform != null) {
        foreach(ListSmallPlateformes list in plateform.plateformes) {
          foreach(SmallPlateforme smallPlateforme in list.smallPlateformes) {
            countBonusParticle2++;
            if(countBonusParticle2 >= countBonusParticle) countBonusParticle2 = 0;

            if(countBonusParticle2 == 0) {

              GameObject gParticlesExplosion2 = Spawner.Instantiate(PatternGenerator.instance.explosionPrefab);
              gParticlesExplosion2.particleSystem.Clear();
              gParticlesExplosion2.particleSystem.Stop();
              gParticlesExplosion2.particleSystem.Play();

              gParticlesExplosion2.transform.parent = smallPlateforme.transform;
              smallPlateforme.AddExplosion(gParticlesExplosion2);


              Vector2 diff = (smallPlateforme.transform.position.XY() - bombObject.transform.position.XY()).normalized;
              gParticlesExplosion2.transform.localPosition = new Vector3(0.5f + -diff.x * 0.5f, -0.5f + -diff.y * 0.5f, -60);
              gParticlesExplosion2.transform.rotation = Quaternion.LookRotation(-diff);
            }

          }
        }
      }
      if(plateform.bonus) {
        plateform.bonusGO.GetComponent<Collider2D>().enabled = false;
      }
      if(plateform.crate) {
        plateform.crateObj.GetComponent<Collider2D>().enabled = false;
      }
      if(plateform.coins.Count != 0) {
        foreach(Coin co in plateform.coins) {
          co.GetComponent<Collider2D>().enabled = false;
        }
      }
    }

    StartCoroutine("startBombC");
  }

  /// <summary>
  /// percent is the bomb's elapsed Timer time over bombDuration. Past 0.5 every platform list
  /// collider is disabled once, and when the loop ends the level is rebuilt and the bubbles are
  /// released.
  /// </summary>
  IEnumerator startBombC() {

    
    float percent = 0f;
    bool bRemoveAllColliders = true;
    while(percent < 1f) {

      if(percent > 0.5f && bRemoveAllColliders) {
        removeAllColliders();
        bRemoveAllColliders = false;
      }
      percent = (Timer.getTime() - bombTimeStart) / bombDuration;

      //skip a bit of time, to let the effects to begin
      float minPercent = 0.2f;
      if(percent<minPercent) {
        yield return null;
      }

      for(int i = 0; i < RandomLevel.instance.plateforms.transform.childCount; i++) {
        Plateform plateform = RandomLevel.instance.plateforms.transform.GetChild(i).GetComponent<Plateform>();
        if(plateform.empty) continue;

        if(plateform != null) {
          foreach(ListSmallPlateformes list in plateform.plateformes) {
            foreach(SmallPlateforme smallPlateforme in list.smallPlateformes) {

              // The blast radius grows from 0 at percent 0.2 to 30 at percent 1. Example: percent
              // 0.6 gives 0.4 × 1.25 × 30 = 15. From percent 0.7 every small platform moves
              // whatever its distance.
              float distanceMaxForMove = (percent - minPercent) * (1 / (1 - minPercent)) * 30;
              if((smallPlateforme.transform.position.XY() - bombObject.transform.position.XY()).magnitude>distanceMaxForMove && percent < 0.7f) {
                continue;
              }


              Vector2 diff = (smallPlateforme.transform.position.XY() - bombObject.transform.position.XY()).normalized;
              // Outward speed eases in with percent, so pieces start slowly and accelerate, at up
              // to 200 units per second.
              float force = (Time.deltaTime * 200) * Easing.easeInCirc(Mathf.Min(percent, 1));
              smallPlateforme.transform.position += new Vector3(diff.x * force, diff.y * force, 0);
            }
          }
        }
        if(plateform.bonus) {
          // Bonuses, crates and coins use a wider radius of percent × 50 and a constant speed of
          // 100 units per second.
          float distanceMaxForMoveBonus = percent * 50;
          if((plateform.bonusGO.transform.position.XY() - bombObject.transform.position.XY()).magnitude > distanceMaxForMoveBonus) {
            continue;
          }
          Vector2 diff = (plateform.bonusGO.transform.position.XY() - bombObject.transform.position.XY()).normalized;
          plateform.bonusGO.transform.position += new Vector3(diff.x, diff.y, 0) * Time.deltaTime * 100;
        }
        if(plateform.crate) {
          float distanceMaxForMoveCrate = percent * 50;
          if((plateform.crateObj.transform.position.XY() - bombObject.transform.position.XY()).magnitude > distanceMaxForMoveCrate) {
            continue;
          }
          Vector2 diff = (plateform.crateObj.transform.position.XY() - bombObject.transform.position.XY()).normalized;
          plateform.crateObj.transform.position += new Vector3(diff.x, diff.y, 0) * Time.deltaTime * 100;
        }
        if(plateform.coins.Count != 0) {
          foreach(Coin co in plateform.coins) {
            float distanceMaxForMoveCoin = percent * 50;
            if((co.transform.position.XY() - bombObject.transform.position.XY()).magnitude > distanceMaxForMoveCoin) {
              continue;
            }
            Vector2 diff = (co.transform.position.XY() - bombObject.transform.position.XY()).normalized;
            co.transform.position += new Vector3(diff.x, diff.y, 0) * Time.deltaTime * 100;
          }
        }
      }

      yield return null;
    }

    // Rebuilds the level: the platforms are destroyed, 10 new lines are added and the camera
    // resumes. Each bubble is unpaused with a vertical velocity of 1.5 times the camera speed so
    // it keeps pace.
    setIntroduction();
    CameraGoDown.instance.STOP = false;
    destroyEverything();
    for(int i=0;i<10;i++) {
      RandomLevel.instance.addANewLine(true);
    }
    foreach(PlayerControl pc in GameManager.instance.players) {
      pc.pausePhysic(false, true);
      pc.transform.rigidbody2D.velocity = new Vector2(0, CameraGoDown.instance.speed * 1.5f);
      pc.bomb = false;
    }

  }

  /// <summary>
  /// Turns off the collider of each platform list so bubbles fall through what is left of the
  /// blasted level.
  /// </summary>
  void removeAllColliders() {
    for(int i = 0; i < RandomLevel.instance.plateforms.transform.childCount; i++) {

      Plateform plateform = RandomLevel.instance.plateforms.transform.GetChild(i).GetComponent<Plateform>();
      if(plateform.empty) continue;


      if(plateform != null) {
        foreach(ListSmallPlateformes list in plateform.plateformes) {
          list.collider2D.enabled = false;
        }
      }
    }
  }

  /// <summary>
  /// False once the purse is full, the same threshold at which addMoney starts clamping.
  /// </summary>
  public bool canGetMoney() {
    if(money >= coinsForContinue) {
      return false;
    }
    return true;
  }
  
  /// <summary>
  /// Only -9999 resets the purse to 0 and refreshes the gauges. Any other amount is added and
  /// clamped to 0..coinsForContinue, and threshold crossings play sounds and tutorial pop-ups once
  /// per crossing.
  /// </summary>
  public void addMoney(int money) {

    if(money == -9999) {
      this.money = 0;
      
      float percentLeftContinue = Mathf.Min(1, (float)(this.money) / (float)coinsForContinue);
      float percentLeftSuperMan = Mathf.Min(1, (float)(this.money) / (float)coinsForSuperMan);
      Debug.Log("this.money=" + this.money + " percent continue=" + percentLeftContinue +"coins for continue=" + coinsForContinue);
      HudManager.instance.putPercentContinue(percentLeftSuperMan, percentLeftContinue);
      return;
    }
    
    // Positive amounts count toward achievements even when the purse is already full and the coins
    // are clamped away below.
    if(money>0) {
      ManagerAch.instance.addCoins(money);
    }


    bool purseWasFull = false;
    if(this.money >= coinsForContinue) {
      purseWasFull = true;
    }
    
    //L'anim n'est que pendant la partie
    if(!purseWasFull && !gameIsOver) {
      HudManager.instance.addMoney(money);
    }
    
    this.money += money;

    if(this.money < 0) {
      this.money = 0;
    }
    
    if(this.money > coinsForContinue) {
      this.money = coinsForContinue;
    }


    // Edge-triggered: the sound and the pop-up fire only when money first reaches the superman
    // price, and they re-arm once it drops below. Example: price 50, money 45 + 10 = 55 fires
    // once; a further +5 fires nothing.
    if(this.money >= coinsForSuperMan && !alreadyEnoughCoinsSuperman) {
      alreadyEnoughCoinsSuperman = true;
      SoundManager.Instance.PlaySound("sfx_ingame_bonus_superman_on");
      if(tutoSuperMan) {
        HudManager.instance.popUpBeaten(null, true, false);
      }
    }
    else if(this.money < coinsForSuperMan && alreadyEnoughCoinsSuperman) {
      alreadyEnoughCoinsSuperman = false;
    }

    if(this.money >= coinsForContinue && !alreadyEnoughCoinsContinue) {
      alreadyEnoughCoinsContinue = true;
      if(tutoContinue) {
        HudManager.instance.popUpBeaten(null, false, true);
      }
    }
    else if(this.money < coinsForContinue && alreadyEnoughCoinsContinue) {
      alreadyEnoughCoinsContinue = false;
    }

    // Both gauges are fractions capped at 1. Example: money 55, continue price 100, superman price
    // 50 gives continue 0.55 and superman 1.
    float percentContinue = Mathf.Min(1, (float)(this.money) / (float)coinsForContinue);
    float percentSuperMan = Mathf.Min(1, (float)(this.money) / (float)coinsForSuperMan);
    HudManager.instance.putPercentContinue(percentSuperMan, percentContinue);
  }

  private bool alreadyEnoughCoinsSuperman = false;
  private bool alreadyEnoughCoinsContinue = false;
  [HideInInspector]
  public bool superMan = false;
  [HideInInspector]
  public float supermanStartTime;
  public float superManDuration;
  public float superManSpeedGoDown;
  /// <summary>
  /// Ignored while superman is already active. Otherwise it spends coinsForSuperMan, ends any
  /// speed-up, and makes every bubble collider-less so platforms cannot stop it. It clears enemies
  /// ahead, then starts doSuperManC before raising the superMan flag.
  /// </summary>
  public void doSuperMan() {
    if(superMan) return;
    
    addMoney(-coinsForSuperMan);
    supermanUsed++;

    ManagerAch.instance.useBoostButton();
    if(tutoSuperMan) {
      tutoSuperMan = false;
      SecurePrefs.SetInt("tutoSuperMan", 0);
    }
    
    stopSpeedUp();

    //SuperMan!
    foreach(PlayerControl pc in instance.players) {
      pc.goSuperMan(true);
      pc.collider2D.enabled=false;
      
    }
    noMoreMagnet();

    
    supermanStartTime = Timer.getTime();
    ManagerInputs.instance.resetTouch();
    RandomLevel.instance.removeEnnemiesOnNextPlateforms();
    introduction = false;
    
    SoundManager.Instance.PlaySound("sfx_ingame_superman");
    
    StartCoroutine("doSuperManC");
    superMan = true;
    
  }
  
  [HideInInspector]
  public float superManDistanceMiniForPlateformeExplode;
  
  [HideInInspector]
  public float speedLinearExplodeSuperman;
  /// <summary>
  /// Runs until superManDuration of Timer time has passed, exploding nearby platforms for each
  /// bubble every frame. At the end colliders come back and a last superManGoDown pins the bubbles
  /// once more.
  /// </summary>
  public IEnumerator doSuperManC() {
    float percent = 0;
    introduction = true;
    bool createAPatternOneTimeOnly=false;
    while(percent < 1) {
      percent = (Timer.getTime() - supermanStartTime) / superManDuration;
      // One new pattern is made during the last 2 seconds, after the introduction set just above
      // has been cleared by Update. Example: with a 6 s duration, pattern creation becomes
      // possible from 4 s on.
      if(!introduction && !createAPatternOneTimeOnly && Timer.getTime() > (supermanStartTime + superManDuration-2)) {
        createAPatternOneTimeOnly = true;
        RandomLevel.instance.createAPattern(true, 17);
        Debug.Log("RandomLevel.instance.createAPattern");
      }



      
      foreach(PlayerControl pc in instance.players) {
        checkIfSmallPlateformesNearSuperMan(pc);        
      }

      yield return null;
    }
    introduction = false;
    foreach(PlayerControl pc in instance.players) {
      pc.collider2D.enabled = true;
      pc.goSuperMan(false);
    }
    
    Debug.Log("done");
    superMan = false;
    superManGoDown(true);
  }

  /// <summary>
  /// Snaps each bubble's y to a camera: the kill-pattern camera during physics steps, the main
  /// descending camera after the frame update. The x is kept so steering still works.
  /// </summary>
  public void superManGoDown(bool fixedUpdate) {
    foreach(PlayerControl pc in instance.players) {
      float delay = pc.transform.position.y - CameraGoDownForKillPattern.instance.transform.position.y;
      if(!fixedUpdate) {
        delay = pc.transform.position.y - CameraGoDown.instance.transform.position.y;
      }

      if(delay > 3.5f) delay = 3.5f;
      if(delay < 0) delay = 0f;
      delay *= 0.5f;
      delay = 0;
      pc.transform.position = new Vector3(pc.transform.position.x, CameraGoDownForKillPattern.instance.transform.position.y + delay, pc.transform.position.z);
      if(!fixedUpdate) {
        pc.transform.position = new Vector3(pc.transform.position.x, CameraGoDown.instance.transform.position.y + delay, pc.transform.position.z);
      }

    }
  }

  /// <summary>
  /// Explodes each active small platform within superManDistanceMiniForPlateformeExplode of the
  /// bubble, once per piece thanks to explodedSuperMan, and moves the list to the Empty layer.
  /// </summary>
  public void checkIfSmallPlateformesNearSuperMan(PlayerControl pc) {
    for(int i = 0; i < RandomLevel.instance.plateforms.transform.childCount; i++) {
      Plateform plateform = RandomLevel.instance.plateforms.transform.GetChild(i).GetComponent<Plateform>();
      if(plateform.empty) continue;
      if(!plateform.gameObject.activeSelf) continue;
      foreach(ListSmallPlateformes plateformesList in plateform.plateformes) {
        bool smallPlateformesExploded = false;
        foreach(SmallPlateforme small in plateformesList.smallPlateformes) {
          if(small.explodedSuperMan) {
            continue;
          }
          if(!small.gameObject.activeSelf) continue;
          float distance = (small.transform.position.XY() - pc.transform.position.XY()).magnitude;
          if(distance < superManDistanceMiniForPlateformeExplode) {
            smallPlateformesExploded = true;
            //Spawn une explosion en tant que parent de la plateforme detruite

            GameObject gParticlesExplosionSuperman = Spawner.Instantiate(PatternGenerator.instance.explosionSPrefab);
            gParticlesExplosionSuperman.particleSystem.Clear();
            gParticlesExplosionSuperman.particleSystem.Stop();
            gParticlesExplosionSuperman.particleSystem.Play();
            gParticlesExplosionSuperman.transform.parent = small.transform;
            small.AddExplosion(gParticlesExplosionSuperman);


            Vector2 diff = (small.transform.position.XY() - pc.transform.position.XY()).normalized;
            // A nearly vertical direction gets its x set to between 0.1 and 0.3 with the same
            // sign, so debris spreads sideways instead of only along the bubble's path.
            if(Mathf.Abs(diff.x) < 0.3f) {
              diff.x = (0.1f + Random.value * 0.2f) * Mathf.Sign(diff.x);
            }

            gParticlesExplosionSuperman.transform.localPosition = new Vector3(0.5f + -diff.x * 0.5f, -0.5f + -diff.y * 0.5f, -60);
            gParticlesExplosionSuperman.transform.rotation = Quaternion.LookRotation(-diff);

            small.exploseSuperMan(diff);
          }
          if(smallPlateformesExploded) {
            plateformesList.gameObject.layer = LayerMask.NameToLayer("Empty");
          }

        }
      }

      //bonus ou crate ou coins
      if(plateform.bonus) {
        float distance = (plateform.bonusGO.transform.position.XY() - pc.transform.position.XY()).magnitude;
        // The first bubble to come in range claims the bonus, and only that bubble keeps pushing
        // it away at speedLinearExplodeSuperman each frame.
        if(distance < superManDistanceMiniForPlateformeExplode && plateform.playerForSuperManDestruction == null) {
          plateform.playerForSuperManDestruction = pc;
        }

        if(plateform.playerForSuperManDestruction == pc) {
          Vector2 diff = (plateform.bonusGO.transform.position.XY() - pc.transform.position.XY()).normalized;
          if(Mathf.Abs(diff.x)<0.3f) {
            diff.x = 0.3f * Mathf.Sign(diff.x);
          } 
          plateform.bonusGO.transform.position += new Vector3(diff.x * instance.speedLinearExplodeSuperman *Time.deltaTime,diff.y* instance.speedLinearExplodeSuperman * Time.deltaTime, 0);


        }
      }

      if(plateform.crate) {
        float distance = (plateform.crateObj.transform.position.XY() - pc.transform.position.XY()).magnitude;
        // A crate must be 1.5 units closer than a bonus before a bubble claims it; the push after
        // that works the same way.
        if(distance < superManDistanceMiniForPlateformeExplode-1.5f && plateform.playerForSuperManDestruction == null) {
          plateform.playerForSuperManDestruction = pc;
        }

        if(plateform.playerForSuperManDestruction == pc) {
          Vector2 diff = (plateform.crateObj.transform.position.XY() - pc.transform.position.XY()).normalized;
          if(Mathf.Abs(diff.x) < 0.3f) {
            diff.x = 0.3f * Mathf.Sign(diff.x);
          }
          plateform.crateObj.transform.position += new Vector3(diff.x * instance.speedLinearExplodeSuperman * Time.deltaTime, diff.y * instance.speedLinearExplodeSuperman * Time.deltaTime, 0);
        }
      }

      if(plateform.coins.Count != 0) {
        foreach(Coin coin in plateform.coins) {
          if(coin.explodedSuperMan) continue;

          float distance = (coin.transform.position.XY() - pc.transform.position.XY()).magnitude;
          if(distance < superManDistanceMiniForPlateformeExplode) {
            Vector2 diff = (coin.transform.position.XY() - pc.transform.position.XY()).normalized;
            if(Mathf.Abs(diff.x) < 0.3f) {
              diff.x = 0.3f * Mathf.Sign(diff.x);
            }
            coin.exploseSuperMan(diff);
          }
        }
      }
    }
  }

  /// <summary>
  /// Makes each coin stop moving toward the bubbles, walking the shared coin list from the end.
  /// </summary>
  public void noMoreMagnet() {
    for(int i = PatternGenerator.instance.coins.Count-1; i >= 0; i--) {
      Coin coin = PatternGenerator.instance.coins[i];
      if(coin == null) return;
      coin.doNotGotoPlayer();
    }
  }

  /// <summary>
  /// Backgrounding the app during a live run pauses it with timeScale 0 and shows the pause screen.
  /// outOfApp keeps the music check from restarting tracks meanwhile.
  /// </summary>
  private void OnApplicationPause(bool pauseStatus) {
    if(!VarsManager.Instance.inGame) return;
    if(pauseStatus) {
      if(!gameIsOver && !PAUSED) {
        Debug.Log("1");
        instance.Pause(true);
        UIGameManager.Instance.switchDisplay(GlobalEnums.enumGameRoot.Pause);
      } 
        
    }
    outOfApp = pauseStatus;
    
    // Writes each skinned mesh's vertices, colours and UVs back into the same shared mesh whenever
    // the app pauses or resumes.
    Object[] o = FindObjectsOfType(typeof(SkinnedMeshRenderer));
    
    foreach(SkinnedMeshRenderer sk in o) {
      sk.sharedMesh.vertices = sk.sharedMesh.vertices;
      sk.sharedMesh.colors = sk.sharedMesh.colors;
      sk.sharedMesh.colors32 = sk.sharedMesh.colors32;
      sk.sharedMesh.uv = sk.sharedMesh.uv;
    }
  }

  public bool outOfApp = false;

  public bool emptyPlateformLetsSlowDownCamera = false;
  public bool slowingDownCameraBecauseAfterEmpty = false;
}
