using UnityEngine;

public class Ace_IngameUiControl : MonoBehaviour
{
    public static bool canShowVideo;
    public static bool isGameEnd;

    /// <summary>
    /// Brings the player back, so the game no longer ends.
    /// </summary>
    public void OnRespwan()
    {
        isGameEnd = false;
    }
}
