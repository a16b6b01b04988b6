/// <summary>
/// A power-up: PowerUpCollider fires it on a hit, PowerUpManager force-stops it.
/// </summary>
public interface IPowerUp
{
    void OnHit();
    void ForceStop();
}
