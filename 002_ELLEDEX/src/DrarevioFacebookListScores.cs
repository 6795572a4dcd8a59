/*
 * Keeps a Facebook friends' score list in two parallel NGUI grids, one for the menu and one for
 * the game-over screen, and switches which Facebook panel is visible. Start subscribes the
 * handlers to DrarevioFaceBook events. A loaded score list flows from
 * facebook_Action_ScoreListLoaded into createList, which clears old rows through deleteList and
 * builds one menu row and one in-game row per friend. Every screen change goes through
 * showScreenFacebook, which restarts a single coroutine that first hides all widgets. That
 * coroutine then enables only the requested screen's widgets, and only if the matching menu or
 * game root is current. listLoaded, noFriends and friendsBeatenToDefy are shared between these
 * paths and decide which widgets show.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = System.Object;


public class DrarevioFacebookListScores : MonoBehaviour
{
    /// <summary>
    /// Singleton backing field, set by the first instance to run Awake.
    /// </summary>
    private static DrarevioFacebookListScores _instance;
    public static DrarevioFacebookListScores instance
    {
        get { return _instance; }
    }

    public GameObject menu_scorePrefab;
    public GameObject ingame_scorePrefab;
    public Transform menu_gridFacebook;
    public Transform ingame_gridFacebook;
    public UIScrollView menu_scrollView;
    public UIScrollView ingame_scrollView;
    public GameObject popUpConnect;
    public GameObject popUpInviteFriends;
    public UILabel menu_playerName;
    public UILabel menu_playerScore;
    public UITexture menu_playerPhoto;

    public UILabel ingame_playerName;
    public UILabel ingame_playerScore;
    public UITexture ingame_playerPhoto;
    public GameObject ingame_ConnectButton;
    public GameObject ingame_InviteButton;
    public GameObject ingame_DefyButton;
    public GameObject menu_scoresTransform;
    public GameObject ingame_scoresTransform;
    public GameObject menu_InviteButton;
    public GameObject ingame_bgDown;
    public GameObject ingame_brag;
    public GameObject askForPermissionsScore;
    public GameObject defyUI;
    public GameObject menu_loadingList;
    public GameObject ingame_loadingList;
    public GameObject defyUINoFriends;
    public GameObject defyUIdefyButton;
    public UILabel ingame_bragScore;

    /// <summary>
    /// Menu rows, one per friend, filled by createList and emptied by deleteList.
    /// </summary>
    public List<Score> scores;
    /// <summary>
    /// In-game rows, built in step with scores so that index i in both lists refers to the same
    /// friend; only these rows have ingame set.
    /// </summary>
    public List<Score> scores2;


    public GameObject UIListFacebook;

    public bool assigned;

    public GameObject panelFB;

    /// <summary>
    /// Set only through listIsLoaded and read by init and showScreenFacebookCo to choose between
    /// the loading indicator and the grid.
    /// </summary>
    bool listLoaded;

    public bool waitForBrag;

    /// <summary>
    /// lastFacebookScreen gets the old screen at the start of every switch; actualFacebookScreen is
    /// the screen requested last, even when the coroutine then shows nothing.
    /// </summary>
    public GlobalEnums.FacebookScreen lastFacebookScreen;
    public GlobalEnums.FacebookScreen actualFacebookScreen;

    public bool bragAfter;

    /// <summary>
    /// Ids of ticked in-game rows; Score.put keeps it in step through removeOrAddFriendToDefy.
    /// </summary>
    public List<String> friendsBeatenToDefy;
    /// <summary>
    /// Starts true, so the defy button stays hidden until createList builds a list of at least two
    /// entries.
    /// </summary>
    public bool noFriends = true;

    /// <summary>
    /// Last score received through facebook_GotPlayerScore.
    /// </summary>
    public int facebookHighScore;

    /// <summary>
    /// Raw entries from the last loaded list, kept so init can rebuild rows without waiting for a
    /// new event.
    /// </summary>
    public List<Object> scoresFB;

    private void Awake()
    {
        // A second copy removes itself, so the first instance and the event subscriptions it made
        // in Start remain the only ones.
        if (_instance != null && _instance != this)
        {
            //se destruye a si mismo por que hay otro
            Destroy(this);
            Destroy(gameObject);
            return;
        }

        _instance = this;
        // Unity keeps this component's whole GameObject across scene loads.
        DontDestroyOnLoad(this);

        // References are looked up here, before any event handler or screen switch can use them.
        assign();
    }

    // Use this for initialization
    void Start()
    {
        // Every Facebook callback reaches this class through these subscriptions, so
        // DrarevioFaceBook.instance must already exist when Start runs.
        DrarevioFaceBook.instance.facebook_GotPlayerScore += facebook_Action_PlayerGotScore;
        DrarevioFaceBook.instance.facebook_ScoreListLoaded += facebook_Action_ScoreListLoaded;
        DrarevioFaceBook.instance.facebook_GotAnOpponentPhoto += updatePhoto;
        DrarevioFaceBook.instance.facebook_GotPlayerPhoto += updatePhotoPlayer;
        DrarevioFaceBook.instance.facebook_GotPlayerName += updateNamePlayer;
        DrarevioFaceBook.instance.facebook_WeAreLoggedIn += facebook_Action_WeAreLoggedIn;
        DrarevioFaceBook.instance.facebook_WeAreLoggedOut += facebook_Action_WeAreLoggedOut;
        // This event goes to VarsManager, not to a handler of this class.
        DrarevioFaceBook.instance.facebook_WaitForFacebookUI += VarsManager.Instance.removeAdsWhenFacebookUI;

        // Prepares 20 instances of each row prefab in the Spawner; createList takes rows from it
        // and deleteList hands them back through Spawner.Destroy.
        ELLEDEX.Utils.Spawner.InitPrefab(menu_scorePrefab, 20);
        ELLEDEX.Utils.Spawner.InitPrefab(ingame_scorePrefab, 20);
    }

    void HandleDrarevioFaceBookfacebook_GotPlayerScore(int obj)
    {
    }


    /// <summary>
    /// Looks up scene widgets by exact GameObject name; some fields keep an inspector value when
    /// set, the others are always looked up again.
    /// </summary>
    public void assign()
    {
        if (UIListFacebook == null) UIListFacebook = GameObject.Find("UIListFacebook").gameObject;
        // GameObject.Find skips inactive objects, so the root is activated first to make its
        // children reachable; a widget that is itself inactive would still come back null.
        UIListFacebook.SetActive(true);

        menu_scrollView = GameObject.Find("menu_scrollView").GetComponent<UIScrollView>();
        ingame_scrollView = GameObject.Find("ingame_scrollView").GetComponent<UIScrollView>();


        //TRANSFORMS
        if (menu_gridFacebook == null) menu_gridFacebook = GameObject.Find("menu_gridFacebook").transform;
        if (ingame_gridFacebook == null) ingame_gridFacebook = GameObject.Find("ingame_gridFacebook").transform;
        if (popUpConnect == null) popUpConnect = GameObject.Find("popUpConnect");
        if (popUpInviteFriends == null) popUpInviteFriends = GameObject.Find("popUpInviteFriends");
        menu_playerName = GameObject.Find("menu_playerName").GetComponent<UILabel>();
        menu_playerPhoto = GameObject.Find("menu_playerPhoto").GetComponent<UITexture>();
        menu_playerScore = GameObject.Find("menu_playerScore").GetComponent<UILabel>();
        ingame_playerName = GameObject.Find("ingame_playerName").GetComponent<UILabel>();
        ingame_playerPhoto = GameObject.Find("ingame_playerPhoto").GetComponent<UITexture>();
        ingame_playerScore = GameObject.Find("ingame_playerScore").GetComponent<UILabel>();
        menu_scoresTransform = GameObject.Find("menu_facbookscores");
        ingame_scoresTransform = GameObject.Find("ingame_facbookscores");
        ingame_ConnectButton = GameObject.Find("ingame_ConnectButton");
        ingame_InviteButton = GameObject.Find("ingame_InviteButton");
        ingame_DefyButton = GameObject.Find("ingame_DefyButton");
        ingame_bgDown = GameObject.Find("ingame_bgDown");
        ingame_brag = GameObject.Find("inGameBrag");
        askForPermissionsScore = GameObject.Find("askForPermissionsScore");
        defyUI = GameObject.Find("defyUI");
        menu_InviteButton = GameObject.Find("menu_InviteButton");
        menu_loadingList = GameObject.Find("menu_loadingList");
        ingame_loadingList = GameObject.Find("ingame_loadingList");
        defyUINoFriends = GameObject.Find("defyUINoFriends");
        defyUIdefyButton = GameObject.Find("defyUIdefyButton");
        ingame_bragScore = GameObject.Find("inGameBrag_score").GetComponent<UILabel>();
        panelFB = GameObject.Find("PanelFB");


        // showScreenFacebookCo checks this flag and calls assign itself when it is still false.
        assigned = true;
    }

    /// <summary>
    /// Sets the player photo in both panels and also in the HUD unless the HUD is showing offline
    /// scores.
    /// </summary>
    public void updatePhotoPlayer(Texture photo)
    {
        ingame_playerPhoto.mainTexture = photo;
        menu_playerPhoto.mainTexture = photo;
        if (HudManager.instance != null && !HudManager.instance.scoresAreOffLines)
        {
            HudManager.instance.updatePlayerPhoto(photo);
        }
    }

    public void updateNamePlayer(String name)
    {
        menu_playerName.text = name;
        ingame_playerName.text = name;
    }

    /// <summary>
    /// With no login it shows the connect popup. When logged in and a list was already received, it
    /// rebuilds the rows from scoresFB, fills the header and shows either the invite popup or the
    /// list. Logged in without a list, nothing changes here and facebook_Action_ScoreListLoaded
    /// later shows it.
    /// </summary>
    public void init()
    {
        
        Debug.Log("listscores init start");
        if (!FB.IsLoggedIn)
        {
            showScreenFacebook(GlobalEnums.FacebookScreen.menu_popUpConnect);
        }
        if (FB.IsLoggedIn && listLoaded)
        {
            createList(scoresFB);
            if (!DrarevioFaceBook.instance.userName.Equals(string.Empty))
                menu_playerName.text = DrarevioFaceBook.instance.userName;
            if (DrarevioFaceBook.instance.userPhoto != null) menu_playerPhoto.mainTexture = DrarevioFaceBook.instance.userPhoto;
            // The header shows the local high score, which facebook_Action_PlayerGotScore raises
            // whenever the Facebook score is higher.
            menu_playerScore.text = ELLEDEX.Managers.TextManager.GetText("res_score") + " : " +
                                    VarsManager.Instance.getHighScore();

            // createList above always ends with listLoaded true, so noFriends alone decides here.
            if (noFriends && listLoaded)
            {
                showScreenFacebook(GlobalEnums.FacebookScreen.menu_popUpInvite);
            }
            else
            {
                showScreenFacebook(GlobalEnums.FacebookScreen.menu_ScoreList);
            }
        }

        Debug.Log("listscores init end");
    }

    /// <summary>
    /// Each entry must be a dictionary holding a "user" dictionary with "id" and "name"; the score
    /// comes from DrarevioFaceBook.getScoreFromEntry. Old rows are cleared first, so calling it
    /// again replaces the list.
    /// </summary>
    public void createList(List<Object> list)
    {
        int numberOfFriends = list.Count;
        Debug.Log("numberOfFriends=" + list.Count);

        deleteList();

        // Zero or one entry ends here as no friends: in the menu the invite popup replaces the
        // list.
        if (numberOfFriends <= 1 && VarsManager.Instance.inMenu)
        {
            listIsLoaded(true);
            noFriends = true;
            showScreenFacebook(GlobalEnums.FacebookScreen.menu_popUpInvite);
            return;
        }

        // In game, the no-friends panel is switched on only when the defy list is the current
        // screen; otherwise noFriends is read when that screen opens.
        if (numberOfFriends <= 1 && !VarsManager.Instance.inMenu)
        {
            noFriends = true;
            listIsLoaded(true);
            if (actualFacebookScreen == GlobalEnums.FacebookScreen.ingame_defyList) showNoFriends(true);
            return;
        }

        // At least two entries: shows the defy button, hides the no-friends panel and clears
        // noFriends.
        showNoFriends(false);

        // Grids and scroll views are laid out while empty before the loop, and once more after it
        // so the new rows get placed.
        menu_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
        menu_gridFacebook.GetComponent<UIGrid>().Reposition();
        menu_scrollView.ResetPosition();

        menu_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
        menu_gridFacebook.GetComponent<UIGrid>().Reposition();
        menu_scrollView.ResetPosition();

        ingame_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
        ingame_gridFacebook.GetComponent<UIGrid>().Reposition();
        ingame_scrollView.ResetPosition();

        ingame_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
        ingame_gridFacebook.GetComponent<UIGrid>().Reposition();
        ingame_scrollView.ResetPosition();

        // foreach casts each element, so an entry of another type throws InvalidCastException, and
        // a missing key throws KeyNotFoundException.
        foreach (Dictionary<string, Object> entry in list)
        {
            var user = (Dictionary<string, Object>) entry["user"];

            string userId = (string) user["id"];
            string name = (string) user["name"];
            Debug.Log("creating score=" + name);

            //Si el tio es yo,no le creo su score
            if (userId.Equals(FB.UserId))
            {
                continue;
            }

            int score = DrarevioFaceBook.getScoreFromEntry(entry);

            // Each friend gets two rows with the same data, one per grid.
            GameObject menuObject = ELLEDEX.Utils.Spawner.Instantiate(menu_scorePrefab);
            GameObject ingameObject = ELLEDEX.Utils.Spawner.Instantiate(ingame_scorePrefab);

            // Setting parent keeps the world transform, so scale and position are reset to local
            // defaults; the grid places the row at the next Reposition.
            menuObject.transform.parent = menu_gridFacebook;
            menuObject.transform.localScale = new Vector3(1, 1, 1);
            menuObject.transform.localPosition = Vector3.zero;

            Score menuRow = menuObject.GetComponent<Score>();
            menuRow.userId = userId;
            menuRow.score.text = ELLEDEX.Managers.TextManager.GetText("res_score") + " : " + score;
            menuRow.playerName.text = name;

            ingameObject.transform.parent = ingame_gridFacebook;
            ingameObject.transform.localScale = new Vector3(1, 1, 1);
            ingameObject.transform.localPosition = Vector3.zero;

            Score ingameRow = ingameObject.GetComponent<Score>();
            ingameRow.userId = userId;
            ingameRow.score.text = ELLEDEX.Managers.TextManager.GetText("res_score") + " : " + score;
            ingameRow.playerName.text = name;
            // Only in-game rows get this flag, so only they react to clicks and show checkboxes.
            ingameRow.ingame = true;

            // Only a photo already cached is applied; otherwise updatePhoto sets it when
            // facebook_GotAnOpponentPhoto fires for this id.
            if (DrarevioFaceBook.getPhoto(userId) != null)
            {
                menuRow.photo.mainTexture = DrarevioFaceBook.getPhoto(userId);
                ingameRow.photo.mainTexture = DrarevioFaceBook.getPhoto(userId);
            }

            scores.Add(menuRow);
            scores2.Add(ingameRow);
        }


        // Reposition arranges the rows now parented under each grid, and ResetPosition scrolls
        // each view back to its start.
        menu_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
        menu_gridFacebook.GetComponent<UIGrid>().Reposition();
        menu_scrollView.ResetPosition();

        ingame_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
        ingame_gridFacebook.GetComponent<UIGrid>().Reposition();
        ingame_scrollView.ResetPosition();
        listIsLoaded(true);
        // Checkboxes are visible only when the list is built outside the menu.
        putChecksTable(!VarsManager.Instance.inMenu);
    }

    /// <summary>
    /// Stores the flag for later screen switches, but changes widgets only when the current screen
    /// is the menu list or the defy list; on any other screen the flag alone is stored. Each
    /// reference is null-checked before use.
    /// </summary>
    public void listIsLoaded(bool loaded)
    {
        listLoaded = loaded;

        if (actualFacebookScreen == GlobalEnums.FacebookScreen.menu_ScoreList)
        {
            if (menu_gridFacebook != null) menu_gridFacebook.gameObject.SetActive(loaded);
            if (menu_scoresTransform != null) menu_scoresTransform.SetActive(loaded);

            if (menu_gridFacebook != null) menu_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
            if (menu_gridFacebook != null) menu_gridFacebook.GetComponent<UIGrid>().Reposition();
            if (menu_scrollView != null) menu_scrollView.ResetPosition();

            // The loading indicator is always the inverse of loaded.
            if (menu_loadingList != null) menu_loadingList.SetActive(!loaded);
        }
        else if (actualFacebookScreen == GlobalEnums.FacebookScreen.ingame_defyList)
        {
            if (ingame_gridFacebook != null) ingame_gridFacebook.gameObject.SetActive(loaded);
            if (ingame_scoresTransform != null) ingame_scoresTransform.SetActive(loaded);

            if (ingame_gridFacebook != null) ingame_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
            if (ingame_gridFacebook != null) ingame_gridFacebook.GetComponent<UIGrid>().Reposition();
            if (ingame_scrollView != null) ingame_scrollView.ResetPosition();

            if (ingame_loadingList != null) ingame_loadingList.SetActive(!loaded);
        }
    }


    public void fakeScores()
    {
    }

    /// <summary>
    /// The parameter shadows the field, so the field is written through this; exactly one of the
    /// no-friends panel and the defy button ends up active.
    /// </summary>
    public void showNoFriends(bool noFriends)
    {
        defyUINoFriends.SetActive(noFriends);
        defyUIdefyButton.SetActive(!noFriends);
        this.noFriends = noFriends;
    }

    /// <summary>
    /// Only scores2 is walked, and those rows are the ones with ingame set, so displayCheckBox has
    /// an effect on each.
    /// </summary>
    public void putChecksTable(bool put)
    {
        foreach (Score s in scores2)
        {
            s.displayCheckBox(put);
        }
    }

    /// <summary>
    /// Walks backwards so each removal leaves the unvisited lower indices in place.
    /// friendsBeatenToDefy is left as it is, and the loading indicator shows until the next
    /// createList.
    /// </summary>
    public void deleteList()
    {
        for (int i = scores.Count - 1; i >= 0; i--)
        {
            ELLEDEX.Utils.Spawner.Destroy(scores[i].gameObject);
            scores.Remove(scores[i]);
        }

        for (int i = scores2.Count - 1; i >= 0; i--)
        {
            ELLEDEX.Utils.Spawner.Destroy(scores2[i].gameObject);
            scores2.Remove(scores2[i]);
        }

        listIsLoaded(false);
    }


    /// <summary>
    /// Every row with a matching id in either list gets the photo; the HUD gets it too unless it
    /// shows offline scores.
    /// </summary>
    public void updatePhoto(string userId, Texture photo)
    {
        foreach (Score s in scores)
        {
            if (s.userId.Equals(userId))
            {
                s.photo.mainTexture = photo;
            }
        }
        foreach (Score s in scores2)
        {
            if (s.userId.Equals(userId))
            {
                s.photo.mainTexture = photo;
            }
        }

        if (HudManager.instance != null && !HudManager.instance.scoresAreOffLines)
        {
            HudManager.instance.updatePhoto(userId, photo);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Logged in shows the invite and defy buttons; logged out shows the connect button.
    /// </summary>
    public void gameOver()
    {
        if (FB.IsLoggedIn)
        {
            showScreenFacebook(GlobalEnums.FacebookScreen.ingame_gameOver);
        }
        else
        {
            showScreenFacebook(GlobalEnums.FacebookScreen.ingame_Connect);
        }
    }

    /// <summary>
    /// Shows the local high score on the brag panel; does nothing when logged out.
    /// </summary>
    public void showBragScore()
    {
        if (!FB.IsLoggedIn)
        {
            return;
        }
        ingame_bragScore.text = string.Empty + VarsManager.Instance.getHighScore();
        showScreenFacebook(GlobalEnums.FacebookScreen.ingame_brag);
    }

    /// <summary>
    /// Its body only runs when started as a coroutine or iterated, since it is an iterator method.
    /// </summary>
    public IEnumerator showAskPermissionsScore()
    {
        if (!FB.IsLoggedIn)
        {
            yield break;
        }
        showScreenFacebook(GlobalEnums.FacebookScreen.askForPermissionsScore);
    }

    /// <summary>
    /// Stopping by name stops any switch still running, such as one inside its 0.21 s wait, so only
    /// the latest request finishes.
    /// </summary>
    public void showScreenFacebook(GlobalEnums.FacebookScreen screen)
    {
        StopCoroutine("showScreenFacebookCo");
        StartCoroutine("showScreenFacebookCo", screen);
    }

    /// <summary>
    /// bragAfter is stored even when permission must be asked first. A missing PlayerPrefs key
    /// reads as 0 and leads to the permission screen.
    /// </summary>
    public void TryPostHighScore(bool bragAfter)
    {
        this.bragAfter = bragAfter;
        bool havePublishPermission = PlayerPrefs.GetInt("FACEBOOK_permission_publish_actions") == 1;
        if (havePublishPermission)
        {
            DrarevioFaceBook.instance.postHighScore(VarsManager.Instance.getHighScore(),
                () => { }, () => { });
            // The brag screen opens right after postHighScore returns, without waiting for either
            // callback.
            if (bragAfter)
                DrarevioFacebookListScores.instance.showBragScore();
        }
        else
            showScreenFacebook(GlobalEnums.FacebookScreen.askForPermissionsScore);
    }

    /// <summary>
    /// The previous screen is saved before switching.
    /// </summary>
    public IEnumerator showScreenFacebookCo(GlobalEnums.FacebookScreen screen)
    {
        //Hemos llegado sin haber hecho el assign...#!%@
        lastFacebookScreen = actualFacebookScreen;
        // The screen is recorded before the root check below, so it names the requested screen
        // even when nothing gets shown.
        actualFacebookScreen = screen;
        if (!assigned)
        {
            assign();
        }

        // Nothing turns off the camera and UICamera on the first child of UIListFacebook, so the
        // panel is neither drawn nor receives input, then hides every widget.
        if (screen == GlobalEnums.FacebookScreen.Nothing)
        {
            UIListFacebook.transform.GetChild(0).camera.enabled = false;
            UIListFacebook.transform.GetChild(0).GetComponent<UICamera>().enabled = false;

            ingame_InviteButton.SetActive(false);
            ingame_DefyButton.SetActive(false);
            ingame_ConnectButton.SetActive(false);
            ingame_bgDown.SetActive(false);
            ingame_brag.SetActive(false);
            askForPermissionsScore.SetActive(false);
            menu_gridFacebook.gameObject.SetActive(false);
            popUpConnect.SetActive(false);
            popUpInviteFriends.SetActive(false);
            defyUI.SetActive(false);
            menu_scoresTransform.SetActive(false);
            ingame_scoresTransform.SetActive(false);
            menu_InviteButton.SetActive(false);
            menu_loadingList.SetActive(false);
            ingame_loadingList.SetActive(false);
            defyUINoFriends.SetActive(false);
            menu_scrollView.gameObject.SetActive(false);
            ingame_scrollView.gameObject.SetActive(false);

            yield break;
        }


        // For any other screen input is turned back on and every widget is hidden, so each case
        // below turns on only its own widgets.
        UIListFacebook.transform.GetChild(0).camera.enabled = true;
        UIListFacebook.transform.GetChild(0).GetComponent<UICamera>().enabled = true;
        ingame_InviteButton.SetActive(false);
        ingame_DefyButton.SetActive(false);
        ingame_ConnectButton.SetActive(false);
        menu_gridFacebook.gameObject.SetActive(false);
        popUpConnect.SetActive(false);
        popUpInviteFriends.SetActive(false);
        menu_scoresTransform.SetActive(false);
        ingame_scoresTransform.SetActive(false);
        ingame_bgDown.SetActive(false);
        ingame_brag.SetActive(false);
        askForPermissionsScore.SetActive(false);
        defyUI.SetActive(false);
        menu_InviteButton.SetActive(false);
        menu_loadingList.SetActive(false);
        ingame_loadingList.SetActive(false);
        defyUINoFriends.SetActive(false);
        menu_scrollView.gameObject.SetActive(false);
        ingame_scrollView.gameObject.SetActive(false);

        // In the menu, widgets show only on the ListFacebook home root; in game, only on the
        // GameOver root. Otherwise everything stays hidden with the camera on.
        if (VarsManager.Instance.inMenu)
        {
            if (GlobalManager.Instance.currentHomeRoot != GlobalEnums.enumHomeRoot.ListFacebook)
            {
                yield break;
            }
        }
        else
        {
            if (GlobalManager.Instance.currentGameRoot != GlobalEnums.enumGameRoot.GameOver)
            {
                yield break;
            }
        }


        switch (screen)
        {
            case GlobalEnums.FacebookScreen.menu_popUpConnect:
                UIHomeManager.playTweens(UIListFacebook, true);
                popUpConnect.SetActive(true);
                break;
            case GlobalEnums.FacebookScreen.menu_popUpInvite:
                UIHomeManager.playTweens(UIListFacebook, true);
                popUpInviteFriends.SetActive(true);
                break;
            case GlobalEnums.FacebookScreen.menu_ScoreList:
                UIHomeManager.playTweens(UIListFacebook, true);
                menu_scoresTransform.SetActive(true);
                menu_scrollView.gameObject.SetActive(true);
                menu_gridFacebook.gameObject.SetActive(true);
                menu_InviteButton.SetActive(true);
                putChecksTable(false);

                menu_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
                menu_gridFacebook.GetComponent<UIGrid>().Reposition();
                menu_scrollView.ResetPosition();
                UIHomeManager.playTweens(menu_scrollView.gameObject, true);
                // These three lines override the activations above: with listLoaded false, for
                // example, the loading indicator shows while the grid and scores stay hidden.
                menu_loadingList.SetActive(!listLoaded);
                menu_gridFacebook.gameObject.SetActive(listLoaded);
                menu_scoresTransform.SetActive(listLoaded);

                break;
            case GlobalEnums.FacebookScreen.ingame_Connect:
                // Both in-game result screens make the game-over root active and tween it in.
                NGUITools.SetActive(UIGameManager.Instance.UIRootGameOver.gameObject, true);
                UIHomeManager.playTweens(UIListFacebook, true);
                UIHomeManager.playTweens(UIGameManager.Instance.UIRootGameOver.gameObject, true, false);
                ingame_ConnectButton.SetActive(true);
                ingame_bgDown.SetActive(true);
                break;
            case GlobalEnums.FacebookScreen.ingame_gameOver:
                NGUITools.SetActive(UIGameManager.Instance.UIRootGameOver.gameObject.gameObject, true);
                UIHomeManager.playTweens(UIListFacebook, true);
                UIHomeManager.playTweens(UIGameManager.Instance.UIRootGameOver.gameObject, true, false);
                ingame_InviteButton.SetActive(true);
                ingame_DefyButton.SetActive(true);
                ingame_bgDown.SetActive(true);
                break;
            case GlobalEnums.FacebookScreen.ingame_brag:
                UIHomeManager.playTweens(UIListFacebook, true);
                // The game-over root is tweened out and deactivated after 0.21 s; a new switch
                // within that time stops the coroutine and leaves it active.
                UIHomeManager.playTweens(UIGameManager.Instance.UIRootGameOver.gameObject, false, false);
                ingame_brag.SetActive(true);
                yield return new WaitForSeconds(0.21f);
                NGUITools.SetActive(UIGameManager.Instance.UIRootGameOver.gameObject.gameObject, false);
                break;
            case GlobalEnums.FacebookScreen.askForPermissionsScore:
                UIHomeManager.playTweens(UIListFacebook, true);
                UIHomeManager.playTweens(UIGameManager.Instance.UIRootGameOver.gameObject, false, false);
                askForPermissionsScore.SetActive(true);
                yield return new WaitForSeconds(0.21f);
                NGUITools.SetActive(UIGameManager.Instance.UIRootGameOver.gameObject.gameObject, false);
                break;
            case GlobalEnums.FacebookScreen.ingame_defyList:
                UIHomeManager.playTweens(UIListFacebook, true);
                ingame_loadingList.SetActive(!listLoaded);
                ingame_scrollView.gameObject.SetActive(true);
                defyUI.SetActive(true);
                ingame_gridFacebook.gameObject.SetActive(true);
                ingame_scoresTransform.SetActive(true);
                // The defy button and the no-friends panel follow noFriends, so only one of them
                // shows.
                putChecksTable(true);
                defyUIdefyButton.SetActive(!noFriends);

                ingame_gridFacebook.GetComponent<UIGrid>().repositionNow = true;
                ingame_gridFacebook.GetComponent<UIGrid>().Reposition();
                ingame_scrollView.ResetPosition();
                defyUINoFriends.SetActive(noFriends);
                UIHomeManager.playTweens(ingame_scrollView.gameObject, true);
                UIHomeManager.playTweens(UIGameManager.Instance.UIRootGameOver.gameObject, false, false);
                yield return new WaitForSeconds(0.21f);
                NGUITools.SetActive(UIGameManager.Instance.UIRootGameOver.gameObject.gameObject, false);
                break;
        }
    }

    /// <summary>
    /// Clears every check of the game-over rows first. Calling put(false) also removes that id from
    /// friendsBeatenToDefy, so the loop below reads a copy of the ids taken before.
    /// </summary>
    public void checkFriendsToDefy()
    {
        List<String> ids = new List<String>(friendsBeatenToDefy);
        foreach (Score s in scores2)
        {
            s.put(false);
        }
        foreach (String id in ids)
        {
            // Only the first row with the id is ticked. An id that matches no row stays in
            // friendsBeatenToDefy untouched, since neither put call reaches it.
            foreach (Score s in scores2)
            {
                if (s.userId == id)
                {
                    s.put(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Adding skips an id already present; removing an id that is not there changes nothing.
    /// </summary>
    public void removeOrAddFriendToDefy(string userId, bool add)
    {
        if (add)
        {
            if (!friendsBeatenToDefy.Contains(userId))
            {
                friendsBeatenToDefy.Add(userId);
            }
        }
        else
        {
            friendsBeatenToDefy.Remove(userId);
        }
    }

    public void debug_showListFriendsToDefy()
    {
        Debug.Log("todefystart");
        foreach (string s in friendsBeatenToDefy)
        {
            Debug.Log(s);
        }

        Debug.Log("todefyend");
    }

    /// <summary>
    /// In the menu it shows the list only on the ListFacebook root; in game it moves to the
    /// game-over screen only from the connect screen on the GameOver root.
    /// </summary>
    public void facebook_Action_connected()
    {
        if (VarsManager.Instance.inMenu)
        {
            if (GlobalManager.Instance.currentHomeRoot == GlobalEnums.enumHomeRoot.ListFacebook)
            {
                instance.showScreenFacebook(GlobalEnums.FacebookScreen.menu_ScoreList);
            }
        }
        else
        {
            if (GlobalManager.Instance.currentGameRoot == GlobalEnums.enumGameRoot.GameOver)
            {
                if (instance.actualFacebookScreen == GlobalEnums.FacebookScreen.ingame_Connect)
                {
                    instance.showScreenFacebook(GlobalEnums.FacebookScreen.ingame_gameOver);
                }
            }
        }
    }

    /// <summary>
    /// Example: a Facebook score of 120 with a local 90 sets the local high score to 120. With
    /// Facebook 50 and local 90 the local score stays 90, but both labels show 50.
    /// </summary>
    public void facebook_Action_PlayerGotScore(int score)
    {
        facebookHighScore = score;
        Debug.Log("facebookHighScore="+facebookHighScore);	
        if (facebookHighScore > VarsManager.Instance.getHighScore())
        {
            VarsManager.Instance.setHighScore(facebookHighScore);
        }
        

        instance.menu_playerScore.text = ELLEDEX.Managers.TextManager.GetText("res_score") + " : " + facebookHighScore;
        instance.ingame_playerScore.text = ELLEDEX.Managers.TextManager.GetText("res_score") + " : " + facebookHighScore;
    }

    public void facebook_Action_ScoreListLoaded(List<object> list)
    {
        // Stored so init can rebuild the rows later without a new event.
        scoresFB = list;
        instance.createList(list);
        // The list is shown only when the menu is on the ListFacebook root and no other Facebook
        // screen is up. In the menu on any other root, only the rows are rebuilt.
        if (VarsManager.Instance.inMenu && GlobalManager.Instance.currentHomeRoot == GlobalEnums.enumHomeRoot.ListFacebook)
        {
            if (instance.actualFacebookScreen == GlobalEnums.FacebookScreen.Nothing ||
                instance.actualFacebookScreen == GlobalEnums.FacebookScreen.menu_ScoreList)
            {
                instance.showScreenFacebook(GlobalEnums.FacebookScreen.menu_ScoreList);
            }
        }
        else
        {
            // In game, the HUD is told to load its own score lines.
            if (!VarsManager.Instance.inMenu && HudManager.instance != null)
            {
                HudManager.instance.loadScoreLines(true);
            }
        }
    }

    /// <summary>
    /// Returns to game over only while the brag screen is shown.
    /// </summary>
    public void facebook_Action_AfterBrag()
    {
        if (instance.actualFacebookScreen == GlobalEnums.FacebookScreen.ingame_brag)
        {
            instance.showScreenFacebook(GlobalEnums.FacebookScreen.ingame_gameOver);
        }
    }

    /// <summary>
    /// Always returns to the game-over screen, whatever screen is current.
    /// </summary>
    public void facebook_Action_AfterDefy()
    {
        instance.showScreenFacebook(GlobalEnums.FacebookScreen.ingame_gameOver);
    }

    /// <summary>
    /// Only the menu indicator reflects the login state; in game nothing changes.
    /// </summary>
    public void facebook_Action_WeAreLoggedIn()
    {
        if (VarsManager.Instance.inMenu)
            ManagerMenus.Instance.facebookOn.SetActive(true);
    }

    public void facebook_Action_WeAreLoggedOut()
    {
        if (VarsManager.Instance.inMenu)
            ManagerMenus.Instance.facebookOn.SetActive(false);
    }
}
