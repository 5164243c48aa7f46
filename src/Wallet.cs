/*
 * Holds the in-mission coin balance as a singleton, and every balance change goes through the
 * private coins setter, which refreshes the UIManager coin label. Withdraw checks the balance
 * first; Deposit refuses negative amounts. Each successful operation then raises its event with
 * the amount and the new balance.
 */
using UnityEngine;

public class Wallet : DisposableSingleton<Wallet>  {

	#region Coins

	int _coins;

	public int coins
	{
		get { return _coins; }
		private set
		{
			if (value < 0)
			{
				Log.Error("{0}: Attempt to set negative ammount of coins", typeof(Wallet));
			}

			_coins = value;
			DisposableSingleton<UIManager>.instance.ChangeCoinsString();
		}
	}

	public bool HasEnoughCoins(int ammount)
	{
		if (coins >= ammount)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	#endregion

	#region Delegates

	public delegate void OnDepositToWalletHandler(int amountToDeposit, int finalAmount);
	public event OnDepositToWalletHandler onDepositToWallet;

	public delegate void OnWithdrawFromWalletHandler(int amountToWithdraw, int finalAmount);
	public event OnWithdrawFromWalletHandler onWithdrawFromWallet;

	#endregion

	#region Operations

	/// <summary>
	/// The amount is added to the report's creditsUsed before the balance drops, and listeners
	/// receive the balance after the withdrawal.
	/// </summary>
	public bool Withdraw(int ammount)
	{
		if (!HasEnoughCoins(ammount)){
			Log.Error("Player have not enough coins ({0})", ammount);
			return false;
		}

		DisposableSingleton<MiniGameManager>.instance.reportGatherer.creditsUsed += ammount;
		coins -= ammount;
		if(onWithdrawFromWallet != null)
			onWithdrawFromWallet(ammount, coins);

		return true;
	}

	public bool Deposit(int ammount)
	{
		if (ammount < 0)
		{
			Log.Error("{0}: Attempt to deposit negative ammount of coins", typeof(Wallet));
			return false;
		}

		coins += ammount;
		if(onDepositToWallet != null)
			onDepositToWallet(ammount, coins);

		return true;
	}

	#endregion
}
