/*
 * Code-behind for a dialog exported through MEF. After the XAML loads, the constructor points
 * three date controls at the first day of the current month. Three plain properties hold a date, a
 * series string and a period number for callers to read or set.
 */
using System;
using System.ComponentModel.Composition;

namespace Draverix.Revisal.UI.Common.Wizard {
    /// <summary>
    /// Interaction logic for DialogRaportComlCasa.xaml
    /// </summary>
    [Export]
    public partial class DialogRaportComlCasa {
        
        private DateTime dataComlCasa;
        
        private String serie;
        
        private Int32 perioada;

        public DialogRaportComlCasa() {
            // This must run first, because it creates the named controls used on the next lines.
            this.InitializeComponent();
            // The day is fixed at 1, so each control starts on the first of the current month
            // whatever today's day is.
            this.MonthStart.DataContext = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.MonthEnd.DataContext = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.DataComl.DataContext = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }
        
        public DateTime DataComlCasa {
            get {
                return this.dataComlCasa;
            }
            set {
                this.dataComlCasa = value;
            }
        }
        
        public String Serie {
            get {
                return this.serie;
            }
            set {
                this.serie = value;
            }
        }
        
        public Int32 Perioada {
            get {
                return this.perioada;
            }
            set {
                this.perioada = value;
            }
        }
    }
}
