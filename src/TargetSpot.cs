/// <summary>
/// The parking spot. Its GameObject is named "TargetSpot[S]", which LookAtTargetSpot finds.
/// </summary>
public class TargetSpot : ALRORIOSingleton<TargetSpot>
{
}
