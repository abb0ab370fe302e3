/*
 * Walks an ordered list of contract-state audit records and rebuilds the intervals spent in one
 * temporary state kind, TStare. GetIntervale finds the next TStare record. It then finds the first
 * record that this state treats as coming after its termination, and copies the record just before
 * that one as an interval. Each time a new start is found, or the list runs out, the last interval
 * collected gets its termination corrected from the record just before that point. The walk's
 * progress lives in the index and result fields rather than in locals.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace Revisal.Entities
{
    public class IntervaleStari<TStare> where TStare : IStareTemporaraAudit, new()
    {
        private List<ContractStareAudit> stariAudit;

        private int index;
        private List<TStare> result = new List<TStare>();

        public IntervaleStari(List<ContractStareAudit> stariAudit)
        {
            this.stariAudit = stariAudit;
        }

        public IList<TStare> GetIntervale()
        {
            while (true)
            {
                // Finds the next TStare record at or after the current position. A result of -1
                // means no further interval starts.
                index = stariAudit.FindIndex(index, s => s is TStare);
                if (index < 0)
                {
                    // With no more starts left, the last interval's termination is taken from the
                    // final record in the list.
                    CorecteazaDataIncetare(stariAudit.Count);
                    break;
                }

                // Before a new interval begins, the previous one is closed using the record just
                // before this start.
                CorecteazaDataIncetare(index);
                IStareTemporaraAudit stareCurenta = (IStareTemporaraAudit)stariAudit[index];
                // Searches from the start record itself for the first record that the current
                // state counts as following its termination.
                index = stariAudit.FindIndex(index, s => stareCurenta.IsStareDupaIncetare (s));

                if (index < 0)
                {
                    // The state never terminates within the list, so the latest TStare record is
                    // copied as an open interval.
                    int indexUltimaStareTemporara = stariAudit.FindLastIndex(s => s is TStare);
                    AddToResult(indexUltimaStareTemporara);
                    break;
                }

                if (!EsteAnulare())
                    // Daca perioada curenta nu este una ANULATA (DataIncetare Null), atunci valoarea indexului corespunde 
                    // cu schimbarea de stare
                    AddToResult(index - 1);
            }
            return result;
        }

        /// <summary>
        /// Looks at the record just before the post-termination record. A missing DataIncetare
        /// there marks a cancelled period, which is not added to the result.
        /// </summary>
        private bool EsteAnulare()
        {
            IStareTemporaraAudit stareDatorataAnularii = (IStareTemporaraAudit)stariAudit[index - 1];
            return !stareDatorataAnularii.DataIncetare.HasValue;
        }

        private void AddToResult(int indexCurent)
        {
            IStareTemporaraAudit stareCurenta = (IStareTemporaraAudit)stariAudit[indexCurent];
            result.Add((TStare)stareCurenta.Copy());
        }

        private void CorecteazaDataIncetare(int dataIncetareIndex)
        {
            // There is nothing to correct until the first interval has been added.
            if (result.Count <= 0)
                return;

            // Example: if the next start is at index 5, the record at index 4 supplies the
            // correction for the last interval.
            result[result.Count - 1].CorecteazaDataIncetare(stariAudit[dataIncetareIndex - 1]);
        }

        [Conditional("DEBUG")]
        private void AssertStareDupaIncetare()
        {
        }

        [Conditional("DEBUG")]
        private void AssertDataIncetareNull()
        {
        }
    }
}
