/*
 * Builds a report that gives its base report class one fixed list of KRAS and NRAS codon assay
 * setups, so a single report spans all of them.
 */
using System.Collections.Generic;
using Sellezo.MelvaRio.PlugIns.Analysis;
using Sellezo.MelvaRio.PlugIns.Reports;
using Sellezo.MelvaRio.PlugIns.Analysis.RAS_EXT;
using Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT;

namespace Sellezo.MelvaRio.PlugIns.Reports.RAS_EXT
{
    public class RAS_EXTAllCodonReport : RAS_EXTGeneralReport
    {
        public RAS_EXTAllCodonReport()
        {
            // Eight setups are created anew for each report instance, and the list keeps them in
            // the order of the Add calls below.
            List<IRAS_EXTAssaySetupProvider> assaySetups = new List<IRAS_EXTAssaySetupProvider>();
            
            assaySetups.Add(new KRASCodon61_59.KRASCodon61_59AssaySetup());
            assaySetups.Add(new KRASCodon117.KRASCodon117AssaySetup());
            assaySetups.Add(new KRASCodon146.KRASCodon146AssaySetup());
            assaySetups.Add(new NRASCodon59.NRASCodon59AssaySetup());
            assaySetups.Add(new NRASCodon117.NRASCodon117AssaySetup());
            assaySetups.Add(new NRASCodon146.NRASCodon146AssaySetup());
            assaySetups.Add(new NRASCodon61.NRASCodon61AssaySetup());
            assaySetups.Add(new NRASCodon12_13.NRASCodon12_13AssaySetup());

            // Assigned only after all eight are added, so AssaySetups is set once with the
            // complete list.
            AssaySetups = assaySetups;
        }
    }
}
