/*
 * Runs xUnit tests on the plugin's effect on food totals. Each test gets a new Jobs instance, so
 * Awake runs first every time. The tests then build a Player with one food and compare the totals
 * it reports.
 */
#:package xunit.v3@4.0.3
#:project ../src
#:property PublishAot=false
using static System.Reflection.BindingFlags;
using SteadyFood;
using Xunit;

public class Jobs
{
    private readonly Plugin plugin = new();

    public Jobs() => Call("Awake");

    private void Call(string name) => typeof(Plugin).GetMethod(name, NonPublic | Instance)!.Invoke(plugin, null);

    private static (float, float, float) Totals(Player player)
    {
        player.GetTotalFoodValue(out float hp, out float stamina, out float eitr);
        return (hp, stamina, eitr);
    }

    /// <summary>
    /// The raw m_health of 7 shows through when no item is attached. Otherwise the item's values
    /// are 50, 40 and 10.
    /// </summary>
    private static Player Eat(float left, bool item = true)
    {
        var player = new Player();
        player.GetFoods().Add(new() { m_time = left, m_health = 7, m_item = item ? new() { m_shared = { m_food = 50, m_foodStamina = 40, m_foodEitr = 10 } } : null });
        return player;
    }

    [Fact]
    public void LoadsAndFades()
    {
        Player player = Eat(30);
        Assert.Equal((25f, 20f, 5f), Totals(player));
        // The second identical read checks that reading the totals again leaves them unchanged.
        Assert.Equal((25f, 20f, 5f), Totals(player));
        Assert.Equal((7f, 0f, 0f), Totals(Eat(30, false)));
    }

    [Fact]
    public void FadeIsClampedAndZeroKeepsFullBonusUntilExpiry()
    {
        Plugin.FadeDuration!.Value = 900;
        // Even with 900 requested, 300 seconds left still gives half the item's values.
        Assert.Equal((25f, 20f, 5f), Totals(Eat(300)));
        Plugin.FadeDuration.Value = 0;
        Assert.Equal((50f, 40f, 10f), Totals(Eat(5)));
        Assert.Equal((0f, 0f, 0f), Totals(Eat(0)));
    }

    [Fact]
    public void UnloadLeavesTotalsAlone()
    {
        // After unloading, the stub's plain sum returns the raw 7, 0 and 0.
        Call("OnDestroy");
        Assert.Equal((7f, 0f, 0f), Totals(Eat(30)));
    }
}
