/*
 * Health starts at 100; Damage and Health subtract from it, and reaching 0 or less calls LoseGame.
 */
using UnityEngine;

public class Win_Lose_Condition
	: ALRORIOSingleton<Win_Lose_Condition>
{
	public int health = 100;
	public int damage;

	public void Health(int amount)
	{
		health -= amount;
		
		if(health <= 0)
			LoseGame();
	}

	public void Damage(int amount)
	{
		Health(amount);
	}
	
	public void LoseGame()
	{
		Debug.LogError("Lost Game");
	}
}
