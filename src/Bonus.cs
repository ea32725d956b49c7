using UnityEngine;

/// <summary>
/// The bonus wheel on car select: a spin takes 2 s and wins one of a few coin prizes.
/// </summary>
public class Bonus : MonoBehaviour
{
    public bool IsOK = true;
    int[] prizes = { 100, 200, 500, 1000, 2000 };

    public void StartBonusGame()
    {
        IsOK = false;
        Invoke("EndBonusGame", 2f);
    }

    void EndBonusGame()
    {
        int prize = prizes[Random.Range(0, prizes.Length)];
        PlayerManager.Instance.AddCoins(prize);
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("+" + prize + " Coins");
        IsOK = true;
    }
}
