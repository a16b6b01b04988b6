using System;

/// <summary>
/// The start: a console host that does Unity's part for the game and no more. It builds the scene,
/// shows the main menu, then takes the player's typed commands, one a line, until quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        var console = new GameConsole(Console.Out);
        console.Execute("wait 1");
        console.Execute("show");
        string line;
        while ((line = Console.ReadLine()) != null && console.Execute(line))
        {
        }
    }
}
