/*
 * Holds detail parameter collections as list items, while keeping each detail's calculation table
 * and a list of distinct tables alongside. When one instance is passed to another's AddRange, its
 * items and their table mappings are both carried over.
 */
using System.Collections;
using System.Collections.Generic;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable{
    public class CalculationDetailParameters : ArrayList{
        private IDictionary<DBParameterCollection, ICalculationTable> _detailToTableAssociations;
        private IList<ICalculationTable> _tableCalculations;

        public CalculationDetailParameters(){
            _detailToTableAssociations = new Dictionary<DBParameterCollection, ICalculationTable>();
            _tableCalculations = new List<ICalculationTable>();
        }

        public void AssociateDetailToTableCalculation(DBParameterCollection detail, ICalculationTable table){
            // The first mapping for a detail wins and null tables are skipped, so a detail is
            // never mapped to null.
            if (!_detailToTableAssociations.ContainsKey(detail) && table != null)
                _detailToTableAssociations.Add(detail, table);

            // Each table is kept once, in the order it was first seen.
            if (table != null && !_tableCalculations.Contains(table))
                _tableCalculations.Add(table);
        }

        public ICalculationTable GetAssociatedTableCalculation(DBParameterCollection detail){
            ICalculationTable result;
            // Gives null for a detail with no mapping.
            return _detailToTableAssociations.TryGetValue(detail, out result) ? result : null;
        }

        public IEnumerable<ICalculationTable> GetAllTableCalculations(){
            return _tableCalculations;
        }

        public void CopyAssociationsFrom(CalculationDetailParameters from){
            // An unmapped detail yields null, which the associate method ignores.
            foreach (DBParameterCollection detail in from) 
                AssociateDetailToTableCalculation(detail, from.GetAssociatedTableCalculation(detail));
        }

        public override void AddRange(ICollection c){
            base.AddRange(c);
            // Mappings come along only from another instance of this type; a plain collection adds
            // its items without them.
            if (c is CalculationDetailParameters) 
                CopyAssociationsFrom((CalculationDetailParameters)c);
        }
    }
}
