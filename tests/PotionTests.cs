/*
 * Checks the game end to end: the constructor redirects the console and rebuilds the room, Play
 * feeds action lines through Room.Act and returns everything printed, and Board and Sprite read
 * the board's items and the sprite each one shows. Fixed line sequences stand for repeated
 * gestures: dropping an ingredient from its jar onto the board, making the purple potion, and
 * ticking squares on the scroll.
 */
using UnityEngine;
using Xunit;

// Plays the example's own room through its action lines; one class, as the engine stand-in's scene is shared.
public class PotionTests
{
    /// <summary>
    /// Press on the jar, move onto the board, release there, move off: one drop onto the board.
    /// </summary>
    static readonly string[] Tentacle = { "Tentacle OnMouseDown", "Board OnMouseEnter", "Tentacle OnMouseUp", "Board OnMouseExit" };
    static readonly string[] Eye = Tentacle.Select(line => line.Replace("Tentacle", "Eye")).ToArray();
    /// <summary>
    /// Two diced tentacles, cooked past the three seconds the simmer test checks, then bottled; the
    /// flask test expects this to show purple.
    /// </summary>
    static readonly string[] Purple = [.. Tentacle, .. Tentacle, "Knife OnMouseDown", "Cauldron OnMouseDown", "wait 4", "Cauldron OnMouseDown", "Flask OnMouseDown"];
    /// <summary>
    /// Squares at (0, 0), (1, 0), (1, 1) and (1, 2), then one frame of mouse button 1.
    /// </summary>
    static readonly string[] Squares = { "Square0 OnMouseDown", "Square1 OnMouseDown", "Square3 OnMouseDown", "Square5 OnMouseDown", "rightclick" };
    readonly StringWriter output = new();

    public PotionTests()
    {
        Console.SetOut(output);
        Room.Build();
    }

    string Play(params string[] lines)
    {
        foreach (var line in lines) Room.Act(line);
        // The text is cumulative from Build on, so a later Play also returns what earlier calls
        // printed.
        return output.ToString();
    }

    static List<ItemManager> Board() => GameObject.Find("Board").GetComponent<BoardManager>().itemsInBoard.Cast<GameObject>().Select(g => g.GetComponent<ItemManager>()).ToList();

    static string Sprite(ItemManager item) => item.GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void IngredientDroppedOnTheBoardLiesThere()
    {
        Play(Eye);
        Assert.Equal("Eye", Assert.Single(Board()).itemName);
    }

    [Fact]
    public void KnifeDicesAndTheMortarLeavesItDiced()
    {
        Play([.. Tentacle, "Knife OnMouseDown", "Mortar OnMouseDown"]);
        Assert.Equal(["Diced"], Assert.Single(Board()).properties.Cast<string>());
        Assert.Equal("diced", Sprite(Board()[0]));
    }

    [Fact]
    public void CauldronSimmersAfterThreeSecondsAndCooks()
    {
        // 2.9 seconds in, no simmer yet; the next call adds 1 second, so the total is 3.9.
        Assert.DoesNotContain("SIMMERING", Play([.. Tentacle, .. Tentacle, "Knife OnMouseDown", "Cauldron OnMouseDown", "wait 2.9"]));
        var output = Play("wait 1", "Cauldron OnMouseDown");
        Assert.Contains("SIMMERING", output);
        Assert.DoesNotContain("BOILING", output);
        Assert.All(Board(), item => Assert.Equal("dicedCooked", Sprite(item)));
    }

    [Fact]
    public void FlaskFillsPurpleAndTheScrollAppears()
    {
        var output = Play(Purple);
        Assert.Contains("Potion shows purple", output);
        Assert.Contains("Scroll shown", output);
    }

    [Fact]
    public void RightSquaresAndPurplePotionPleaseTheCustomer()
    {
        var output = Play([.. Purple, .. Squares]);
        Assert.Contains("Thank you so much!", output);
        Assert.Contains("Success shown", output);
    }

