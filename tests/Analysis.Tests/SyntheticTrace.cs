using System;

/// <summary>
/// A well's raw trace as the host's steps read it back: a dispensation every 600 time units (a sample
/// every 20, the first moment at 600), a baseline of 50 RLU with +/-0.3 RLU of noise, and at every
/// nucleotide dispensation a peak that rises over 3 samples and falls over 20. Its height is
/// ((1 - fraction) x first's + fraction x second's ideal peak) x rluPerBase, with A peaks x 0.9 (the
/// analysis' A-peak factor); an ideal peak is the whole homopolymer read at that dispensation.
/// </summary>
public static class SyntheticTrace
{
    public static double[] Build(string order, string first, string second, double fraction, double rluPerBase, out int[] timestamps, out int[] moments)
    {
        double[] trace = new double[(order.Length + 1) * 30];
        timestamps = new int[trace.Length];
        moments = new int[order.Length];
        Random noise = new Random(7);
        for (int i = 0; i < trace.Length; i++)
        {
            timestamps[i] = i * 20;
            trace[i] = 50 + (noise.NextDouble() - 0.5) * 0.6;
        }
        int inFirst = 0, inSecond = 0;
        for (int d = 0; d < order.Length; d++)
        {
            moments[d] = (d + 1) * 600;
            double peak = (1 - fraction) * Read(first, order[d], ref inFirst) + fraction * Read(second, order[d], ref inSecond);
            peak *= rluPerBase * (order[d] == 'A' ? 0.9 : 1.0);
            for (int k = 1; k < 30; k++)
            {
                trace[(d + 1) * 30 + k] += peak * (k <= 3 ? k / 3.0 : Math.Max(0, 1 - (k - 3) / 20.0));
            }
        }
        return trace;
    }

    private static int Read(string sequence, char nucleotide, ref int at)
    {
        int start = at;
        while (at < sequence.Length && sequence[at] == nucleotide) at++;
        return at - start;
    }
}
