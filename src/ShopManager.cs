/*
 * Shows the saved money value in its text, or 0 when none is saved.
 */
using TMPro;
using UnityEngine;

public class ShopManager : Singleton<ShopManager>
{
    public TextMeshProUGUI moneyText;

    public void UpdateMoney()
    {
        moneyText.text = PlayerPrefs.GetInt("money", 0).ToString();
    }
}