    [Fact]
    public void BoardTakesFiveAndItemsReleasedElsewhereAreDestroyed()
    {
        // Six drops, where the sixth is refused; the eye is released without entering the board,
        // so its clone is expected to be destroyed too.
        var output = Play([.. Enumerable.Repeat(Tentacle, 6).SelectMany(lines => lines), "Eye OnMouseDown", "Eye OnMouseUp"]);
        Assert.Contains("Can't have more than 5 items in the cutting board!", output);
        Assert.Contains("Tentacle(Clone) destroyed", output);
        Assert.Contains("Eye(Clone) destroyed", output);
        Assert.Equal(5, Board().Count);
    }

    [Fact]
    public void CrushedItemIsNotDiced()
    {
        Play([.. Tentacle, "Mortar OnMouseDown", "Knife OnMouseDown"]);
        Assert.Equal(["Crushed"], Assert.Single(Board()).properties.Cast<string>());
    }

    [Fact]
    public void KnifeAndCauldronOnAnEmptyBoardSaySo()
    {
        var output = Play("Knife OnMouseDown", "Cauldron OnMouseDown");
        Assert.Equal(2, output.Split('\n').Count(line => line == "Board is empty!"));
        Assert.DoesNotContain("SIMMERING", Play("wait 4"));
    }

    [Theory]
    [InlineData("Knife", "dicedBurned")]
    [InlineData("Mortar", "crushedBurned")]
    [InlineData(null, "burned")]
    public void TakenOutWhileBoilingIsBurned(string tool, string sprite)
    {
        Play(tool == null ? Tentacle : [.. Tentacle, tool + " OnMouseDown"]);
        // Five seconds in the cauldron is expected to reach boiling for each preparation.
        Assert.Contains("BOILING", Play("Cauldron OnMouseDown", "wait 5", "Cauldron OnMouseDown"));
        Assert.Equal(sprite, Sprite(Assert.Single(Board())));
    }

    [Fact]
    public void CauldronEmptiesForTheNextBatchAndCooksOnlyWhatWentIn()
    {
        Play([.. Tentacle, "Cauldron OnMouseDown", "wait 6", "Cauldron OnMouseDown", "Cauldron OnMouseDown", "wait 1", "Cauldron OnMouseDown"]);
        Assert.Equal(["Burned"], Board()[0].properties.Cast<string>());
        // The eye is dropped after the cauldron was clicked, so it is expected to stay without
        // properties while the first item gains Cooked.
        Play(["Cauldron OnMouseDown", .. Eye, "wait 3.5", "Cauldron OnMouseDown"]);
        Assert.Equal(["Burned", "Cooked"], Board()[0].properties.Cast<string>());
        Assert.Empty(Board()[1].properties);
    }

    /// <summary>
    /// An eye on the board besides the tentacles gives blue; a diced but uncooked tentacle gives
    /// yellow; leaving out Square0 spoils an otherwise right potion.
    /// </summary>
    public static TheoryData<string[], string, string, string> Potions => new()
    {
        { [.. Eye, .. Purple, .. Squares], "blue", "not more eyes!", "Failed shown" },
        { [.. Tentacle, "Knife OnMouseDown", "Flask OnMouseDown", .. Squares], "yellow", "This potion does nothing!", "Blocker shown" },
        { [.. Purple, .. Squares.Skip(1)], "purple", "This potion does nothing!", "Blocker shown" },
    };

    [Theory]
    [MemberData(nameof(Potions))]
    public void PotionAndSquaresDecideTheAnswer(string[] lines, string potion, string answer, string shown)
    {
        var output = Play(lines);
        Assert.Contains("Potion shows " + potion, output);
        Assert.Contains(answer, output);
        Assert.Contains(shown, output);
        // No case here may reach the customer's success.
        Assert.DoesNotContain("Success shown", output);
    }
}
