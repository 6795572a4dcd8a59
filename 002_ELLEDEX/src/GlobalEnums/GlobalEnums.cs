/*
 * Declares game-wide enums: achievement identifiers, crate positions, Facebook screens and
 * buttons, surface types, collectible objects, and the buttons and root screens of the home, menu
 * and in-game UI.
 */
using UnityEngine;

/// <summary>
/// No member has an explicit value, so each equals its position starting at 0
/// (Check_the_Drarevio_Mobile_Facebook_page is 0, Reach_1000_meters is 3); inserting or reordering
/// entries changes every later value.
/// </summary>
public enum ACH
{
    Check_the_Drarevio_Mobile_Facebook_page,
    Share_the_Game_with_your_friends,
    Check_out_our_other_Games,
    /// <summary>
    /// The distance achievements run in ascending thresholds of 1000, 2000, 5000 and 9000 meters,
    /// taking the values 3 to 6.
    /// </summary>
    Reach_1000_meters,
    Reach_2000_meters,
    Reach_5000_meters,
    Reach_9000_meters,
    Earn_50_coins_in_a_row,
    Earn_100_coins_in_a_row,
    Earn_250_coins_in_a_row,
    Catch_another_Bubble,
    Have_3_Bubbles_at_the_same_time,
    Have_6_Bubbles_at_the_same_time,
    Have_10_Bubbles_at_the_same_time,
    Lose_one_of_your_following_Bubbles,
    Having_lost_50_following_Bubbles,
    Having_lost_500_following_Bubbles,
    Collect_10_Bubbles_in_one_game,
    Collect_500_others_Bubbles,
    Pick_a_speed_bonus,
    Pick_3_speed_bonuses_in_one_game,
    Pick_7_speed_bonuses_in_one_game,
    Pick_a_Bomb_bonus,
    Pick_3_Bomb_bonuses_in_one_game,
    Pick_7_Bomb_bonuses_in_one_game,
    Pick_a_Timer_bonnus,
    Pick_3_Timer_bonuses_in_one_game,
    Pick_7_Timer_bonuses_in_one_game,
    Use_a_continue,
    Use_3_continues_in_a_single_game,
    Use_5_continues_in_a_single_game,
    Die_because_of_a_Red_square,
    Use_the_Boost_button,
    Use_the_Boost_button_3_times_in_a_game,
    Use_the_Boost_button_7_times_in_a_game,
    Pick_a_Magnet_bonus,
    Pick_3_Magnet_bonuses_in_a_game,
    /// <summary>
    /// This is the last member, with value 37, so the enum has 38 members.
    /// </summary>
    Pick_7_Magnet_bonuses_in_a_game,
}
 
namespace GlobalEnums
{
    /// <summary>
    /// Values run from 0 to 3: plain left and right, then the hole variants.
    /// </summary>
    public enum CratePos
    {
    LEFT = 0,
    RIGHT = 1,
    HOLELEFT = 2,
    HOLERIGHT = 3
    }
 
    /// <summary>
    /// Values are implicit, from 0 to 8; Nothing sits in the middle at 5, so it is not the default,
    /// which is menu_popUpConnect (0).
    /// </summary>
    public enum FacebookScreen
    {
        menu_popUpConnect,
        menu_popUpInvite,
        menu_ScoreList,
        ingame_Connect,
        ingame_gameOver,
        Nothing,
        ingame_brag,
        ingame_defyList,
        askForPermissionsScore
    }
    
    /// <summary>
    /// Explicit values run from 0 to 4 with Normale as 0, so an unset field of this type reads as
    /// Normale.
    /// </summary>
    public enum Mat
    {
        Normale = 0,
        Gluante = 1,
        Glace = 2,
        Air = 3,
        Empty = 4
    }
    
    
    /// <summary>
    /// Coin is 0, so it is the default for an unassigned field; values are contiguous up to Clone
    /// at 6.
    /// </summary>
    public enum Obj
    {
        Coin = 0,
        SuperMan = 1,
        Magnet = 2,
        SpeedUp = 3,
        Ennemy = 4,
        Timer = 5,
        Clone = 6
    }
    
