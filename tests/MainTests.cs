using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

public class MainTests
{
    // Runs the built script in the game's stand-in, one typed line each, and returns what it printed.
    static string Run(params string[] lines)
    {
        var game = Process.Start(new ProcessStartInfo("mono", "ScriptHookVDotNet2.exe Main.dll")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
        });
        game.StandardInput.Write(string.Join("\n", lines));
        game.StandardInput.Close();
        var output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        // Trimming the final newline lets EndsWith match the last status line.
        return output.TrimEnd();
    }

    /// <summary>
    /// Counts the frames in which the menu was drawn, by how often its VERSION 1 text appears.
    /// </summary>
    static int Draws(string output) => Regex.Matches(output, "VERSION 1").Count;

    [Fact]
    public void LoadShowsSubtitle() =>
        Assert.StartsWith("Subtitle: PlayerStatManager ~g~loaded.~", Run());

    [Fact]
    public void F3TogglesMenuAndEscapeClosesIt()
    {
        var open = Run("F3");
        Assert.Contains("> Set Money\n  Set Health\n  Set Armor\nSets the money of the current character.", open);
        // Toggling four times draws only on the first and third frames.
        Assert.Equal(2, Draws(Run("F3", "F3", "F3", "F3")));
        Assert.Equal(1, Draws(Run("F3", "Escape")));
        // Back is handled inside the stub menu, which hides itself before printing, so that frame
        // adds no draw.
        Assert.Equal(2, Draws(Run("F3", "Back", "F3")));
    }

    [Fact]
    public void SetMoney()
    {
        // Return activates Set Money, and 5000 is then read as the next line by the text box
        // rather than taken as a key.
        var output = Run("F3", "Return", "5000");
        Assert.Contains("Notification: Set the money amount. 8 numbers max.", output);
        Assert.Equal(2, Draws(output));
        Assert.EndsWith("Money: 5000  Health: 200  Armor: 0", output);
    }

    [Fact]
    public void SetHealth() =>
        Assert.EndsWith("Health: 150  Armor: 0", Run("F3", "Down", "Return", "150"));

    [Fact]
    public void SetArmor() =>
        Assert.EndsWith("Armor: 50", Run("F3", "Down", "Down", "Return", "50"));

    [Theory]
    [InlineData("abc")]
    [InlineData("")]
    public void InvalidAmountKeepsValue(string amount)
    {
        var output = Run("F3", "Return", amount);
        Assert.Contains("Subtitle: Invalid amount!", output);
        Assert.Equal(2, Draws(output));
        Assert.EndsWith("Money: 0  Health: 200  Armor: 0", output);
    }
}
