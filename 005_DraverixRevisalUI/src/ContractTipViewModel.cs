/*
 * Drives the contract-type editing screen: from a Contract entity it builds the lists of display
 * strings offered for contract type, duration, norm, working-time norm and distribution, plus the
 * flags that enable the duration and norm pickers. OnSetData builds every list for the loaded
 * contract and keeps the contract and norm lists as defaults. The two Selected setters write the
 * user's choice into the entity and then narrow or restore the other list, so that during
 * Modificare or SuspendareSistatiere a PartialaM norm and a CalitateDeosebitaNedeterminatSuspendat
 * contract are not offered together. A norm change also rebuilds the working-time lists and resets
 * the entity's Norma and Repartizare to their first entries.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using uNhAddIns.WPF.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Exported to MEF under IContractTipViewModel; the summary view it shows is filled through the
    /// [Import] property below.
    /// </summary>
    [Export(typeof(IContractTipViewModel))]
    public class ContractTipViewModel :
        MasterEntityScreen<Contract>,
        IContractTipViewModel
    {
        [Import]
        public IContractSumarSalariatViewModel ContractSumarSalariatView { get; set; }

		/// <summary>
		/// Contract types currently offered; OnSetData builds it and the norm setter later narrows
		/// or restores it.
		/// </summary>
		public IEnumerable<string> TipuriContract { get; set; }
	    /// <summary>
	    /// The contract list as OnSetData left it; SetTipuriContractOnTipNormaChange copies it back
	    /// into TipuriContract when the norm moves away from PartialaM.
	    /// </summary>
	    private IEnumerable<string> TipuriContractDefault { get; set; }

        public IEnumerable<string> TipuriDurata { get; set; }

        public IEnumerable<string> TipuriNorma { get; set; }
        /// <summary>
        /// The norm list as SetTipuriNorma left it; SetTipuriNormaOnTipContractChange restores
        /// TipuriNorma from it.
        /// </summary>
        private IEnumerable<string> TipuriNormaDefault { get; set; }

        public IEnumerable<string> NormeTimpMunca { get; set; }

        public IEnumerable<string> RepartizariTimpMunca { get; set; }

        public IEnumerable<string> RepartizariIntervalTimp { get; set; }

        /// <summary>
        /// Plain auto-properties that raise no notification themselves; Update, at the end of
        /// SetStatuses, announces both flags.
        /// </summary>
        public bool IsTipuriDurataEnabled { get; set; }

        public bool IsTipuriNormaEnabled { get; set; }

        /// <summary>
        /// True only for the two partial norms; SelectedTipuriNorma raises its change after a norm
        /// switch.
        /// </summary>
        public bool IsNormaTimpPartial
        {
            get { return Entity.TipNorma == TipNorma.PartialaU || Entity.TipNorma == TipNorma.PartialaM; }
        }

        public bool IsEnabledTipContract
        {
            get
            {
                // Any operation other than Modificare may change the type; during Modificare only
                // the six types listed here may, the same six for which OnSetData builds a
                // narrowed list. For example, Modificare of a NormalNedeterminatSuspendat contract
                // yields false.
                return Entity.StareCurenta.TipOperatie != TipOperatie.Modificare ||
                       (Entity.TipContract == TipContract.NormalNedeterminat ||
                        Entity.TipContract == TipContract.CalitateDeosebitaNedeterminat ||
                        Entity.TipContract == TipContract.CalitateDeosebitaNedeterminatSuspendat ||
                        Entity.TipContract == TipContract.NormalDeterminat ||
                        Entity.TipContract == TipContract.CalitateDeosebitaDeterminat ||
                        Entity.TipContract == TipContract.CalitateDeosebitaDeterminatSuspendat);
            }
        }
        public ContractTipViewModel()
        {
            DisplayName = "Tip contract";
        }


		protected override void OnInitialize()
		{
            ViewHolder.Add(ContractSumarSalariatView);
			base.OnInitialize();
			OnEntityChangedRefresh((Expression<System.Func<Contract, Salariat>>)(c => c.Salariat));
		}

	    public global::Revisal.Entities.TipContract SelectedTipuriContract
	    {
	        get { return Entity.TipContract; }
	        set
	        {
	            // An unchanged value returns early, so the status and list rebuilds run only on a
	            // real change.
	            if (value == Entity.TipContract)
	                return;
	            Entity.TipContract = value;

	            // Flags are recomputed for the new type first, then the norm list is narrowed or
	            // restored to match it.
	            SetStatuses(Entity.TipContract);
	            SetTipuriNormaOnTipContractChange(Entity.TipContract, Entity.TipNorma, Entity.StareCurenta.TipOperatie);
	        }
	    }

	    public global::Revisal.Entities.TipNorma SelectedTipuriNorma
	    {
	        get { return Entity.TipNorma; }
	        set
	        {
	            if (value == Entity.TipNorma)
	                return;
	            Entity.TipNorma = value;
	            SetTipuriContractOnTipNormaChange(Entity.TipContract, Entity.TipNorma, Entity.StareCurenta.TipOperatie);
                // Must run before the two resets below, because they read the first entry of the
                // lists rebuilt here.
                SetDurataSiRepartizareTimpMunca(Entity.TipNorma);

	            // The entity's working-time norm and distribution are reset to the first value the
	            // new lists offer, so it does not keep a value the new norm no longer allows.
	            Entity.TimpMunca.Norma = StringEnum.Parse<NormaTimpMunca>(NormeTimpMunca.FirstOrDefault());
	            Entity.TimpMunca.Repartizare = StringEnum.Parse<RepartizareTimpMunca>(RepartizariTimpMunca.FirstOrDefault());

	            NotifyOfPropertyChange(() => NormeTimpMunca);
	            NotifyOfPropertyChange(() => RepartizariTimpMunca);
                NotifyOfPropertyChange(() => IsNormaTimpPartial);
	        }
	    }

		private void SetStatuses(global::Revisal.Entities.TipContract tipContract)
		{
            // Only the seven listed types change anything; any other type leaves the flags and
            // TipDurata untouched and just calls Update. The two NedeterminatSuspendat types force
            // an indefinite duration and lock the duration picker but leave IsTipuriNormaEnabled
            // as it was, while the two CalitateDeosebitaDeterminat types enable duration
            // unconditionally.
            switch (tipContract)
			{
                case global::Revisal.Entities.TipContract.NormalNedeterminat:
				    IsTipuriDurataEnabled = IsContractDurataEnabled();
					IsTipuriNormaEnabled = true;
					break;
                case global::Revisal.Entities.TipContract.NormalNedeterminatSuspendat:
					Entity.TipDurata = TipDurata.Nedeterminata;
					IsTipuriDurataEnabled = false;
					break;
                case global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminat:
                    IsTipuriDurataEnabled = IsContractDurataEnabled();
					IsTipuriNormaEnabled = true;
					break;
                case global::Revisal.Entities.TipContract.CalitateDeosebitaDeterminat:
					IsTipuriDurataEnabled = true;
					IsTipuriNormaEnabled = true;
					break;
                case global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat:
					Entity.TipDurata = TipDurata.Nedeterminata;
					IsTipuriDurataEnabled = false;
					break;
                case global::Revisal.Entities.TipContract.NormalDeterminat:
					IsTipuriDurataEnabled = IsContractDurataEnabled();
					IsTipuriNormaEnabled = true;
					break;
                case global::Revisal.Entities.TipContract.CalitateDeosebitaDeterminatSuspendat:
					IsTipuriDurataEnabled = true;
					IsTipuriNormaEnabled = true;
					break;
			}
			Update();
		}

        private bool IsContractDurataEnabled()
        {
            // False only while modifying a contract whose duration is not Nedeterminata:
            // Modificare with a Determinata duration returns false, any other operation returns
            // true.
            return
                Entity.StareCurenta.TipOperatie != TipOperatie.Modificare ||
                (Entity.StareCurenta.TipOperatie == TipOperatie.Modificare &&
                 Entity.TipDurata == TipDurata.Nedeterminata);
        }

        /// <summary>
        /// Working-time norms are filtered by the norm's extra info. Distributions are filtered the
        /// same way for PartialaU and left complete for PartialaM; for any other norm they are
        /// complete and the entity's Durata and IntervalTimp are cleared.
        /// </summary>
        private void SetDurataSiRepartizareTimpMunca(TipNorma? tipNorma)
	    {
                if (tipNorma == null)
                    return;

                NormeTimpMunca = StringEnum.GetStringValuesByExtraInfo<NormaTimpMunca>(tipNorma);
                NotifyOfPropertyChange(() => Entity.TimpMunca.Norma);

                if (tipNorma == TipNorma.PartialaU)
                    RepartizariTimpMunca = StringEnum.GetStringValuesByExtraInfo<RepartizareTimpMunca>(tipNorma);
                else if (tipNorma == TipNorma.PartialaM)
                    RepartizariTimpMunca = StringEnum.GetStringValues<RepartizareTimpMunca>();
                else
                {
                    RepartizariTimpMunca = StringEnum.GetStringValues<RepartizareTimpMunca>();
                    Entity.TimpMunca.Durata = null;
                    Entity.TimpMunca.IntervalTimp = null;
                }

                NotifyOfPropertyChange(() => Entity.TimpMunca.Repartizare);
	            NotifyOfPropertyChange(() => Entity.TimpMunca.Durata);
	    }

        /// <summary>
        /// Announces the flags and the norm after SetStatuses has assigned them.
        /// </summary>
        private void Update()
        {
            NotifyOfPropertyChange(() => IsTipuriDurataEnabled);
            NotifyOfPropertyChange(() => IsTipuriNormaEnabled);
            NotifyOfPropertyChange(() => Entity.TipNorma);
        }

        protected override void OnSetData()
        {
            IsTipuriNormaEnabled = true;
            // Duration starts editable except during Modificare; SetStatuses below can still
            // override this for particular contract types.
            IsTipuriDurataEnabled = Entity.StareCurenta.TipOperatie != TipOperatie.Modificare;
            ((IEntityScreen<Salariat>)ContractSumarSalariatView).Entity = Entity.Salariat;

			// Stays null for any operation other than Modificare, and for a type outside the
			// switch, which selects the full contract list below.
			TipContract[] allowedTipContract = null;

			// in momentul modificarii de contract permitem modificarea tipurilor 
			if (Entity.StareCurenta.TipOperatie == TipOperatie.Modificare)
			{
				// Each current type maps to the types it may turn into; for example Modificare of
				// NormalDeterminat offers only NormalNedeterminat and NormalDeterminat.
				switch (Entity.TipContract)
				{
                    case TipContract.NormalNedeterminat:
						allowedTipContract = new[]
						{
                            global::Revisal.Entities.TipContract.NormalNedeterminat,
							global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminat,
							global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat,
							global::Revisal.Entities.TipContract.NormalDeterminat,
						};
						break;
                    case TipContract.NormalDeterminat:
						allowedTipContract = new[]
						{
                            global::Revisal.Entities.TipContract.NormalNedeterminat,
                            global::Revisal.Entities.TipContract.NormalDeterminat
						};
						break;
                    case TipContract.CalitateDeosebitaNedeterminatSuspendat:
						allowedTipContract = new[]
						{
                            global::Revisal.Entities.TipContract.NormalNedeterminat,
                            global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat
						};
						break;
                    case TipContract.CalitateDeosebitaNedeterminat:
                        allowedTipContract = new[]
						{
                            global::Revisal.Entities.TipContract.NormalNedeterminat,
							global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminat,
						};
						break;
                    case TipContract.CalitateDeosebitaDeterminat:
                        allowedTipContract = new[]
						{
                            global::Revisal.Entities.TipContract.CalitateDeosebitaDeterminat,
							global::Revisal.Entities.TipContract.CalitateDeosebitaDeterminatSuspendat,
						};
						break;
                    case TipContract.CalitateDeosebitaDeterminatSuspendat:
                        allowedTipContract = new[]
						{
                            global::Revisal.Entities.TipContract.CalitateDeosebitaDeterminat,
                            global::Revisal.Entities.TipContract.CalitateDeosebitaDeterminatSuspendat
						};
						break;
				}
			}

			if (allowedTipContract == null)
			{
				TipuriContract = StringEnum.GetStringValues<global::Revisal.Entities.TipContract>();
			}
			else
			{
				TipuriContract = StringEnum.GetStringValues(allowedTipContract);
			}

            // A loaded PartialaM norm drops CalitateDeosebitaNedeterminatSuspendat whatever the
            // operation; since the default is saved after this, a later norm change can never
            // bring that type back.
            if (Entity.TipNorma == TipNorma.PartialaM)
			{
				if (TipuriContract.Any(x => x == StringEnum.GetStringValue(global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat)))
					TipuriContract = TipuriContract.Where(x => x != StringEnum.GetStringValue(global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat));
			}

			// Snapshot taken after the PartialaM filtering above.
			TipuriContractDefault = TipuriContract;

			TipuriDurata = StringEnum.GetStringValues<TipDurata>();

            SetTipuriNorma(Entity.TipContract, Entity.TipNorma, Entity.StareCurenta.TipOperatie);

			// Full lists assigned first; SetDurataSiRepartizareTimpMunca below replaces the norm
			// and distribution lists with the ones for the entity's norm.
			NormeTimpMunca = StringEnum.GetStringValues<NormaTimpMunca>();
			RepartizariTimpMunca = StringEnum.GetStringValues<RepartizareTimpMunca>();
			RepartizariIntervalTimp = StringEnum.GetStringValues<RepartizareIntervalTimp>();

			// Runs after the lists are built and may overwrite the flags set at the top, e.g.
			// forcing the duration picker off for the suspended indefinite types.
			SetStatuses(Entity.TipContract);
	        SetDurataSiRepartizareTimpMunca(Entity.TipNorma);

			// Only a contract not yet stored gets default Norma and Repartizare, taken from the
			// first entry of the lists filtered above; an existing contract keeps its saved
			// values.
			if (!Entity.Exists)
			{
				Entity.TimpMunca.Norma = StringEnum.Parse<NormaTimpMunca>(NormeTimpMunca.FirstOrDefault());
			}
			if (!Entity.Exists)
			{
				Entity.TimpMunca.Repartizare = StringEnum.Parse<RepartizareTimpMunca>(RepartizariTimpMunca.FirstOrDefault());
			}
            
		}

        /// <summary>
        /// For Modificare and SuspendareSistatiere the allowed norms depend on the current norm;
        /// for Reluare they are NormalaDeplina and PartialaU; any other operation, or a norm
        /// outside the switch, gets every norm. Example: Modificare with NormalaDeplina gives
        /// NormalaDeplina, PartialaU and PartialaM, but only the first two when the contract is
        /// CalitateDeosebitaNedeterminatSuspendat.
        /// </summary>
        private void SetTipuriNorma(global::Revisal.Entities.TipContract tipContract, TipNorma tipNorma, TipOperatie tipOperatie)
	    {
	        TipNorma[] allowedTipNorma = null;
            if (tipOperatie == TipOperatie.Modificare || tipOperatie == TipOperatie.SuspendareSistatiere)
            {
                switch (tipNorma)
                {
                    case TipNorma.NormalaDeplina:
                        if (tipContract == global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat)
                        {
                            allowedTipNorma = new[]
                                {
                                    TipNorma.NormalaDeplina,
                                    TipNorma.PartialaU
                                };
                            break;
                        }
                        allowedTipNorma = new[]
                                {
                                    TipNorma.NormalaDeplina,
                                    TipNorma.PartialaU,
                                    TipNorma.PartialaM
                                };
                        break;
                    case TipNorma.PartialaU:
                        allowedTipNorma = new[]
                                {
                                    TipNorma.NormalaDeplina,
                                    TipNorma.PartialaU
                                };
                        break;
                    case TipNorma.PartialaM:
                        allowedTipNorma = new[]
                                {
                                    TipNorma.NormalaDeplina,
                                    TipNorma.PartialaM
                                };
                        break;
                }
            }
            else if (tipOperatie == TipOperatie.Reluare)
            {
                allowedTipNorma = new[]
                                {
                                    TipNorma.NormalaDeplina,
                                    TipNorma.PartialaU
                                };
            }

            if(allowedTipNorma == null)
            {
                TipuriNorma = StringEnum.GetStringValues<TipNorma>();
            }
            else
            {
                TipuriNorma = StringEnum.GetStringValues(allowedTipNorma);
            }

            // Saved so a later contract change can restore PartialaM after it has been filtered
            // out.
            TipuriNormaDefault = TipuriNorma;
	    }

        /// <summary>
        /// Acts only in Modificare or SuspendareSistatiere. Choosing
        /// CalitateDeosebitaNedeterminatSuspendat removes PartialaM from the offered norms;
        /// choosing another type puts the default list back, but only when the default had
        /// PartialaM and the current list lacks it.
        /// </summary>
        private void SetTipuriNormaOnTipContractChange(global::Revisal.Entities.TipContract tipContract, TipNorma tipNorma, TipOperatie tipOperatie)
        {
            if (tipOperatie == TipOperatie.Modificare || tipOperatie == TipOperatie.SuspendareSistatiere)
            {
                if (tipContract == global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat)
                {
                    if (TipuriNorma.Any(x => x == StringEnum.GetStringValue(TipNorma.PartialaM)))
                    {
                        // Where is deferred, so the new list is a query over the previous
                        // sequence, re-evaluated each time it is read.
                        TipuriNorma = TipuriNorma.Where(x => x != StringEnum.GetStringValue(TipNorma.PartialaM));
                        NotifyOfPropertyChange(() => TipuriNorma);
                        return;
                    }
                }
                else
                {
                    if (TipuriNormaDefault.Any(x => x == StringEnum.GetStringValue(TipNorma.PartialaM)))
                        if (!TipuriNorma.Any(x => x == StringEnum.GetStringValue(TipNorma.PartialaM)))
                        {
                            TipuriNorma = TipuriNormaDefault;
                            NotifyOfPropertyChange(() => TipuriNorma);
                        }
                }
            }
        }

        /// <summary>
        /// Mirror of the norm-list handler: a PartialaM norm removes
        /// CalitateDeosebitaNedeterminatSuspendat from the offered contract types, and any other
        /// norm restores TipuriContractDefault when it holds that type and the current list does
        /// not.
        /// </summary>
        private void SetTipuriContractOnTipNormaChange(global::Revisal.Entities.TipContract tipContract, TipNorma tipNorma, TipOperatie tipOperatie)
        {
            if (tipOperatie == TipOperatie.Modificare || tipOperatie == TipOperatie.SuspendareSistatiere)
            {
                if (tipNorma == TipNorma.PartialaM)
                {
                    if (TipuriContract.Any(x => x == StringEnum.GetStringValue(global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat)))
                    {
                        TipuriContract = TipuriContract.Where(x => x != StringEnum.GetStringValue(global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat));
                        NotifyOfPropertyChange(() => TipuriContract);
                        return;
                    }
                }
                else
                {
                    if (TipuriContractDefault.Any(x => x == StringEnum.GetStringValue(global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat)))
                        if (!TipuriContract.Any(x => x == StringEnum.GetStringValue(global::Revisal.Entities.TipContract.CalitateDeosebitaNedeterminatSuspendat)))
                        {
                            TipuriContract = TipuriContractDefault;
                            NotifyOfPropertyChange(() => TipuriContract);
                        }
                }
            }
        }
	}
}
