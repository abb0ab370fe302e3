// Stand-in for System.Windows.Interactivity (Blend SDK behaviors), written from the project's callers.
using System.Collections.ObjectModel;

namespace System.Windows.Interactivity
{
	public abstract class Behavior : DependencyObject
	{
		protected virtual void OnAttached() { }
		protected virtual void OnDetaching() { }
	}

	public abstract class Behavior<T> : Behavior where T : DependencyObject
	{
		protected T AssociatedObject { get; private set; }
	}

	public sealed class BehaviorCollection : Collection<Behavior> { }

	public static class Interaction
	{
		/// <summary>
		/// New unstored collection per call; Blend keeps one per object.
		/// </summary>
		public static BehaviorCollection GetBehaviors(DependencyObject obj) { return new BehaviorCollection(); }
	}
}
