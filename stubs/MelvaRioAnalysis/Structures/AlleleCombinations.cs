// Stand-in for the host's analysis library (not the real host): allele combinations read along a dispensation order.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Sellezo.MelvaRio.Exceptions;

namespace Sellezo.MelvaRio.Analysis.Structures
{
    /// <summary>
    /// Every combination of alleles of a sequence, each read as the dispensations come: a dispensation
    /// incorporates the whole homopolymer of its base at the read place of each combination. The combinations
    /// are in phase when they all stand at the same place of the sequence (not inside a polymorphism).
    /// Combinations standing at the same place are one; they split when a polymorphism is read.
    /// </summary>
    public partial class AlleleCombinations
    {
        /// <summary>A place of the sequence: a base of a conserved part, or a polymorphism.</summary>
        private class Place
        {
            public SequencePosition Position;
            public StringCollection Alleles;
        }

        /// <summary>Where one group of combinations reads: place, allele entered (-1: none yet) and offset in it,
        /// the alleles still open at a place not entered (bit mask), and the sum of peaks of the current run.</summary>
        private class State
        {
            public int Place, Allele = -1, Offset, Open;
            public double Sum;
            public bool Mixed;
            public string Key { get { return Place + ":" + Allele + ":" + Offset + ":" + Open; } }
        }

        private readonly List<Place> m_places = new List<Place>();
        private List<State> m_states = new List<State>();
        private bool m_isInPhase = true, m_runOpen;

        public AlleleCombinations(Sequence sequence)
        {
            for (int i = 0; i < sequence.Count; i++)
            {
                SubSequence sub = sequence.SubSequences[i];
                if (sub is Polymorphism)
                    m_places.Add(new Place { Position = new SequencePosition(i, 0), Alleles = sub.Alleles });
                else
                    for (int j = 0; j < sub.Representation.Length; j++)
                        m_places.Add(new Place { Position = new SequencePosition(i, j), Alleles = new StringCollection { sub.Representation[j].ToString() } });
            }
            m_states.Add(Enter(0));
            MaxNrOfOutOfPhaseAlleles = int.MaxValue;
            LastInPhasePosition = new SequencePosition(0, -1);
            LastOutOfPhaseRegionType = RegionType.ConstantSum;
        }

        public int MaxNrOfOutOfPhaseAlleles { get; set; }

        /// <summary>True when all combinations stand at the same place.</summary>
        public bool IsInPhase { get { return m_isInPhase; } }

        /// <summary>The last place all combinations have read while in phase ((0, -1) before the first).</summary>
        public SequencePosition LastInPhasePosition { get; private set; }

        /// <summary>ConstantSum when the combinations' peaks of the last out-of-phase run summed alike, else VariableSum.</summary>
        public RegionType LastOutOfPhaseRegionType { get; private set; }

        public void SetInPhaseStatus(bool inPhase) { m_isInPhase = inPhase; }

        /// <summary>
        /// Dispenses <paramref name="nucleotide"/> to every combination. <paramref name="inPhase"/> is true when the
        /// dispensation was out of phase (combinations apart before, or peaks different) and the combinations stand
        /// together again after it. Returns true when every combination has read the whole sequence.
        /// </summary>
        public bool Dispensate(char nucleotide, out bool inPhase)
        {
            if ("ACGT".IndexOf(nucleotide) < 0)
                throw new AnalysisException("Dispensation '" + nucleotide + "' is no nucleotide");
            bool wasTogether = Together(m_states);
            List<State> next = new List<State>();
            HashSet<double> peaks = new HashSet<double>();
            foreach (State state in m_states)
            {
                if (wasTogether) { state.Sum = 0; state.Mixed = false; }
                foreach (KeyValuePair<State, int> read in Read(state, nucleotide, 0))
                {
                    read.Key.Sum = state.Sum + read.Value;
                    read.Key.Mixed = state.Mixed;
                    peaks.Add(read.Value);
                    next.Add(read.Key);
                }
            }
            m_states = next;
            m_isInPhase = Together(next);
            bool outOfPhase = !wasTogether || peaks.Count > 1 || !m_isInPhase;
            m_runOpen |= outOfPhase;
            inPhase = outOfPhase && m_isInPhase;
            if (m_isInPhase)
                LastInPhasePosition = next[0].Place == 0 ? new SequencePosition(0, -1) : (SequencePosition)m_places[next[0].Place - 1].Position.Clone();
            return next.TrueForAll(s => s.Place >= m_places.Count);
        }

        /// <summary>Joins combinations standing at the same place; refuses more than MaxNrOfOutOfPhaseAlleles.</summary>
        public void Compress()
        {
            Dictionary<string, State> joined = new Dictionary<string, State>();
            List<State> states = new List<State>();
            foreach (State state in m_states)
            {
                State same;
                if (joined.TryGetValue(state.Key, out same))
                    same.Mixed |= state.Mixed || same.Sum != state.Sum;
                else
                {
                    joined.Add(state.Key, state);
                    states.Add(state);
                }
            }
            m_states = states;
            if (m_states.Count > MaxNrOfOutOfPhaseAlleles)
                throw new ToManyAllelesException(m_states.Count + " allele combinations out of phase, at most " + MaxNrOfOutOfPhaseAlleles + " allowed");
            if (m_runOpen && m_states.Count == 1 && Together(m_states))
            {
                LastOutOfPhaseRegionType = m_states[0].Mixed ? RegionType.VariableSum : RegionType.ConstantSum;
                m_runOpen = false;
            }
        }

        private State Enter(int place)
        {
            return new State { Place = place, Open = place < m_places.Count ? (1 << m_places[place].Alleles.Count) - 1 : 0 };
        }

        private bool Together(List<State> states)
        {
            return states.TrueForAll(s => s.Allele < 0 && s.Key == states[0].Key);
        }

        /// <summary>Reads the homopolymer of <paramref name="nucleotide"/> from a state: the states it ends in with their peaks.</summary>
        private IEnumerable<KeyValuePair<State, int>> Read(State state, char nucleotide, int peak)
        {
            if (state.Allele >= 0 && state.Offset == m_places[state.Place].Alleles[state.Allele].Length)
                state = Enter(state.Place + 1);
            if (state.Place >= m_places.Count)
            {
                yield return new KeyValuePair<State, int>(state, peak);
                yield break;
            }
            StringCollection alleles = m_places[state.Place].Alleles;
            if (state.Allele >= 0)
            {
                if (alleles[state.Allele][state.Offset] == nucleotide)
                    foreach (KeyValuePair<State, int> r in Read(new State { Place = state.Place, Allele = state.Allele, Offset = state.Offset + 1 }, nucleotide, peak + 1))
                        yield return r;
                else
                    yield return new KeyValuePair<State, int>(state, peak);
                yield break;
            }
            int stay = 0;
            for (int a = 0; a < alleles.Count; a++)
            {
                if ((state.Open & (1 << a)) == 0) continue;
                if (alleles[a].Length == 0)
                    foreach (KeyValuePair<State, int> r in Read(Enter(state.Place + 1), nucleotide, peak)) yield return r;
                else if (alleles[a][0] == nucleotide)
                    foreach (KeyValuePair<State, int> r in Read(new State { Place = state.Place, Allele = a, Offset = 1 }, nucleotide, peak + 1)) yield return r;
                else
                    stay |= 1 << a;
            }
            if (stay != 0)
                yield return new KeyValuePair<State, int>(new State { Place = state.Place, Open = stay }, peak);
        }
    }
}
