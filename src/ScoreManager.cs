/*
 * Keeps the coin count; Instance returns whichever instance last ran Awake.
 */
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
        instance = this;
    }
}
