/*
 * Plays each scene through Host.Run the way a user types commands, and checks everything printed
 * against one regular expression. Job resets the static score, reloads the scene with Host.Start,
 * then runs the commands in order. Engine, Scenes and GameController keep their state in static
 * members, so the tests must not run side by side, and the assembly attribute turns that off. The
 * single Fact sets a field on the ship's script directly after Start. It then checks that a deadly
 * contact leaves the ship in the scene with no restart button showing.
 */
using System.Linq;
using System.Text.RegularExpressions;
using SpacePirates;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job run as a user runs it: the example's scene, the commands typed (split at '|'), and a
// pattern that what they print must match, '.' matching line ends too
public class JobTests
{
    /// <summary>
    /// Each command runs through Host.Run in order; empty outputs are dropped and the rest are
    /// joined by line ends.
    /// </summary>
    private static string Run(string commands) => string.Join("\n", commands.Split('|').Select(Host.Run).Where(o => o != ""));

    /// <summary>
    /// In the mistakes case each of the first five commands prints one error. "x" is not a number,
    /// "frames" alone has one word, "dance" is unknown, Nobody is no active object, and -1 is
    /// rejected. Show then prints the scene starting at CubeA.
    /// </summary>
    [Theory]
    // The demos, mistakes
    [InlineData("basics", "frames 62|show|frames 60|show", @"CubeA pos=\(-2.00, 2.00, 0.00\).*CubeB pos=\(1.00, 2.00, 0.00\).*CubeA pos=\(0.00, 0.00, 0.00\).*CubeB pos=\(3.00, 0.00, 0.00\)")]
    [InlineData("sequences", "frames 62|show|frames 60|show|frames 420|show", @"Target pos=\(3.00, 2.00, 0.00\) rot=\(0.00, 135.00, 0.00\) scale=\(1.00, 1.00, 1.00\).*Target pos=\(4.00, 2.00, 0.00\) rot=\(0.00, 135.00, 0.00\) scale=\(1.00, 0.20, 1.00\).*Target pos=\(0.00, 0.00, 0.00\) rot=\(0.00, 0.00, 0.00\) scale=\(1.00, 1.00, 1.00\)")]
    [InlineData("basics", "frames x|frames|dance|hit Nobody CubeA|hold space -1|show", @"^(error: [^\n]+\n){5}CubeA pos")]
    // Start, flying, the speed clamp
    [InlineData("game", "frames 30|hold mouse 5|show|hold space 30|show|frames 1|show|frames 59|show", @"Camera pos=\(0.00, 2.86, .*StartImage.*Camera pos=\(2.50, 6.28, .*Ship pos=\(2.50, 6.28, .*particles=on(?!.*StartImage).*particles=off.*Camera pos=\(7.50, 2.78, ")]
    [InlineData("game", "hold space 120|frames 120|show", @"Camera pos=\(20.00, 7.78, ")]
    // Teleport, the tap count reset
    [InlineData("game", "hit Ship Upgrade1|show|hold space 1|frames 20|hold space 1|frames 2|hold space 1|frames 2|hold space 1|frames 2|show", @"sprite=ship1.*Info1 .*alpha=1.00.*Camera pos=\(5.50, ")]
    [InlineData("game", "hit Ship Upgrade1|hold space 5|frames 20|hold space 1|frames 20|hold space 1|frames 2|hold space 1|show", @"Camera pos=\(4.17, ")]
    // Shooting, the spiky ball
    [InlineData("game", "hit Ship Upgrade1|hit Ship Upgrade2|hold space 1|frames 70|hold space 1|show|frames 57|show|frames 6|show", @"(Bullet\(Clone\) pos=\(7.42, .*){2}(Bullet\(Clone\) pos=\(26.42, .*){2}(?!.*Bullet)")]
    [InlineData("game", "hit Ship Upgrade1|hit Ship Upgrade2|hold space 1|frames 70|hold space 1|hit Bullet(Clone) SpickyBall|show|frames 61|show", @"^(?!.*SpickyBall)(?!.*Bullet.*Bullet).*SpickyDeath\(Clone\) .*particles=on(?!.*SpickyDeath)")]
    // Coins, a tag no branch takes
    [InlineData("game", "frames 1|show|frames 12|show|frames 12|show|frames 12|show", @"Coin1 .*sprite=coin1.*Coin1 .*sprite=coin2.*Coin1 .*sprite=coin3.*Coin1 .*sprite=coin0")]
    [InlineData("game", "hit Ship Coin1|frames 1|hit Ship Coin2|frames 1|hit Ship Background0|show", @"^(?!.*Coin)Camera.*Ship pos.*text=""Score: 20"".*Background0")]
    // Upgrades, the upgrade cap
    [InlineData("game", "frames 1|hit Ship Upgrade1|show|frames 59|show|frames 2|show", @"sprite=ship1.*Info1 .*alpha=1.00.*Upgrade2 .*rot=\(0.00, 0.00, 2.00\).*Info1 .*alpha=0.16(?!.*Info1)")]
    [InlineData("game", "hit Ship Upgrade1|hit Ship Upgrade2|frames 62|hit Ship Upgrade3|show", @"^(?!.*Upgrade3)(?!.*Info).*sprite=ship2")]
    // Death, restart
    [InlineData("game", "hold space 10|hit Ship Acid|show|hold space 10|show", @"^(?!.*Ship pos)(?!.*Boost)Camera pos=\((\S+) .*ShipDeath .*particles=on.*RestartButton.*Camera pos=\(\1 ")]
    [InlineData("game", "hit Ship Coin1|hit Ship Upgrade1|hold space 10|hit Ship SpickyBall|click RestartButton|frames 1|show|click RestartButton", @"^Camera pos=\(0.00, 2.86, .*sprite=ship0.*StartImage.*Score: 0.*Coin1 .*\nerror: ")]
    // Hazards
    [InlineData("game", "frames 1|show|frames 61|show|frames 60|show", @"Acid \S+ \S+ \S+ rot=\(0.00, 0.00, (\S+)\).*Acid \S+ \S+ \S+ rot=\(0.00, 0.00, 2.00\).*Acid \S+ \S+ \S+ rot=\(0.00, 0.00, \1\)")]
    [InlineData("game", "frames 180|show|frames 33|show|frames 15|show|frames 152|show", @"Guilotine pos=\(0.00, 0.00,.*Guilotine pos=\(0.00, -2.00,.*Guilotine pos=\(0.00, 0.00,.*Guilotine pos=\(0.00, -1.54,")]
    // Context menu, Escape
    [InlineData("game", "menu Background2|hold space 20|menu Camera|show", @"Camera pos=\(0.00, 2.86, -10.00\).*Background2 pos=\(2.40, -15.00, 0.00\)")]
    [InlineData("game", "hold escape 1", "^quit$")]
    public void Job(string scene, string commands, string pattern)
    {
        // The score is static and Engine.Load does not clear it, so without this reset coins from
        // an earlier job would show in the Score text.
        GameController.Score = 0;
        // Start reloads the scene and clears quit, so the quit case cannot leak into later jobs.
        Host.Start(scene);
        // Singleline lets '.' span several show outputs, so a negative lookahead such as
        // (?!.*Info1) requires the name to be absent from everything printed after that point.
        Assert.Matches(new Regex(pattern, RegexOptions.Singleline), Run(commands));
    }

    [Fact]
    public void AnInvulnerableShipSurvivesADeadlyTouch()
    {
        Host.Start("game");
        // No command can set this, so the script's field is changed directly before any frame
        // runs.
        Engine.objects.First(g => g.name == "Ship").GetComponent<Ship>().invulnerable = true;
        Assert.Matches(new Regex("Ship pos(?!.*RestartButton)", RegexOptions.Singleline), Run("hit Ship Guilotine|frames 1|show"));
    }
}
