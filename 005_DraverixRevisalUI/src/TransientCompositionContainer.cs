/*
 * MEF container that treats every contract-based import asking for CreationPolicy.Any as asking
 * for NonShared. Parts that allow Any or NonShared then get a new instance for each import.
 * Imports that explicitly request Shared, or that use other definition types, keep their original
 * meaning.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

namespace Draverix.Revisal.UI
{
    public class TransientCompositionContainer : CompositionContainer
    {
        /// <summary>
        /// No extra export providers are passed, so every export comes from the given catalog.
        /// </summary>
        public TransientCompositionContainer(ComposablePartCatalog catalog)
            : base(catalog, new ExportProvider[] { }) {
        }

        protected override IEnumerable<Export> GetExportsCore(ImportDefinition definition, AtomicComposition atomicComposition)
        {
            definition = AdaptDefinition(definition);
            var ret = base.GetExportsCore(definition, atomicComposition);
            return ret;
        }

        ImportDefinition AdaptDefinition(ImportDefinition definition) {
            var def = definition as ContractBasedImportDefinition;
            if (def != null)
            {
                // Only Any is rewritten; every other field is copied unchanged into the new
                // definition. Under MEF matching, a part declared Shared no longer satisfies a
                // rewritten import.
                if (def.RequiredCreationPolicy == CreationPolicy.Any)
                {
                    definition = new ContractBasedImportDefinition(
                            def.ContractName,
                            def.RequiredTypeIdentity,
                            def.RequiredMetadata,
                            def.Cardinality,
                            def.IsRecomposable,
                            def.IsPrerequisite,
                            CreationPolicy.NonShared
                        );
                }
            }
            return definition;
        }
    }
}
