/*
 * Screen for a contract's transfer state. Its title and label come from DisplayStrings, and its
 * legal-basis field reads and writes straight through to Entity. The legal basis is validated only
 * when it is visible, which is in operation mode for a temporary transfer.
 */
using System;
using System.Windows.Controls;
using Caliburn.PresentationFramework;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	[System.ComponentModel.Composition.Export(typeof(IContractMutareViewModel))]
	public class ContractMutareViewModel : EntityScreen<ContractStareMutare>, IContractMutareViewModel
	{
		public bool IsOperation { get; set; }
		public Strings DisplayStrings { get; set; }

		public override string DisplayName
		{
			// Reads DisplayStrings, so DisplayStrings must be assigned before the title is shown.
			// Assignments to DisplayName are ignored.
			get { return String.Format("Date {0}", DisplayStrings.StareMutare); }
			set { }
		}

		public string LabelDataMutare
		{
			get { return DisplayStrings.LabelName; }
		}

		public string TemeiLegal
		{
			get { return Entity.TemeiLegal; }
			set { Entity.TemeiLegal = value; }
		}

		public bool IsTemeiLegalVisible
		{
			get {
				return IsOperation && Entity.TipMutare == TipMutare.Temporar;
			}
		}

		public override string this[string propertyName]
		{
			get
			{
				// Reports an error only when the field is visible and empty; every other property,
				// and a hidden or filled-in legal basis, falls back to base validation.
				if (propertyName == "TemeiLegal" && IsTemeiLegalVisible && Utils.IsNullOrEmpty(Entity.TemeiLegal))
				{
					return "Temeiul legal nu este completat";
				}
				return base[propertyName];
			}
		}

	}
}
