/*
 * One friend row of the Facebook score list; only rows flagged ingame respond to checkbox display,
 * ticks and clicks.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public UILabel playerName;

    public UILabel score;

    public UITexture photo;

    public string userId;

    public UISprite thick;

    public UISprite thickbg;

    bool on;

    public bool ingame;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void displayCheckBox(bool on)
    {
        if (!ingame) return;
        thickbg.enabled = on;
    }

    public void put(bool on)
    {
        if (!ingame) return;
        this.on = on;
        thick.enabled = on;
        // Shows the tick and keeps friendsBeatenToDefy in step with it.
        DrarevioFacebookListScores.instance.removeOrAddFriendToDefy(userId, on);
    }

    public void OnClick()
    {
        if (!ingame) return;
        on = !on;
        put(on);
    }
}
