//This class contains the names of the scenes and the levels to initialize the level vars

public class LevelController
    : ALRORIOSingleton<LevelController>
{
}
