// Stand-in for the host's analysis library (not the real host): the exceptions the plug-ins throw and catch.
using System;

namespace Sellezo.MelvaRio.Exceptions
{
    [Serializable]
    public partial class MelvaRioException : Exception
    {
        public MelvaRioException(string message) : base(message) { }
    }

    /// <summary>An analysis method or step refuses its input.</summary>
    [Serializable]
    public partial class MelvaRioAnalysisException : MelvaRioException
    {
        public MelvaRioAnalysisException(string message) : base(message) { }
    }

    /// <summary>A dispensation that cannot be analysed (not a nucleotide).</summary>
    [Serializable]
    public partial class AnalysisException : MelvaRioException
    {
        public AnalysisException(string message) : base(message) { }
    }

    /// <summary>A sequence to analyze that breaks the sequence rules (unknown letter, open polymorphism).</summary>
    [Serializable]
    public partial class SequenceConstraintException : MelvaRioException
    {
        public SequenceConstraintException(string message) : base(message) { }
    }

    /// <summary>More allele combinations out of phase at once than allowed.</summary>
    [Serializable]
    public partial class ToManyAllelesException : MelvaRioException
    {
        public ToManyAllelesException(string message) : base(message) { }
    }
}
