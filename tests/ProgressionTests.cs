/*
 * Exercises the progression helper directly: the term and sum formulas on fixed numbers, the
 * ranges setVariables draws for each difficulty, and what outputValue returns for each argument.
 * outputValue draws its values at random, so the test reads them back from Console output.
 */
using System;
using System.IO;
using System.Linq;
using calculateProg;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgressionTests
{
    readonly CalculateProgression progression = new CalculateProgression();

    [Fact]
    public void TermAndSumFollowTheFormulas()
    {
        // With arguments n, first term and difference, 2 + 3 × 3 = 11; the sum takes n, first and
        // last term: 4 × (2 + 11) / 2 = 26; likewise 1 + 2 × (−4) = −7 and 3 × (1 − 7) / 2 = −9.
        Assert.Equal(11, progression.calculateAN(4, 2, 3));
        Assert.Equal(26, progression.calculateSN(4, 2, 11));
        Assert.Equal(-7, progression.calculateAN(3, 1, -4));
        Assert.Equal(-9, progression.calculateSN(3, 1, -7));
    }

    [Theory]
    [InlineData(0, 0, 5, 1, 5, 0, 5)]
    [InlineData(1, 0, 50, 1, 20, 0, 15)]
    [InlineData(2, -40, 225, -19, 60, -14, 75)]
    public void EachDifficultyDrawsWithinItsRanges(int difficulty, int lowFirst, int highFirst, int lowN, int highN, int lowDifference, int highDifference)
    {
        // 500 draws per difficulty; n must never be 0, which matters at difficulty 2 where its
        // range crosses zero.
        for (int draw = 0; draw < 500; draw++)
        {
            int[] variables = progression.setVariables(difficulty);
            Assert.InRange(variables[0], lowFirst, highFirst);
            Assert.InRange(variables[1], lowN, highN);
            Assert.NotEqual(0, variables[1]);
            Assert.InRange(variables[2], lowDifference, highDifference);
        }
    }

    [Fact]
    public void AnyOtherDifficultyGivesZeros()
    {
        Assert.Equal(new[] { 0, 0, 0 }, progression.setVariables(3));
    }

    [Fact]
    public void OutputValueGivesTheTermTheSumOrMinusOne()
    {
        var logged = new StringWriter();
        var console = Console.Out;
        Console.SetOut(logged);
        try
        {
            int term = progression.outputValue(0);
            int[] drawn = Drawn(logged);
            // The log order is first term, n, difference, so the indices are reordered to match
            // calculateAN's n-first signature.
            Assert.Equal(progression.calculateAN(drawn[1], drawn[0], drawn[2]), term);

            logged.GetStringBuilder().Clear();
            int sum = progression.outputValue(1);
            drawn = Drawn(logged);
            Assert.Equal(progression.calculateSN(drawn[1], drawn[0], progression.calculateAN(drawn[1], drawn[0], drawn[2])), sum);

            Assert.Equal(-1, progression.outputValue(2));
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    // The first term, n and the difference, as useCalculatingFunctions logs them.
    static int[] Drawn(StringWriter logged) =>
        logged.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
}
