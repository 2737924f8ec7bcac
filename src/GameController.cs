/*
 * Holds the game state; Awake points Static at the newest instance.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Static;
    public GameState currentGameState;

    void Awake()
    {
        Static = this;
    }
}
