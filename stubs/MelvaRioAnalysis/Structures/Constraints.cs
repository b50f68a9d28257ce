// Stand-in for the host's analysis library (not the real host): constraints that structures are validated against.
using System;
using System.Collections.Generic;

namespace Sellezo.MelvaRio.Analysis.Structures
{
    /// <summary>A rule on an item: false (and a result telling why) when the item breaks it.</summary>
    public interface IConstraint<T>
    {
        bool Validate(T item, ref ConstraintResult result);
    }

    /// <summary>Something that validates itself against constraints of type T.</summary>
    public interface IConstrainable<T>
    {
        bool Validate(params T[] constraints);
        bool Validate(out ConstraintError error, params T[] constraints);
    }

    /// <summary>A stretch of the sequence: start index and length.</summary>
    [Serializable]
    public partial class SequenceArea
    {
        public SequenceArea(int start, int length) { Start = start; Length = length; }
        public int Start { get; private set; }
        public int Length { get; private set; }
    }

    /// <summary>Orders areas by start, then by length.</summary>
    public partial class SequenceAreaComparer : IComparer<SequenceArea>
    {
        public int Compare(SequenceArea x, SequenceArea y)
        {
            int c = x.Start.CompareTo(y.Start);
            return c != 0 ? c : x.Length.CompareTo(y.Length);
        }
    }

    [Serializable]
    public abstract partial class ConstraintResult
    {
        protected ConstraintResult(string errorMessage, IEnumerable<SequenceArea> areas)
        {
            ErrorMessage = errorMessage;
            Areas = new List<SequenceArea>(areas ?? new SequenceArea[0]);
        }
        public string ErrorMessage { get; private set; }
        public List<SequenceArea> Areas { get; private set; }
    }

    [Serializable]
    public partial class ConstraintError : ConstraintResult
    {
        public ConstraintError(string errorMessage, IEnumerable<SequenceArea> areas) : base(errorMessage, areas) { }
    }

    [Serializable]
    public partial class ConstraintWarning : ConstraintResult
    {
        public ConstraintWarning(string errorMessage, IEnumerable<SequenceArea> areas) : base(errorMessage, areas) { }
    }
}
