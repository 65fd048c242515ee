/*
 * Runs the whole program through its entry point, feeding it typed commands on standard input,
 * then checks what it prints and the static game state it leaves behind.
 */
using System;
using System.IO;
using CloudOnce.Internal.Utils;
using Xunit;

public class ExampleTests : Play
{
    static string RunProgram(string input)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(input));
        // Console is redirected first, so everything the entry point prints lands in output; the
        // entry point gets an empty argument array.
        typeof(Host).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString();
    }

    [Fact]
    public void TheReadmeSessionPlaysFromAFreshStart()
    {
        // Read before the run, so the last assertion checks a gain of exactly 10 diamonds over the
        // session.
        int diamonds = MasterCore.misDiam;
        string screen = RunProgram(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "session.txt")));
        Assert.Contains("Xitara/Say: Welcome aboard", screen);
        Assert.Contains("Slot1/Nave: Empty", screen);
        Assert.Contains("Shop/NivelTx: 1", screen);
        Assert.Contains("Xitara/Say: Enemy fighters ahead", screen);
        Assert.Contains("Roy/Say: Something big", screen);
        Assert.Equal(0, Active("Enemy(Clone)"));
        Assert.Equal(diamonds + 10, MasterCore.misDiam);
        Assert.DoesNotContain("Error", screen);
    }

    [Fact]
    public void TheProgramEndsWhenTheGameQuits()
    {
        InternetConnectionUtils.Offline = true;
        Assert.DoesNotContain("[", RunProgram("Gestor.NoCargo\nshow\n"));
    }
}
