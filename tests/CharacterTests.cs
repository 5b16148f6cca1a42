using Xunit;

// The engine stand-in holds one game at a time, so tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The HP rules that the player and the enemies rest on.
/// </summary>
public class CharacterTests
{
    [Fact]
    public void HealingStopsAtTheMaximumAndDamageAtZeroForGood()
    {
        Character character = new Character();
        character.Init();
        character.SetMaxHP(3);

        // Healing stops at the maximum
        character.DecreaseHP(2);
        character.IncreaseHP(5);
        Assert.Equal(3, character.GetCurHP());
        Assert.False(character.IsDead());

        // Damage stops at 0 and kills
        character.DecreaseHP(7);
        Assert.Equal(0, character.GetCurHP());
        Assert.True(character.IsDead());

        // A dead character stays dead, even refilled
        character.SetMaxHP(4);
        Assert.Equal(4, character.GetCurHP());
        Assert.True(character.IsDead());
    }
}
