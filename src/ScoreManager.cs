using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    private static ScoreManager instance;

    public int gamecoins;

    public static ScoreManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // Set in Awake, as SoundManager does: each new instance replaces the previous one.
        instance = this;
    }
}
