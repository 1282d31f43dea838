// Stands in for the host: BepInEx, Unity and the game.
#:project src
#:property PublishAot=false
using System.Reflection;
using SteadyFood;

var plugin = new Plugin();
// Runs the plugin's non-public instance methods by name through reflection, so Awake and OnDestroy
// are invoked as the host would.
void Call(string name) => typeof(Plugin).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(plugin, null);
Call("Awake");
// The first argument sets the fade duration, after Awake has run.
Plugin.FadeDuration!.Value = int.Parse(args[0]);
var player = new Player();
foreach (string food in args[1..])
{
    // Each further argument reads as time:food:stamina:eitr, so "30:50:40:10" gives m_time 30 and
    // shared values 50, 40 and 10; m_health, m_stamina and m_eitr stay zero, so a nonzero total
    // comes from the loaded plugin.
    float[] v = Array.ConvertAll(food.Split(':'), float.Parse);
    player.GetFoods().Add(new() { m_time = v[0], m_item = new() { m_shared = { m_food = v[1], m_foodStamina = v[2], m_foodEitr = v[3] } } });
}
player.GetTotalFoodValue(out float health, out float stamina, out float eitr);
Console.WriteLine($"{health} {stamina} {eitr}");
Call("OnDestroy");