    /// <summary>
    /// None is 0 here and in the other button and root enums, so a zero-initialized field means no
    /// button.
    /// </summary>
    public enum enumButtonFacebook
    {
        None = 0,
        FaceBookLogin = 1,
        FaceBookBrag = 2,
        FaceBookDontBrag = 3,
        FaceBookInvite = 4,
        FaceBookSendScore = 5,
        FaceBookAction = 6,
        facebookLogOut = 7,
        facebookDefy = 8,
		facebookPostDefy = 9,
        facebookPermissionsScoreYes = 10,
        facebookPermissionsScoreNo = 11
    }
    
    public enum enumButtonGame
    {
        None = 0,
        Pause = 1,
        Resume = 2,
        Retry = 3,
        inputGyro = 4,
        InputTouch = 5,
        Menu = 6,
        GameCenter = 7,
        Achievements = 8,
        continueSuperMan = 9,
        paidContinue = 10,
        back = 11,
		pauseTuto = 12
    }
    
    /// <summary>
    /// Values run without gaps from None (0) to ShowIOSAchLead (43).
    /// </summary>
    public enum enumButtonHome
    {
        None = 0,
        Play = 1,
        MoreGames = 2,
        QuitYes = 3,
        QuitNo = 4,
        Back = 5,
        News = 6,
        ClickLevel = 7,
        ClickShopNext = 8,
        ClickCharacterNext = 9,
        ClickConsumablesNext = 10,
        Settings = 11,
        Shop = 12,
        Facebook = 13,
        Share = 14,
        GameService = 15,
        LevelLeft = 16,
        LevelRight = 17,
        JumpPlay = 18,
        ShopRight = 19,
        ShopLeft = 20,
        BuyDrarevio = 21,
        BuyInApp = 22,
        CharacterRight = 23,
        CharacterLeft = 24,
        SettingsChangelog = 25,
        SettingsMusic = 26,
        SettingsSound = 27,
        SettingsCredits = 28,
        SettingsPrivacyPolicy = 29,
        SettingsRestorePurchase = 30,
        SettingsAbout = 31,
        CloseAbout = 32,
        CloseCredits = 33,
        CloseChangelog = 34,
        CloseDialogShop = 35,
        ShopCara = 36,
        OtherGames = 37,
        CloseDialogGameService = 38,
        ConnectGameService = 39,
        ShowAchievements = 40,
        ShowLeaderboards = 41,
        LoadDebugLevel = 42,
        ShowIOSAchLead = 43
    }
    
    /// <summary>
    /// Names shared with enumButtonFacebook and enumButtonHome carry different numbers here
    /// (FaceBookLogin is 16 here and 1 there), so values must not be cast between these enums.
    /// </summary>
    public enum enumButtonMenu
    {
        None = 0,
        Play = 1,
        MoreGames = 2,
        Facebook = 3,
        Share = 4,
        Settings = 5,
        GameCenter = 6,
        QuitYes = 7,
        QuitNo = 8,
        OtherGames = 9,
        Back = 10,
        changeMusic = 11,
        changeSound = 12,
        About = 13,
        News = 14,
        PrivacyPolicy = 15,
        FaceBookLogin = 16,
        FaceBookBrag = 17,
        FaceBookInvite = 18,
        FaceBookSendScore = 19,
        FaceBookAction = 20,
        launchGame = 21,
        facebookLogOut = 22,
        androidAchievements = 23,
        androidLeaderboards = 24,
        gameCenter = 25,
        GPGS = 26,
        ConnectGameService = 27,
        newsLetter = 28
    }
    
    public enum enumGameRoot
    {
        None = 0,
        Pause = 1,
        GameOver = 2
    }
    
    
    /// <summary>
    /// Root screens run from 0 to 11, with None as 0.
    /// </summary>
    public enum enumHomeRoot
    {
        None = 0,
        Home = 1,
        Quit = 2,
        LevelSelection = 3,
        Shop = 4,
        DialogShop = 5,
        CharacterSelection = 6,
        ConsumableSelection = 7,
        Settings = 8,
        About = 9,
        ListFacebook = 10,
        androidAchievementsLeaderboards = 11
    }
}
