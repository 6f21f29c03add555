using System.Collections.Generic;

/// <summary>
/// Records the player's sales: the action and big-sale ids bought, and how many coin and gem packs.
/// </summary>
public class SalesManager
{
    private static readonly SalesManager instance = new SalesManager();

    public readonly List<string> boughtActions = new List<string>();
    public readonly List<string> boughtBigsales = new List<string>();
    public int coinPacksBought;
    public int gemPacksBought;

    public static SalesManager Instance
    {
        get
        {
            return instance;
        }
    }

    public void BuyAction(string id)
    {
        boughtActions.Add(id);
    }

    public void BuyBigsale(string id)
    {
        boughtBigsales.Add(id);
    }

    public void BuyCoins()
    {
        coinPacksBought++;
    }

    public void BuyGems()
    {
        gemPacksBought++;
    }
}
