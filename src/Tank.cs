/// <summary>
/// On the car; GameManager enables and disables it with the player.
/// </summary>
public class Tank : ALRORIOSingleton<Tank>
{
}
