/*
 * Exposes the result of a predicate as a bindable Value, raising PropertyChanged for Value
 * whenever the observed object raises any property change, so bindings re-read the predicate.
 */
using System;
using System.ComponentModel;

namespace Effectus.Infrastructure
{
    public class Fact : INotifyPropertyChanged
    {
        readonly Func<bool> predicate;

        public Fact(INotifyPropertyChanged observable, Func<bool> predicate)
        {
            this.predicate = predicate;

            observable.PropertyChanged += (sender, args) => PropertyChanged(this, new PropertyChangedEventArgs("Value"));
        }

        public bool Value { get { return predicate(); } }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
    }
}
