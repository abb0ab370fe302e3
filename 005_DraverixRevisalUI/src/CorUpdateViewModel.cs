/*
 * Single screen that, once initialized, resolves ICorMapping from the service locator, runs its
 * UpdateAngajator and stores the boolean result in Finished. The explicit IEntityScreen<Cor>
 * members only forward Save and Entity to the base EntityScreen.
 */
namespace Draverix.Revisal.UI
{
	using System.ComponentModel.Composition;
	using Caliburn.Core.InversionOfControl;
	using Caliburn.PresentationFramework.Screens;
	using global::Revisal.Entities;
	using Draverix.Revisal.UI.Common;
	using uNhAddIns.Adapters;
	using uNhAddIns.Entities;


	[Export(typeof(ICorUpdateViewModel))]
	public class CorUpdateViewModel : EntityScreen<Cor>, ICorUpdateViewModel
	{
		[Import]
		public IServiceLocator ServiceLocator { get; set; }

		public bool Finished { get; set; }

		public CorUpdateViewModel()
		{
			DisplayName = "Actualizare COR";
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			UpdateCor();
		}

		private void UpdateCor()
		{
			// The mapping is resolved when the update runs rather than imported, and
			// base.OnInitialize has already completed by this point.
			var cm = ServiceLocator.GetInstance<ICorMapping>();
			this.Finished = cm.UpdateAngajator();
		}

		#region IEntityScreen<Cor> Members

		void IEntityScreen<Cor>.Save(Cor entity)
		{
			base.Save(entity);
		}

		Cor IEntityScreen<Cor>.Entity
		{
			get { return base.Entity; }
			set { base.Entity = value; }
		}

		#endregion
	}
}
