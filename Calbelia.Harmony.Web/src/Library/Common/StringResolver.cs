/*
 * A chain of rules that maps a list of selected criteria to a value. Each rule is set up with
 * WhenCriteriaMatch and ResolveTo, and rules are linked with Then or Next. Resolve walks the chain
 * and returns the Value of the first rule whose criteria are all selected, or default(TValue) when
 * the last rule does not match.
 */
using System.Collections.Generic;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class StringResolver<TValue>
    {
        private StringResolver<TValue> m_Successor;
        /// <summary>
        /// Returns the successor rather than this, so further calls configure the next rule. Both
        /// Then and Next replace any successor already set.
        /// </summary>
        public StringResolver<TValue> Then(StringResolver<TValue> s)
        {
            m_Successor = s;
            return m_Successor;
        }

        public StringResolver<TValue> ResolveTo(TValue value)
        {
            Value = value;
            return this;
        }

        public StringResolver<TValue> Next()
        {
            m_Successor = new StringResolver<TValue>();
            return m_Successor;
        }

        public TValue Value { get; set; }

        public TValue Resolve(List<ResolverSelectableItem> selections)
        {

            // A rule whose Criteria were never set by WhenCriteriaMatch does not match. A criterion
            // selected twice is counted twice.
            int count = (from i in selections
                         where i.IsSelected && Criteria != null && Criteria.Contains(i.Criterion)
                         select i).Count();

            if (m_Successor == null)
            {
                if (Criteria == null || count != Criteria.Count)
                {
                    return default(TValue);
                }
            }

            // With Criteria {"A","B"}, selecting A and B gives count 2, which is a match.
            // Selecting only A gives 1 and passes to the successor. Extra selected criteria do not
            // block a match, and an empty Criteria list matches with count 0, acting as a
            // catch-all.
            if (Criteria != null && count == Criteria.Count) //match
            {
                return Value;
            }
            else
            {
                return m_Successor.Resolve(selections);
            }
        }

        public List<string> Criteria { get; set; }

        public StringResolver<TValue> WhenCriteriaMatch(params string[] criteria)
        {
            // A null array gives an empty list, which makes this rule match every selection.
            Criteria = (criteria == null) ? new List<string>() : new List<string>(criteria);
            return this;
        }

    }

}
