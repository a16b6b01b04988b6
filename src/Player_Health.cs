/// <summary>
/// The player's health, out of 100; the HUD's health bar shows it.
/// </summary>
public class Player_Health : ALRORIOSingleton<Player_Health>
{
    public float MPlayerHealth = 100;

    public void ResetHealth()
    {
        MPlayerHealth = 100;
    }
}
