/*
 * Coin count; Awake sets Static to the latest instance, and AddCoins adds.
 */
using UnityEngine;

public class TotalCoins : MonoBehaviour
{
    public static TotalCoins Static;
    public int coins;

    void Awake()
    {
        Static = this;
    }

    public void AddCoins(int amount)
    {
        coins += amount;
    }
}
