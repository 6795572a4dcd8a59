using UnityEngine;

/// <summary>
/// Keeps the first copy alive across scene loads and destroys any later duplicate.
/// </summary>
public class UIListFacebookDontDestroy : MonoBehaviour
{
    static UIListFacebookDontDestroy _instance;

    public static UIListFacebookDontDestroy instance
    {
        get { return _instance; }
    }

    // Use this for initialization
    void Start()
    {
        // This check runs in Start, not Awake, so both copies exist for a frame before the
        // duplicate is destroyed.
        if (_instance != null && _instance != this)
        {
            //se destruye a si mismo por que hay otro
            Destroy(this);
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
